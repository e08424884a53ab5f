using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;

namespace QuaneRen.MP2003.ProcessingCashDesk.Gateways
{
	/// <summary>
	/// Implemented by SessGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface ISessGateway
	{
		Sess LoadLast();
		Sess LoadLast(WorkDay workDay);
		void Save(Sess sess);
		Sess CreateNew(WorkDay workDay);
	}
}
