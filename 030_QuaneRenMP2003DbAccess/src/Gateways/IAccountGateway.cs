using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by AccountGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface IAccountGateway
	{
		Account CreateNew(int clientID, bool isLocal);
	}
}
