/*
 * Handles a logged-in request that discards the pending edits of the order held in the current
 * user's order-edit state and then reports a plain success code; it declares no request parameters
 * and returns no data table.
 */
using System.Collections.Generic;

using System.Collections.Generic;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
    class CancelOrderChanges : LoginRequiredModuleExecutor
    {
        #region Constructors

        public CancelOrderChanges() 
            : base(CancelOrderChangesConstants.MethodName, false)
        {
        }
        
        #endregion


        #region IModuleExecutor Members

        public override ParameterSet GetParameterSet()
        {
            List<RequestParameter> parameters = new List<RequestParameter>();

            return new ParameterSet(parameters);
        }

                
        protected override DataSet ProceedModuleExecution(ParameterSet parameterSet, IDbAccessContext context)
        {
            // The reset acts on whatever order the session's edit state currently holds, since the
            // request carries nothing that names an order.
            MSUserSession.OrderEditState.CancelOrderChanges();

            return PrepareDataSet(ResultCodesConstants.SuccessCode);
        }
        

        #endregion        
    }
}
