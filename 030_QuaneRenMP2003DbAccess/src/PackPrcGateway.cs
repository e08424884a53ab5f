/*
 * Loads pack prices. One Load returns every PackPrc of a pack, each with its PrcLevel attached
 * through PrcLevelGateway. The other returns the single PackPrc for a given pack and price level
 * and attaches no level object.
 */
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.DbMappers;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Gateways;
using System.Collections.Generic;

namespace QuaneRen.MP2003.DbAccess
{
    public class PackPrcGateway : BaseDbGateway, IPackPrcGareway
    {
        private PackPrcDbExecutor packPrcDbExecutor;
        /// <summary>
        /// Created here as a PrcLevelGateway, which also loads each level's SAreaPrc list.
        /// </summary>
        private IPrcLevelGateway prcLevelGateway;

        public PackPrcGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
        {
            this.packPrcDbExecutor = new PackPrcDbExecutor(contextManager, false);
            this.prcLevelGateway = new PrcLevelGateway(contextManager, permissionChecker);
        }

        #region IPackPrcGareway Members

        public PackPrc[] Load(int packID)
        {
            List<PackPrc> result = new List<PackPrc>();
            PackPrc currenPackPrc;
            foreach (DataRow row in packPrcDbExecutor.LoadByPackID(packID).Rows)
            {
                currenPackPrc = PackPrcMapper.CreateFromRow(row);
                // Each row gets its own price level lookup, and each lookup also loads that
                // level's SAreaPrc rows, so a pack with 5 prices makes 5 level loads after the
                // first read; PriceLevel stays null when a level row is missing.
                currenPackPrc.PriceLevel = prcLevelGateway.Load(currenPackPrc.PrcLevelID);
                result.Add(currenPackPrc);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Получает PackPrc с учетом PrcLevel для выбранного Packa
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="priceLevel"></param>
        /// <returns></returns>
        public PackPrc Load(Pack pack, PrcLevel priceLevel)
        {
            // Both arguments are dereferenced, so a null pack or priceLevel throws
            // NullReferenceException; the returned PackPrc's PriceLevel is whatever the mapper
            // set.
            DataTable dataTable = packPrcDbExecutor.Load(pack.DbId, priceLevel.PrcLevelID);
            if (dataTable.Rows.Count == 0)
                return null;

            return PackPrcMapper.CreateFromRow(dataTable.Rows[0]);
        }

        #endregion
    }
}
