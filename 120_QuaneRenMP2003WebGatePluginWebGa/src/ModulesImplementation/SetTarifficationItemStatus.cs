/*
 * Changes the tariffication status of one receipt item in the session's order edit state.
 * GetParameterSet declares two integer parameters, the item id and the status.
 * ProceedModuleExecution casts the status number to ReceiptItemTarifficationStatus and passes both
 * to OrderEditState.SetTarifficationItemStatus, which checks the permission for that status and
 * performs the start, pause or stop. The module then answers with the success code.
 */
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ExecutionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.EntityUnits;
using QuaneRen.MP2003.Wrappers;
using System.Collections.Generic;
using System.Data;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ModulesImplementation
{
    internal class SetTarifficationItemStatus : LoginRequiredModuleExecutor
    {
        public SetTarifficationItemStatus()
            : base(SetTarifficationItemStatusConstants.MethodName, false)
        {

        }

        /// <summary>
        /// Получить описание параметров запроса
        /// </summary>
        /// <returns></returns>
        public override ParameterSet GetParameterSet()
        {
            List<RequestParameter> requestParameters = new List<RequestParameter>();
            requestParameters.Add(new IntegerParameter(SetTarifficationItemStatusConstants.ItemId));
            requestParameters.Add(new IntegerParameter(SetTarifficationItemStatusConstants.StatusParameter));

            return new ParameterSet(requestParameters);
        }

        protected override DataSet ProceedModuleExecution(ParameterSet parameterSet, IDbAccessContext context)
        {
            int itemId = parameterSet[SetTarifficationItemStatusConstants.ItemId].AsInteger.IntValue;
            int status = parameterSet[SetTarifficationItemStatusConstants.StatusParameter].AsInteger.IntValue;

            // The cast accepts any integer. OrderEditState rejects every value other than START,
            // PAUSE and STOP with InvalidOperationException.
            SimpleReceiptItem.ReceiptItemTarifficationStatus statusValue = (SimpleReceiptItem.ReceiptItemTarifficationStatus) status;
            // Exceptions from the state are not caught here, so they replace the success reply.
            MSUserSession.OrderEditState.SetTarifficationItemStatus(itemId, statusValue);

            return PrepareDataSet(ResultCodesConstants.SuccessCode);
        }
	}
}
