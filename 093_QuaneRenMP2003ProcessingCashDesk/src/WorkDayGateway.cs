/*
 * Creates, saves and loads work days. Both LoadLast overloads map the first row the executor
 * returns, then fill its WorkDayEnd through a WorkDayEndGateway. A day with no end record
 * therefore comes back with WorkDayEnd set to null, and no row at all gives null. CreateNew
 * reserves a primary key through the base class and builds a WorkDay without writing it. Save
 * writes only the WorkDay, never its end record.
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
	public class WorkDayGateway : BaseDbGateway, IWorkDayGateway
	{
		#region Fields
		WorkDayDbExecutor workDayDbExecutor;
		/// <summary>
		/// A private end-record gateway built on the same context manager and permission checker;
		/// it is used only to fill WorkDayEnd on load.
		/// </summary>
		WorkDayEndGateway workDayEndGateway;
		#endregion
		public WorkDayGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
			:base(contextManager, permissionChecker)
		{
			workDayDbExecutor = new WorkDayDbExecutor(contextManager, false);
			workDayEndGateway = new WorkDayEndGateway(contextManager, permissionChecker);
		}

		#region IWorkDayGateway Members
		public WorkDay LoadLast()
		{
			DataTable dataTable = workDayDbExecutor.LoadLast();
			// An empty result returns null before any end record is looked up.
			if (dataTable.Rows.Count == 0)
				return null;
			WorkDay wd = WorkDayMapper.CreateFromRow(dataTable.Rows[0]);
			// устанавливаем признак завершения дня
			wd.WorkDayEnd = workDayEndGateway.Load(wd);
			return wd;
		}

		public WorkDay LoadLast(int sareaID, int systemID)
		{
			// Takes the sales area id before the system id, the reverse of CreateNew's order.
			DataTable dataTable = workDayDbExecutor.LoadLast(sareaID, systemID);
			if (dataTable.Rows.Count == 0)
				return null;
			WorkDay wd = WorkDayMapper.CreateFromRow(dataTable.Rows[0]);
			// устанавливаем признак завершения дня
			wd.WorkDayEnd = workDayEndGateway.Load(wd);
			return wd;
		}

		public WorkDay CreateNew(int systemId, int sareaId)
		{
			// The key is reserved when the entity is created, not when it is saved.
			int workDayId = ReservePK(SyncConst.WorkDay.TableName, SyncConst.WorkDay.WorkDayID);
			return new WorkDay(workDayId, systemId, sareaId);
		}

		public void Save(WorkDay workDay)
		{
			// The mapper builds the table from the WorkDay alone.
			workDayDbExecutor.Save(WorkDayMapper.CreateTable(workDay));
		}

		#endregion

	}
}
