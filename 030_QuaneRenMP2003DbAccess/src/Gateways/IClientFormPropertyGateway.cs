using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by ClientFormPropertyGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface IClientFormPropertyGateway
	{
		ClientFormProperty[] Load(int clientID, int clientFormID);
	}
}
