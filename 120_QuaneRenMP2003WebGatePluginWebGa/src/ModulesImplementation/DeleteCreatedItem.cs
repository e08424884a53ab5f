/*
 * Removes an item from the order being edited in the user session, using the integer item id sent
 * in the request. It answers with only the success code and no data table.
 */
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals.OutsideConstants;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using QuaneRen.MP2003.Globals.Enumerations;


namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
    internal class DeleteCreatedItem : LoginRequiredModuleExecutor
    {
        public DeleteCreatedItem()
            : base(DeleteCreatedItemConstants.MethodName, false)
        {
        }


        public override ParameterSet GetParameterSet()
        {
            List<RequestParameter> parameterList
                 = new List<RequestParameter>();
            parameterList.Add(new IntegerParameter(
                DeleteCreatedItemConstants.ItemIdParameter));
            return new ParameterSet(parameterList);
        }


        protected override DataSet ProceedModuleExecution(
            ParameterSet parameterSet, IDbAccessContext context)
        {
            // The id goes straight to the session's order edit state. No SQL is built or run here,
            // so the change lives only in that session state until other code persists it.
            int orderItemWID = parameterSet[DeleteCreatedItemConstants.ItemIdParameter].AsInteger.IntValue;
            MSUserSession.OrderEditState.RemoveCreatedItem(orderItemWID);
            return PrepareDataSet(ResultCodesConstants.SuccessCode);
        }
    }
}
