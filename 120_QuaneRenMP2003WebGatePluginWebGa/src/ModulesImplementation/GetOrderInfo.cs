/*
 * Returns the order information kept in the current user's order-edit state, wrapped with a
 * success code; the request declares no parameters, so which order is described depends only on
 * the session's state.
 */
using System.Collections.Generic;

using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.States;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
    internal class GetOrderInfo : LoginRequiredModuleExecutor
    {
        #region Constructors

        public GetOrderInfo() 
            : base(GetOrderInfoConstants.MethodName, false)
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
            // Unlike the order-items load, this call gets no database context, so the table is
            // produced by the edit state from what it already holds.
            DataTable orderInfo = MSUserSession.OrderEditState.GetOrderInfo();

            return PrepareDataSet(ResultCodesConstants.SuccessCode, orderInfo);
        }
        

        #endregion
    }
}
