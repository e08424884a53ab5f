/*
 * Saves a single client form result item: ClientFormResultItemsMapper turns it into a DataTable,
 * which is passed to ClientFormResultItemsDbExecutor. ClientFormResultGateway calls this once for
 * each item.
 */
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.EntityChangeProvider;
using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DbMappers;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;

namespace QuaneRen.MP2003.DbAccess
{
    public class ClientFormResultItemsGateway : BaseDbGateway, IClientFormResultItemsGateway
    {

        ClientFormResultItemsDbExecutor clientFormResultItemsDbExecutor;

        public ClientFormResultItemsGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker) 
            : base(contextManager, permissionChecker)
        {
            clientFormResultItemsDbExecutor = new ClientFormResultItemsDbExecutor(contextManager, false);
        }

        /// <summary>
        /// Writes one item per call and reads nothing back into the entity.
        /// </summary>
        public void Save(ClientFormResultItems clientFormResultItems)
        {
            clientFormResultItemsDbExecutor.Save(ClientFormResultItemsMapper.CreateTable(clientFormResultItems));
        }
    }
}
