/*
 * Takes no request parameters. When called, it switches the user session out of its table view
 * state and answers with the success code and no data.
 */
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals.OutsideConstants;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;


namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
    internal class ExitTableViewMode : LoginRequiredModuleExecutor
    {
        public ExitTableViewMode()
            : base(ExitTableViewModeConstants.MethodName, false)
        {
        }


        public override ParameterSet GetParameterSet()
        {
            // An empty array yields a parameter set that declares no inputs at all.
            return new ParameterSet(new RequestParameter[] { });
        }


        protected override DataSet ProceedModuleExecution(
            ParameterSet parameterSet, IDbAccessContext context)
        {
            MSUserSession.ExitTableViewState();
            return PrepareDataSet(ResultCodesConstants.SuccessCode);
        }
    }
}
