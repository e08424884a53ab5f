using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by SAreaGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface ISAreaGateway
	{
		SArea Load(int sareaID);
	}
}
