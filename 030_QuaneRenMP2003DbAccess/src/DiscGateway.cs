/*
 * Loads a single Disc by its ID, mapping the first row DiscDbExecutor returns and giving null when
 * there is none.
 */
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.DbMappers;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Gateways;

namespace QuaneRen.MP2003.DbAccess
{
    public class DiscGateway : BaseDbGateway, IDiscGateway
    {
        /// <summary>
        /// Created in the constructor and held for the gateway's lifetime.
        /// </summary>
        private DiscDbExecutor discDbExecutor;

		public DiscGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
		{
            this.discDbExecutor = new DiscDbExecutor(contextManager, false);
        }

        #region IDiscGateway Members

        public Disc Load(int discID)
        {
            System.Data.DataTable dataTabla = discDbExecutor.Load(discID);
            // The null on no rows reaches SAreaClientGroupGateway.GetDiscont unchanged, since that
            // method returns this result as is.
            if (dataTabla.Rows.Count == 0)
                return null;
            return DiscMapper.CreateFromRow(dataTabla.Rows[0]);
        }

        #endregion
    }
}
