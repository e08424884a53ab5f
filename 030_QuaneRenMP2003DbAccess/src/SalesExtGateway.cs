/*
 * Writes a SalesExt record: SalesExtMapper turns the entity into a DataTable and the executor
 * saves that table.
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
    public class SalesExtGateway : BaseDbGateway, ISalesExtGateway
    {
        private SalesExtDbExecutor salesExtDbExecutor;

		public SalesExtGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
		{
            this.salesExtDbExecutor = new SalesExtDbExecutor(contextManager, false);
        }

        #region ISalesExtGateway Members

        public void Save(SalesExt salesExt)
        {
            // The entity goes to the mapper as it is, with no null or validity check in this
            // class.
            salesExtDbExecutor.Save(SalesExtMapper.CreateTable(salesExt));
        }

        #endregion
    }
}
