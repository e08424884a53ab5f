using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using CashDeskRoutines = QuaneRen.MP2003.Globals.CashDesk.Routines;

namespace QuaneRen.MP2003.ProcessingCashDesk.Gateways
{
	/// <summary>
	/// Implemented by CashFastKeysGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface ICashFastKeysGateway
	{
		CashFastKeys Load(int cashProfileId);
		void Save(CashFastKeys cashFastKeys, int cashProfileId);
	}
}
