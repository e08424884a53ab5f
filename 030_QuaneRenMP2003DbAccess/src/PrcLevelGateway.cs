/*
 * Loads a PrcLevel by ID and fills it with its SAreaPrc entries: the level row is mapped first,
 * then SAreaPrcGateway supplies the entries for that level, which replace the level's list.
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
    public class PrcLevelGateway : BaseDbGateway, IPrcLevelGateway
    {
        private PrcLevelDbExecutor prcLevelDbExecutor;
        private ISAreaPrcGateway sareaPrcGateway;

        public PrcLevelGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
		{
            this.prcLevelDbExecutor = new PrcLevelDbExecutor(contextManager, false);
            this.sareaPrcGateway = new SAreaPrcGateway(contextManager, permissionChecker);
        }

        #region IPrcLevelGateway Members

        public PrcLevel Load(int prcLevelID)
        {
            DataTable dataTable = prcLevelDbExecutor.LoadByLevelID(prcLevelID);
            if (dataTable.Rows.Count == 0)
                return null;

            // A missing level row returns null before any SAreaPrc lookup.
            PrcLevel result = PrcLevelMapper.CreateFromRow(dataTable.Rows[0]);
            
			// Keyed by PrcLevelID from the mapped row; a level with no entries gets an empty
			// array, because SAreaPrcGateway.Load builds its result from a list and never returns
			// null.
			result.ReplaceSAreaPrcList(sareaPrcGateway.Load(result.PrcLevelID));
            
			return result;
        }

        #endregion
    }
}
