/*
 * Loads the client group settings for one SArea and client group. The gateway passes itself to
 * SAreaClientGroupMapper as an IClientGroupLoader, which gives the mapper disc and bonus lookups.
 * This class forwards those lookups to DiscGateway and BonusGateway.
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
    /// Gateway for SAreaClientGroup
    /// </summary>
    public class SAreaClientGroupGateway : BaseDbGateway, ISAreaClientGroupGateway, IClientGroupLoader
    {
        private SAreaClientGroupDbExecutor sareaClientGroupDbExecutor;
        private DiscGateway discGateway;
        /// <summary>
        /// Created in the constructor and used only by GetBonus.
        /// </summary>
        private BonusGateway bonusGateway;

        public SAreaClientGroupGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
		{
            this.sareaClientGroupDbExecutor = new SAreaClientGroupDbExecutor(contextManager, false);
            this.discGateway = new DiscGateway(contextManager, permissionChecker);
            this.bonusGateway = new BonusGateway(contextManager, permissionChecker);
        }

        #region ISAreaClientGroupGateway Members

        public SAreaClientGroup Load(int sareaID, int clientGroupID)
        {
            System.Data.DataTable dataTable = sareaClientGroupDbExecutor.Load(sareaID, clientGroupID);
            if (dataTable.Rows.Count == 0)
                return null;
            // Passing this gives the mapper one object for both lookups; null comes back when the
            // pair of IDs has no row.
            return SAreaClientGroupMapper.CreateFromRow(dataTable.Rows[0], this);
        }

        #endregion

        #region IClientGroupLoader Members

        public Disc GetDiscont(int discID)
        {
            // Returns null when DiscGateway finds no disc with that ID.
            return discGateway.Load(discID);
        }

        public Bonus GetBonus(int bonusID)
        {
            // Forwards the ID to BonusGateway and returns its result unchanged.
            return bonusGateway.Load(bonusID);
        }

        #endregion
    }
}
