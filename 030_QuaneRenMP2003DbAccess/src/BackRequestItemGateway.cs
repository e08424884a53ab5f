/*
 * Saves a single request item: BackRequestItemMapper turns it into a DataTable, which is handed to
 * a BackRequestDbExecutor. BackRequestGateway calls this once for each item of a request.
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
    public class BackRequestItemGateway : BaseDbGateway, IRequestItemGateway
    {
        private BackRequestDbExecutor backRequestDbExecutor;

        public BackRequestItemGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker) 
            : base(contextManager, permissionChecker)
        {
            backRequestDbExecutor = new BackRequestDbExecutor(contextManager, false);
        }

        /// <summary>
        /// Writes one item per call and returns nothing.
        /// </summary>
        public void Save(RequestItem requestItem)
        {
            backRequestDbExecutor.Save(BackRequestItemMapper.CreateTable(requestItem));
        }
    }
}
