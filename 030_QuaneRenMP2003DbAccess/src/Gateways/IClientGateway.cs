using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by ClientGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface IClientGateway
	{
		Client CreateNew();
		Client CreateNew(int clientID, int clientGroupID);
		Client LoadByID(int ID);
		Client[] LoadAll();
		Client[] LoadTop(int count);
		Client[] LoadTop(string name, int count);
	}
}
