/*
 * Commits the order currently being edited in the user's session. It takes no request parameters,
 * delegates the save to the session's order edit state, and returns a bare success code.
 */
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.Constants;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
    internal class SaveOrder : LoginRequiredModuleExecutor
    {
        public SaveOrder()
            : base(SaveOrderConstants.MethodName, false)
        {
        }

        public override ParameterSet GetParameterSet()
        {
            return new ParameterSet(new RequestParameter[] { });
        }

        protected override DataSet ProceedModuleExecution(ParameterSet parameterSet, IDbAccessContext context)
        {
            // If saving throws, the success result below is never built.
            MSUserSession.OrderEditState.SaveOrder();
            return PrepareDataSet(ResultCodesConstants.SuccessCode);
        }
    }
}
