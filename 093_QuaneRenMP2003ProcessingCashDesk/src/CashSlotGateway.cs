/*
 * Loads, saves and deletes cash slots by slot number through one executor built on the gateway's
 * context manager. Load maps only the first returned row and gives null when the slot has no row.
 */
using System.Data;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.ProcessingCashDesk.DBExecutors;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;

namespace QuaneRen.MP2003.ProcessingCashDesk.DBAccess
{
	public class CashSlotGateway : BaseDbGateway, ICashSlotGateway
	{
		#region Fields
		CashSlotDbExecutor cashSlotDbExecutor;
		#endregion
		public CashSlotGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
			:base(contextManager, permissionChecker)
		{
			// The executor shares the context manager passed to the base class.
			cashSlotDbExecutor = new CashSlotDbExecutor(contextManager, false);
		}

		#region ICashSlotGateway Members
		public CashSlot Load(int slotNumber)
		{
			DataTable dataTable = cashSlotDbExecutor.Load(slotNumber);
			// A missing slot yields null rather than an exception, so callers must check for it.
			if (dataTable.Rows.Count == 0)
				return null;
			return CashSlotMapper.CreateFromRow(dataTable.Rows[0]);
		}

		public void Save(CashSlot cashSlot)
		{
			// The whole entity is mapped into a table before the executor sees it.
			cashSlotDbExecutor.Save(CashSlotMapper.CreateTable(cashSlot));
		}

		public void Delete(int slotNumber)
		{
			// The slot number goes straight to the executor.
			cashSlotDbExecutor.Delete(slotNumber);
		}
		#endregion
	}
}
