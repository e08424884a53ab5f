using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by PrcLevelGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface IPrcLevelGateway
	{
		PrcLevel Load(int prcLevelID);
	}
}
