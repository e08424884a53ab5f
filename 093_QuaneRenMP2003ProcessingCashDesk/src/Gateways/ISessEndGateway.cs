using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;

namespace QuaneRen.MP2003.ProcessingCashDesk.Gateways
{
	/// <summary>
	/// Implemented by SessEndGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface ISessEndGateway
	{
		SessEnd Load(int sessID, int systemID, int sareaID);
		SessEnd Load(Sess sess);
		void Save(SessEnd sessEnd);
	}
}
