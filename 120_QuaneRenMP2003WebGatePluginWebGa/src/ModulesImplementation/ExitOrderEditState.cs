/*
 * Handles a logged-in request that leaves the session's order editing state; it takes no
 * parameters and answers with only a success code.
 */
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SessionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
    class ExitOrderEditState : LoginRequiredModuleExecutor
    {
        public ExitOrderEditState()
            : base(ExitOrderEditStateConstants.MethodName, false)
        {
        }

        public override ParameterSet GetParameterSet()
        {
            // An empty parameter list means no request values are checked or read.
            return new ParameterSet(new RequestParameter[] { });
        }

        protected override DataSet ProceedModuleExecution(ParameterSet parameterSet, IDbAccessContext context)
        {
            MSUserSession.ExitOrderEditState();

            // Success is returned whenever the call above returns, so this method never reports a
            // failure of its own.
            return PrepareDataSet(ResultCodesConstants.SuccessCode);
        }
    }
}
