/*
 * Loads the TxtBin entries for an SArea and a TxtBinCls by mapping every row from TxtBinDbExecutor
 * with TxtBinMapper.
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
    /// <summary>
    /// Gateway для загрузки информации о текстовых/бинарных объектах
    /// </summary>
    public class TxtBinGateway : BaseDbGateway, ITxtBinGateway
    {
        private TxtBinDbExecutor txtBinDbExecutor;

        public TxtBinGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
		{
            // Created once in the constructor and shared by every call.
            this.txtBinDbExecutor = new TxtBinDbExecutor(contextManager, false);
        }

        #region ITxtBinGateway Members

        /// <summary>
        /// Both arguments go to the executor as the filter; the result holds one TxtBin per row and
        /// is an empty array, not null, when nothing matches.
        /// </summary>
        public TxtBin[] Load(int sareaID, TxtBinCls txtBinCls)
        {
            List<TxtBin> result = new List<TxtBin>();
            foreach (System.Data.DataRow row in txtBinDbExecutor.Load(sareaID, txtBinCls).Rows)
                result.Add(TxtBinMapper.CreateFromRow(row));
            return result.ToArray();
        }

        #endregion
    }
}
