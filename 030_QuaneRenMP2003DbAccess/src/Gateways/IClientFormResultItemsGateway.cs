using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by ClientFormResultItemsGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface IClientFormResultItemsGateway
	{
		void Save(ClientFormResultItems clientFormResultItems);
	}
}
