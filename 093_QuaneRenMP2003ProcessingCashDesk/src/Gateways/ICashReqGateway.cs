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
	using CashDesk = QuaneRen.MP2003.Globals.CashDesk;
	/// <summary>
	/// Implemented by CashReqGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface ICashReqGateway
	{
		int? Load(string key);
		void Save(int sareaId, int systemId, string key, int value);
		int ReserveLocalKeys(int sareaId, int systemId, CashDesk.CashReqKey keyType, uint count);
	}
}
