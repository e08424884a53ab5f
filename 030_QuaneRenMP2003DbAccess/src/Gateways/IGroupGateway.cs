using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by GroupGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface IGroupGateway
	{
		Group[] LoadAllGroups();
		Group LoadById(int id);
	}
}
