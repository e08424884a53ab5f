using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by SAreaPrcGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface ISAreaPrcGateway
	{
		SAreaPrc[] Load(int prcLevelID);
	}
}
