using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by BackRequestGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface IBackRequestGateway
	{
		BackRequest CreateNew(int sareaID, int systemID);
		void Save(BackRequest request);
	}
}
