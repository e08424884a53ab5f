/*
 * Creates back requests with a reserved primary key, and saves a request together with its items.
 * CreateNew asks the base gateway to reserve a key for the request table before it builds the
 * entity, so the id is fixed before anything is saved. Save writes the request row through its
 * executor, then writes each item through a BackRequestItemGateway inside a context opened from
 * the context manager.
 */
using System;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.EntityChangeProvider;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DbMappers;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;

namespace QuaneRen.MP2003.DbAccess
{
    public class BackRequestGateway : BaseDbGateway, IBackRequestGateway
    {

        BackRequestDbExecutor backRequestDbExecutor;

        private IRequestItemGateway requestItemGateway;

        public BackRequestGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker) 
            : base(contextManager, permissionChecker)
        {
            backRequestDbExecutor = new BackRequestDbExecutor(contextManager, false);

            requestItemGateway = new BackRequestItemGateway(contextManager, permissionChecker);
        }

        /// <summary>
        /// The request is built with the reserved key, and its RequestTime is set to local
        /// DateTime.Now; it is not saved here.
        /// </summary>
        public BackRequest CreateNew(int sareaID, int systemID)
        {
            int newId = base.ReservePK(SyncConst.BackRequest.TableName, SyncConst.BackRequest.RequestID);
            var result = new BackRequest(sareaID, systemID, newId);
            result.RequestTime = DateTime.Now;
            return result;
        }

        /// <summary>
        /// The request row is saved before the context is opened, so only the item saves run within
        /// that context's lifetime; the context is disposed after the last item.
        /// </summary>
        public void Save(BackRequest request)
        {
            backRequestDbExecutor.Save(BackRequestMapper.CreateTable(request));

            using (var context = ContextManager.CreateContext())
            {
                foreach (RequestItem item in request.RequestItems)
                {
                    requestItemGateway.Save(item);
                }
            }
        }
    }
}
