using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using CashDeskRoutines = QuaneRen.MP2003.Globals.CashDesk.Routines;

namespace QuaneRen.MP2003.ProcessingCashDesk.Gateways
{
	using CashDesk = QuaneRen.MP2003.Globals.CashDesk;
	/// <summary>
	/// Implemented by CashIOGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface ICashIOGateway
	{
		void Save(CashIO cashIO);
		CashIO CreateNew(Sess sess);
	}
}
