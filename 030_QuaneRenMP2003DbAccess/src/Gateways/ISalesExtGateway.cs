using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by SalesExtGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface ISalesExtGateway
	{
		void Save(SalesExt salesExt);
	}
}
