using System.Data;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;

namespace QuaneRen.MP2003.ProcessingCashDesk.Gateways
{
	/// <summary>
	/// Implemented by CashSlotGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface ICashSlotGateway
	{
		CashSlot Load(int slotNumber);
		void Save(CashSlot cashSlot);
		void Delete(int slotNumber);
	}
}
