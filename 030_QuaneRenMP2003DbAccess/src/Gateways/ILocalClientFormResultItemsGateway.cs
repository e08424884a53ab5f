using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by LocalClientFormResultItemsGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface ILocalClientFormResultItemsGateway
	{
		void Save(ClientFormResultItems clientFormResultItems);
	}
}
