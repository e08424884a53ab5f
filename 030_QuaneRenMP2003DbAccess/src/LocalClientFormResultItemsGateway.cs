/*
 * Saves one ClientFormResultItems entry by converting it to a DataTable with
 * LocalClientFormResultItemsMapper and handing that table to LocalClientFormResultItemsDbExecutor.
 */
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.DbMappers;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Gateways;

namespace QuaneRen.MP2003.DbAccess
{
    /// <summary>
    /// Gateway for operations with form results.
    /// </summary>
    public class LocalClientFormResultItemsGateway : BaseDbGateway, ILocalClientFormResultItemsGateway
    {

        private LocalClientFormResultItemsDbExecutor clientFormResultItemsDbExecutor;

        public LocalClientFormResultItemsGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
		{
            this.clientFormResultItemsDbExecutor = new LocalClientFormResultItemsDbExecutor(contextManager, false);
        }

        /// <summary>
        /// LocalClientFormResultGateway.Save calls this once per item after the form result row is
        /// written; the item goes to the mapper with no check in this class.
        /// </summary>
        public void Save(ClientFormResultItems clientFormResultItems)
        {
            clientFormResultItemsDbExecutor.Save(LocalClientFormResultItemsMapper.CreateTable(clientFormResultItems));
        }

    }
}
