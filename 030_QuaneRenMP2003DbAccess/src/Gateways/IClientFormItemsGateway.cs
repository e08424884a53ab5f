using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by ClientFormItemsGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface IClientFormItemsGateway
	{
		ClientFormItems[] Load(int clientFormID);
		ClientFormItems Load(int clientFormID, int clientFormItemID);
	}
}
