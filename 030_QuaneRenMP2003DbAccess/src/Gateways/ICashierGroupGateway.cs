using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by CashierGroupGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface ICashierGroupGateway
	{
		CashierGroup Load(int cashierGroupId);
	}
}
