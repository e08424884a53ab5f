/*
 * Loads a single sales area by ID and looks up its price level through a nested price-level
 * gateway built from the same context manager and permission checker.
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
    public class SAreaGateway : BaseDbGateway, ISAreaGateway, ISAreaLoader
    {
        SAreaDbExecutor sareaDbExecutor;
        PrcLevelGateway prcLevelGateway;

        public SAreaGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
        {
            this.sareaDbExecutor = new SAreaDbExecutor(contextManager, false);
            this.prcLevelGateway = new PrcLevelGateway(contextManager, permissionChecker);
        }

        /// <summary>
        /// Returns null when the query yields no rows, and otherwise maps the first row only.
        /// </summary>
        public SArea Load(int sareaID)
        {
            System.Data.DataTable td = sareaDbExecutor.Load(sareaID);
            if (td.Rows.Count == 0)
                return null;
            return SareaMapper.CreateFromRow(this, td.Rows[0]);
        }
        /// <summary>
        /// Delegates to the price-level gateway with the area's PrcLevelID, so each call issues its
        /// own load.
        /// </summary>
        public PrcLevel GetPiceLevel(SArea sarea)
        {
            return prcLevelGateway.Load(sarea.PrcLevelID);
        }
    }
}
