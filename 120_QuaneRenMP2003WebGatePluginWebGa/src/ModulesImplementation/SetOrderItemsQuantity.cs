/*
 * Sets the quantity of one order item in the session's order-edit state and returns the resulting
 * table under a success code. GetParameterSet declares a packs string and three integer parameters
 * that together describe an optional cancel reason. ProceedModuleExecution parses the packs string
 * into pack entries and builds the cancel reason when its id is present. It then hands the pack
 * id, quantity and reason to the session's order-edit state. Only one pack per request is
 * accepted.
 */
using System.Collections.Generic;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using System.Data;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesSettings;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SupportEntities;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.PluginParametersHelper;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
    class SetOrderItemsQuantity : LoginRequiredModuleExecutor
    {
        public SetOrderItemsQuantity()
            : base(SetOrderItemsQuantityConstants.MethodName, true)
        {
        }

        public override ParameterSet GetParameterSet()
        {
            List<RequestParameter> parameterList = new List<RequestParameter>();

            RequestParameter packsParam = new RequestParameter(
                SetOrderItemsQuantityConstants.PacksParameter,
                RequestSet.All,
                true,
                false);
            parameterList.Add(packsParam);
            RequestParameter txtBinIdParam = new IntegerParameter(
                SetOrderItemsQuantityConstants.TxtBinIdParameter,
                RequestSet.All,
                false,
                true);
            parameterList.Add(txtBinIdParam);
            RequestParameter txtBinClsParam = new IntegerParameter(
                SetOrderItemsQuantityConstants.TxtBinClsParameter,
                RequestSet.All,
                false,
                true);
            parameterList.Add(txtBinClsParam);
            RequestParameter txtBinKeyParam = new IntegerParameter(
                SetOrderItemsQuantityConstants.TxtBinKeyParameter,
                RequestSet.All,
                false,
                true);
            parameterList.Add(txtBinKeyParam);

            return new ParameterSet(parameterList);
        }

        protected override DataSet ProceedModuleExecution(
            ParameterSet parameterSet, IDbAccessContext context)
        {
            string packsString =
                parameterSet[SetOrderItemsQuantityConstants.PacksParameter].Value;
            // The parsed packs are copied into a list so the count can be checked and the single
            // entry taken by index.
            List<AddedPack> packs =
                new List<AddedPack>(
                AddedPackesParameterHelper.CreateOrderedPacksFromParameterString(packsString));
            // Zero packs and more than one both end here: if the string yields two packs,
            // ParameterParsingError is returned and the session is left untouched.
            if (packs.Count != 1)
            {
                return PrepareDataSet(ResultCodesConstants.ParameterParsingError);
            }
            AddedPack pack = packs[0];

            // Only the id parameter's presence decides whether a cancel reason is built; the class
            // and key values are then read as well, without their own presence check.
            bool txtBinExist = parameterSet[SetOrderItemsQuantityConstants.TxtBinIdParameter].IsExist;
            CancelReasonInfo cancelInfo = null;
            int cancelId, cancelCls, cancelKey;
            if (txtBinExist)
            {
                cancelId =
                    parameterSet[SetOrderItemsQuantityConstants.TxtBinIdParameter].AsInteger.IntValue;
                cancelCls =
                    parameterSet[SetOrderItemsQuantityConstants.TxtBinClsParameter].AsInteger.IntValue;
                cancelKey =
                    parameterSet[SetOrderItemsQuantityConstants.TxtBinKeyParameter].AsInteger.IntValue;

                cancelInfo = new CancelReasonInfo(cancelId, cancelCls, cancelKey);
            }

            // When no id was sent, cancelInfo stays null and is passed on as null; the table
            // returned by the session is what the caller receives.
            DataTable table =
                MSUserSession.OrderEditState.SetItemQuantity(
                    pack.PackId, pack.Quantity, cancelInfo);

            return
                PrepareDataSet(ResultCodesConstants.SuccessCode, table);
        }
    }
}
