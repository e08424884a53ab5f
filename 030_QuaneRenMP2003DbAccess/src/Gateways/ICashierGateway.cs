using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by CashierGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface ICashierGateway
	{
		Cashier Load(string key);
	}
}
