/*
 * Loads cancel reasons with one GET request and maps the returned result table into CancelReason
 * objects through the mapper field.
 */
using System.Collections.Generic;
using QuaneRen.NorbeTor.MobileWebSteward.DataAccess;
using QuaneRen.NorbeTor.MobileWebSteward.Mappers;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesSupport;
using System.Data;
using QuaneRen.NorbeTor.MobileWebSteward.Mappers.NullRow;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin;

namespace QuaneRen.NorbeTor.MobileWebSteward.Gateways
{
    public class CancelReasonsGateway : BaseGateway
    {
        private CancelReasonGateway mapper = new CancelReasonGateway();
        
        public CancelReasonsGateway(RequestExecutor eRequestExecutor)
            : base(eRequestExecutor)
        {
        }

        public IEnumerable<CancelReason> LoadCancelReasons()
        {
            var request = CreateRequest(LoadCancelReasonsConstants.MethodName, RequestType.Get);
            DataTable resultTable;
            // The returned code is discarded, because both failure codes already throw inside
            // GetCommonResponseTable. If the result table is absent, an empty DataTable arrives
            // here.
            GetCommonResponseTable(request, out resultTable);
            return mapper.CreateFromTable(resultTable);
        }
    }
}
