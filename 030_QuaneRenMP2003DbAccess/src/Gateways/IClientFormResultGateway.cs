using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by ClientFormResultGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface IClientFormResultGateway
	{
		ClientFormResult CreateNew(int sareaID, int systemID);
		void Save(ClientFormResult clientFormResult);
	}
}
