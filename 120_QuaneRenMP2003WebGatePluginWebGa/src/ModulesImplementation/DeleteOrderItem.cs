/*
 * Removes one item from the order being edited in the current session, optionally recording a
 * cancel reason. GetParameterSet declares the item id and three extra integers. Execution builds a
 * CancelReasonInfo only when the first of those extras is present, then hands the item id and the
 * reason, or null, to the order edit state.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
    internal class DeleteOrderItem : LoginRequiredModuleExecutor
    {
        public DeleteOrderItem()
            : base(DeleteOrderItemConstants.MethodName, false)
        {
        }

        public override ParameterSet GetParameterSet()
        {
            List<RequestParameter> parameterCollection = new List<RequestParameter>();

            parameterCollection.Add(new IntegerParameter(DeleteOrderItemConstants.ItemIdParameter));

            // The three cancel-reason parameters use the longer constructor with extra flags.
            // Execution treats them as optional and checks IsExist on the id only.
            parameterCollection.Add(new IntegerParameter(DeleteOrderItemConstants.TxtBinIdParameter, RequestSet.All, false, true));
            parameterCollection.Add(new IntegerParameter(DeleteOrderItemConstants.TxtBinClsParameter, RequestSet.All, false, true));
            parameterCollection.Add(new IntegerParameter(DeleteOrderItemConstants.TxtBinKeyParameter, RequestSet.All, false, true));

            return new ParameterSet(parameterCollection);
        }

        protected override DataSet ProceedModuleExecution(ParameterSet parameterSet, IDbAccessContext context)
        {
            int itemId = parameterSet[DeleteOrderItemConstants.ItemIdParameter].AsInteger.IntValue;

            CancelReasonInfo cancelReasonInfo = null;

            // The id's presence decides the case. With it, the classifier and key are read
            // alongside; without it, none of the three is read and cancelReasonInfo stays null.
            if (parameterSet[DeleteOrderItemConstants.TxtBinIdParameter].IsExist)
            {
                int txtBinId = parameterSet[DeleteOrderItemConstants.TxtBinIdParameter].AsInteger.IntValue;
                int txtBinClassifier = parameterSet[DeleteOrderItemConstants.TxtBinClsParameter].AsInteger.IntValue;
                int txtBinKey = parameterSet[DeleteOrderItemConstants.TxtBinKeyParameter].AsInteger.IntValue;

                cancelReasonInfo = new CancelReasonInfo(txtBinId, txtBinClassifier, txtBinKey);
            }

            // A null reason is passed through for deletions that carry no cancel reason.
            MSUserSession.OrderEditState.RemoveItem(itemId, cancelReasonInfo);

            return PrepareDataSet(ResultCodesConstants.SuccessCode);
        }
    }
}
