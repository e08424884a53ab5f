using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by PackGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface IPackGateway
	{
		Pack[] LoadByArtId(int artId);
		Pack LoadById(int packId);
	}
}
