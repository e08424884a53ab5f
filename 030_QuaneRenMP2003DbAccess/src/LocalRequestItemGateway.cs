/*
 * Saves one RequestItem by mapping it to a DataTable with LocalRequestItemMapper and passing that
 * table to the Save method of a LocalRequestDbExecutor.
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
    public class LocalRequestItemGateway : BaseDbGateway, IRequestItemGateway
    {
        private LocalRequestDbExecutor localRequestDbExecutor;

        public LocalRequestItemGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
		{
            this.localRequestDbExecutor = new LocalRequestDbExecutor(contextManager, false);
        }

        /// <summary>
        /// LocalRequestGateway.Save calls this for each item of a request; this class has no
        /// matching load method.
        /// </summary>
        public void Save(RequestItem requestItem)
        {
            localRequestDbExecutor.Save(LocalRequestItemMapper.CreateTable(requestItem));
        }
    }
}
