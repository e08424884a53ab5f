/*
 * Loads one LoyaltyClub by ID: the executor returns a DataTable, LoyaltyClubMapper maps the first
 * row, and an empty table yields null.
 */
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.DbExecutors;
using System.Data;
using QuaneRen.MP2003.DbMappers;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.Gateways;

namespace QuaneRen.MP2003.DbAccess
{
    public class LoyaltyClubGateway : BaseDbGateway, ILoyaltyClubGateway
    {
        private LoyaltyClubDbExecutor loyaltyClubDbExecutor;

        public LoyaltyClubGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
        {
            // One executor per gateway instance, reused for each Load call.
            loyaltyClubDbExecutor = new LoyaltyClubDbExecutor(contextManager, false);
        }

        #region ILoyaltyClubGateway Members

        public LoyaltyClub Load(int loyaltyClubID)
        {
            DataTable dataTable = loyaltyClubDbExecutor.Load(loyaltyClubID);
            // Callers must handle null, because a missing club is not reported as an error.
            if (dataTable.Rows.Count == 0)
                return null;
            return LoyaltyClubMapper.CreateFromRow(dataTable.Rows[0]);
        }

        #endregion
    }
}
