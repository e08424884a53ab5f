/*
 * Reads, writes and reserves integer values stored under string keys for a sales area and system.
 * Load returns the mapped value of the first row found for a key, or null when there is none. Save
 * maps its four arguments into a table for the executor. ReserveLocalKeys passes straight through
 * to the executor and returns its result. SalesGateway calls ReserveLocalKeys to number the
 * records of a receipt.
 */
using System.Data;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.ProcessingCashDesk.DBExecutors;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using CashDeskRoutines = QuaneRen.MP2003.Globals.CashDesk.Routines;

namespace QuaneRen.MP2003.ProcessingCashDesk.DBAccess
{
	using CashDesk = QuaneRen.MP2003.Globals.CashDesk;
	public class CashReqGateway : BaseDbGateway, ICashReqGateway
	{
		#region Fields
		CashReqDbExecutor cashReqDbExecutor;
		#endregion
		public CashReqGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
			:base(contextManager, permissionChecker)
		{
			// The executor shares the base class's context manager.
			cashReqDbExecutor = new CashReqDbExecutor(contextManager, false);
		}

		#region ICashReqGateway Members
		public int? Load(string key)
		{
			DataTable table = cashReqDbExecutor.Load(key);
			// Returning null instead of a default int lets callers tell a missing key apart from a
			// stored zero.
			if (table.Rows.Count == 0)
				return null;

			// Only the first row is mapped; any further rows returned for the key are ignored.
			return CashReqMapper.CreateFromRow(table.Rows[0]);
		}

		public void Save(int sareaId, int systemId, string key, int value)
		{
			cashReqDbExecutor.Save(CashReqMapper.CreateTable(sareaId, systemId, key, value));
		}

		public int ReserveLocalKeys(int sareaId, int systemId, CashDesk.CashReqKey keyType, uint count)
		{
			// Returns whatever the executor returns for the requested count; SalesGateway
			// subtracts one from this value before using it.
			return cashReqDbExecutor.ReserveLocalKeys(sareaId, systemId, keyType, count);
		}
		#endregion
	}
}
