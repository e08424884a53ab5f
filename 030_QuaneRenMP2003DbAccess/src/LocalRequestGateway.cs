/*
 * Creates and stores local requests with their items. CreateNew reserves an ID and sets
 * RequestTime on a new LocalRequest without saving it. Save writes the request row through
 * LocalRequestDbExecutor and then each RequestItem through LocalRequestItemGateway.
 */
using System;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.DbMappers;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Gateways;

namespace QuaneRen.MP2003.DbAccess
{
    /// <summary>
    /// Gateway for operations with requests.
    /// </summary>
    public class LocalRequestGateway : BaseDbGateway, ILocalRequestGateway
    {

        private LocalRequestDbExecutor localRequestDbExecutor;
        /// <summary>
        /// Held as the interface type but created in the constructor as a LocalRequestItemGateway.
        /// </summary>
        private IRequestItemGateway requestItemGateway;

        public LocalRequestGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
		{
            this.localRequestDbExecutor = new LocalRequestDbExecutor(contextManager, false);
            this.requestItemGateway = new LocalRequestItemGateway(contextManager, permissionChecker);
        }

        /// <summary>
        /// Create LocalRequest object with next reserved IDLocalRequest
        /// </summary>
        /// <param name="sareaID"></param>
        /// <param name="systemID"></param>
        /// <returns></returns>
        public LocalRequest CreateNew(Int32 sareaID, Int32 systemID)
        {

            // The key comes from the base gateway's ReservePK for the request table and its ID
            // column, so the request has its ID before it is ever saved.
            Int32 localRequestID = ReservePK(SyncConst.LocalRequest.TableName, SyncConst.LocalRequest.RequestID);
            LocalRequest request = new LocalRequest(sareaID, systemID, localRequestID);
            request.RequestTime = DateTime.Now;

            return request;
        }

        public void Save(LocalRequest request)
        {
            // The request row goes first and the items second; items are saved one by one inside a
            // context that is disposed when the loop ends or throws.
            localRequestDbExecutor.Save(LocalRequestMapper.CreateTable(request));

            using (IDbAccessContext context = this.ContextManager.CreateContext())
            {
                foreach (RequestItem requestItem in request.RequestItems)
                    requestItemGateway.Save(requestItem);
            }
        }

    }
}
