using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by ExtGroupGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface IExtGroupGateway
	{
		ExtGroup Load(int extGroupID);
	}
}
