using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by PackPrcGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface IPackPrcGareway
	{
		PackPrc[] Load(int packID);
		PackPrc Load(Pack pack, PrcLevel priceLevel);
	}
}
