using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by CurrencyGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface ICurrencyGateway
	{
		Currency LoadByID(int ID);
		Currency[] LoadAll();
	}
}
