/*
 * Reads one Firm by ID through FirmDbExecutor and FirmMapper, returning null when no row is found.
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
    public class FirmGateway : BaseDbGateway, IFirmGateway
    {
        private FirmDbExecutor firmDbExecutor;

		public FirmGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
		{
            // The executor is created per gateway and reused by every Load call.
            firmDbExecutor = new FirmDbExecutor(contextManager, false);
        }

        public Firm Load(int firmID)
        {
            DataTable dataTable = firmDbExecutor.Load(firmID);
            // Only the first row is mapped if the query returns more than one.
            if (dataTable.Rows.Count == 0)
                return null;
            return FirmMapper.CreateFromRow(dataTable.Rows[0]);
        }
    }
}
