using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by DiscGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface IDiscGateway
	{
		Disc Load(int discID);
	}
}
