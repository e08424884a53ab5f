/*
 * Loads one Unit by ID through UnitDbExecutor.LoadByUnitID and UnitMapper, returning null when no
 * row is found.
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
    public class UnitGateway : BaseDbGateway, IUnitGateway
    {
        private UnitDbExecutor unitDbExecutor;
		

        public UnitGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
		{
            // One executor per gateway, reused on each call.
            this.unitDbExecutor = new UnitDbExecutor(contextManager, false);
        }

        #region IUnitGateway Members

        public Unit Load(int unitID)
        {
            DataTable dataTable = unitDbExecutor.LoadByUnitID(unitID);
            // Only the first row is mapped; callers must handle a null result for an unknown ID.
            if (dataTable.Rows.Count == 0)
                return null;

            return UnitMapper.CreateFromRow(dataTable.Rows[0]);
        }

        #endregion
	}
}
