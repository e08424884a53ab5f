using System.Data;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Globals;
using CashDeskRoutines = QuaneRen.MP2003.Globals.CashDesk.Routines;

namespace QuaneRen.MP2003.ProcessingCashDesk.Gateways
{
	/// <summary>
	/// Implemented by WorkDayEndGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface IWorkDayEndGateway
	{
		WorkDayEnd Load(int workDayID, int systemID, int sareaID);
		WorkDayEnd Load(WorkDay workDay);
		void Save(WorkDayEnd workDayEnd);
	}
}
