/*
 * Loads and saves the record that marks a work day as ended, found by work day id, system id and
 * sales area id. Load returns null when no row exists, and WorkDayGateway relies on this to leave
 * a day's WorkDayEnd unset. The WorkDay overload only unpacks those three ids. Save maps the
 * entity to a table for the executor.
 */
using System.Data;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.ProcessingCashDesk.DBExecutors;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Globals;
using CashDeskRoutines = QuaneRen.MP2003.Globals.CashDesk.Routines;

namespace QuaneRen.MP2003.ProcessingCashDesk.DBAccess
{
	public class WorkDayEndGateway : BaseDbGateway, IWorkDayEndGateway
	{
		#region Fields
		WorkDayEndDbExecutor workDayEndDbExecutor;
		#endregion
		public WorkDayEndGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
			:base(contextManager, permissionChecker)
		{
			// Shares the context manager passed to the base class.
			workDayEndDbExecutor = new WorkDayEndDbExecutor(contextManager, false);
		}

		#region IWorkDayEndGateway Members
		public WorkDayEnd Load(int workDayID, int systemID, int sareaID)
		{
			DataTable table = workDayEndDbExecutor.Load(workDayID, systemID, sareaID);
			// No row means the day has not been ended, so null is returned; only the first row is
			// mapped.
			if (table.Rows.Count==0)
				return null;
			else
				return WorkDayEndMapper.CreateFromRow(table.Rows[0]);
		}

		public WorkDayEnd Load(WorkDay workDay)
		{
			// The ids go in the order work day, system, sales area. Note that
			// WorkDayGateway.LoadLast takes the sales area before the system.
			return Load(workDay.WorkDayID, workDay.SystemID, workDay.SAreaID);
		}

		public void Save(WorkDayEnd workDayEnd)
		{
			// Only the end record is mapped here; the WorkDay it belongs to is not written.
			DataTable table = WorkDayEndMapper.CreateTable(workDayEnd);
			workDayEndDbExecutor.Save(table);
		}
		#endregion

	}
}
