/*
 * Switches the state of one order item in the current order-edit session: an integer item id and a
 * boolean state are declared as request parameters, read back during execution and handed to the
 * order-edit state, and the table that call returns goes to the client with a success code.
 */
using System.Collections.Generic;

using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
    internal class SetItemStatus : LoginRequiredModuleExecutor
    {

        #region Constructors

        public SetItemStatus() 
            : base(SetItemStatusConstants.MethodName, false)
        {
        }
        
        #endregion


        #region IModuleExecutor Members

        public override ParameterSet GetParameterSet()
        {
            List<RequestParameter> parameters = new List<RequestParameter>();

            parameters.Add(new IntegerParameter(SetItemStatusConstants.ItemIdParameter));
            // Both names are read below through the same constants; renaming one side alone breaks
            // the lookup.
            parameters.Add(new BooleanParameter(SetItemStatusConstants.StateParameter));

            return new ParameterSet(parameters);
        }

                
        protected override DataSet ProceedModuleExecution(ParameterSet parameterSet, IDbAccessContext context)
        {
            int itemId = parameterSet[SetItemStatusConstants.ItemIdParameter].AsInteger.IntValue;
            bool newState = parameterSet[SetItemStatusConstants.StateParameter].AsBoolean.BooleanValue;

            // The returned table is passed through unchanged, so its rows are whatever the
            // order-edit state decides.
            DataTable canceledItemsTable = MSUserSession.OrderEditState.ChangeItemItemState(itemId, newState);

            return PrepareDataSet(ResultCodesConstants.SuccessCode, canceledItemsTable);
        }


        
        #endregion
    }
}
