/*
 * Ends a user's session on request. No parameters are declared, and execution unregisters the
 * session through the base class and replies with a success code only.
 */
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ApplicationLayer;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
    internal class Logout : LoginRequiredModuleExecutor
    {
        public Logout()
            : base(LogoutConstants.MethodName, false)
        {
        }

        public override ParameterSet GetParameterSet()
        {
            List<RequestParameter> parameterCollection = new List<RequestParameter>();

            return new ParameterSet(parameterCollection);
        }

        protected override DataSet ProceedModuleExecution(ParameterSet parameterSet, IDbAccessContext context)
        {
            // Unregistering happens before the reply is built, so the session is already gone when
            // the success response is returned.
            UnregisterSesison();

            return PrepareDataSet(ResultCodesConstants.SuccessCode);
        }
    }
}
