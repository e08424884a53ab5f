using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by TaxGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface ITaxGateway
	{
		Tax[] LoadByGroupID(int taxGroupID);
	}
}
