/*
 * Returns the items of the order held in the current user's order-edit state as a data table with
 * a success code; the request declares no parameters, and the request's database context is passed
 * on to the edit state.
 */
using System.Collections.Generic;

using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
    internal class LoadOrderItems : LoginRequiredModuleExecutor
    {
        #region Constructors

        public LoadOrderItems() 
            : base(LoadOrderItemsConstants.MethodName, false)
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
            // Only this call hands the database context to the edit state, unlike the order-info
            // load.
            DataTable orderItemsTable = MSUserSession.OrderEditState.GetOrderItems(context);

            return PrepareDataSet(ResultCodesConstants.SuccessCode, orderItemsTable);
        }
        

        #endregion
    }
}
