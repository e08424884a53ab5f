using System.Data;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using CashDeskRoutines = QuaneRen.MP2003.Globals.CashDesk.Routines;

namespace QuaneRen.MP2003.ProcessingCashDesk.Gateways
{
	/// <summary>
	/// Implemented by WorkDayGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface IWorkDayGateway
	{
		WorkDay LoadLast();
		WorkDay LoadLast(int sareaID, int systemID);
		WorkDay CreateNew(int systemId, int sareaId);
		void Save(WorkDay workDay);
	}
}
