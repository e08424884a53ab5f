using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by ClientGroupGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface IClientGroupGateway
	{
		ClientGroup LoadByID(int ID);
		ClientGroup[] LoadAll();
	}
}
