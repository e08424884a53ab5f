using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by SAreaClientGroupGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface ISAreaClientGroupGateway
	{
		SAreaClientGroup Load(int sareaID, int clientGroupID);
	}
}
