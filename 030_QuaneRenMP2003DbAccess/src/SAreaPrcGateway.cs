/*
 * Loads all SAreaPrc entries for one price level by mapping every row from
 * SAreaPrcDbExecutor.LoadByLevelID with SAreaPrcMapper.
 */
using System.Collections.Generic;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.DbMappers;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Gateways;

namespace QuaneRen.MP2003.DbAccess
{
    public class SAreaPrcGateway : BaseDbGateway, ISAreaPrcGateway
    {
        private SAreaPrcDbExecutor sareaPrcDbExecutor;

        public SAreaPrcGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
        {
            this.sareaPrcDbExecutor = new SAreaPrcDbExecutor(contextManager, false);
        }

        #region ISAreaPrcGateway Members

        /// <summary>
        /// The parameter is a price level ID, not an SArea ID.
        /// </summary>
        public SAreaPrc[] Load(int prcLevelID)
        {
            List<SAreaPrc> result = new List<SAreaPrc>();
            // Rows are mapped in the order the executor returns them; no rows gives an empty
            // array, which PrcLevelGateway passes on to ReplaceSAreaPrcList.
            foreach (System.Data.DataRow row in sareaPrcDbExecutor.LoadByLevelID(prcLevelID).Rows)
                result.Add(SAreaPrcMapper.CreateFromRow(row));
            return result.ToArray();
        }

        #endregion
    }
}
