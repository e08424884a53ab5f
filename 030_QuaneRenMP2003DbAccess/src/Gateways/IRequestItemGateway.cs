using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by BackRequestItemGateway and LocalRequestItemGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface IRequestItemGateway
	{
		void Save(RequestItem requestItem);
	}
}
