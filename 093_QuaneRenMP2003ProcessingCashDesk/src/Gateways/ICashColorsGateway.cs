using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Globals.Routines;
using CashDeskRoutines = QuaneRen.MP2003.Globals.CashDesk.Routines;

namespace QuaneRen.MP2003.ProcessingCashDesk.Gateways
{
	/// <summary>
	/// Implemented by CashColorsGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface ICashColorsGateway
	{
		CashColors Load(int cashProfileId);
		void Save(CashColors cashColors, int cashProfileId);
	}
}
