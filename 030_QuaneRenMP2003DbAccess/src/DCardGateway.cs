/*
 * Looks up DCard records by ID, by code or by client; every lookup goes through DCardDbExecutor
 * and DCardMapper, and the single-record lookups return null when nothing matches.
 */
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.DbExecutors;
using System.Data;
using QuaneRen.MP2003.DbMappers;
using System.Collections.Generic;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.Gateways;

namespace QuaneRen.MP2003.DbAccess
{
    public class DCardGateway : BaseDbGateway, IDCardGateway
    {
        private DCardDbExecutor cardDbExecutor;

		public DCardGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
            : base(contextManager, permissionChecker)
		{
            cardDbExecutor = new DCardDbExecutor(contextManager, false);
        }

        #region IDCardGateway Members

		public DCard LoadByID(string ID)
		{
			// The ID is a string and is passed to the executor as given.
			DataTable dataTable = cardDbExecutor.LoadByID(ID);
			if (dataTable.Rows.Count == 0)
				return null;
			return DCardMapper.CreateFromRow(dataTable.Rows[0]);
		}

		public DCard LoadByCode(string code)
		{
			DataTable dataTable = cardDbExecutor.LoadByCode(code);
			// Same handling as LoadByID: null on an empty table, otherwise only the first row is
			// mapped.
			if (dataTable.Rows.Count == 0)
				return null;
			return DCardMapper.CreateFromRow(dataTable.Rows[0]);
		}

		public DCard[] LoadByClientID(int clientID)
		{
			List<DCard> result = new List<DCard>();
			// Every returned row becomes a card; a client with no cards gets an empty array, not
			// null.
			foreach (DataRow row in cardDbExecutor.LoadByClientID(clientID).Rows)
				result.Add(DCardMapper.CreateFromRow(row));
			return result.ToArray();
		}

        #endregion
    }
}
