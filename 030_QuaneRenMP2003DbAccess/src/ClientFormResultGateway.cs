/*
 * Creates client form results with a reserved primary key, and saves a result with its items in
 * the same way as BackRequestGateway. CreateNew reserves the key through the base gateway before
 * building the entity. Save writes the result row through ClientFormResultDbExecutor, then hands
 * each result item to a ClientFormResultItemsGateway inside a context opened from the context
 * manager.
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
    public class ClientFormResultGateway : BaseDbGateway, IClientFormResultGateway
    {

        ClientFormResultDbExecutor clientFormResultDbExecutor;

        private IClientFormResultItemsGateway clientFormResultItemsGateway;

        public ClientFormResultGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker) 
            : base(contextManager, permissionChecker)
        {
            clientFormResultDbExecutor = new ClientFormResultDbExecutor(contextManager, false);

            clientFormResultItemsGateway = new ClientFormResultItemsGateway(contextManager, permissionChecker);
        }

        /// <summary>
        /// Sets FillTime to local DateTime.Now when the result is created; the result is not
        /// written until Save is called.
        /// </summary>
        public ClientFormResult CreateNew(int sareaID, int systemID)
        {
            int newId = base.ReservePK(SyncConst.ClntFormResult.TableName, SyncConst.ClntFormResult.ClntFormResultID);
            var result = new ClientFormResult(sareaID, systemID, newId);
            result.FillTime = DateTime.Now;
            return result;
        }

        /// <summary>
        /// The result row is saved before its items and outside the context that is opened for the
        /// items; that context is disposed after the last item.
        /// </summary>
        public void Save(ClientFormResult clientFormResult)
        {
            clientFormResultDbExecutor.Save(ClientFormResultMapper.CreateTable(clientFormResult));

            using (var context = ContextManager.CreateContext())
            {
                foreach (ClientFormResultItems item in clientFormResult.ResultItems)
                {
                    clientFormResultItemsGateway.Save(item);
                }
            }
        }
    }
}
