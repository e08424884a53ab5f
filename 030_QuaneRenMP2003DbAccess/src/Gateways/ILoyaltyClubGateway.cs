using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by LoyaltyClubGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface ILoyaltyClubGateway
	{
		LoyaltyClub Load(int loyaltyClubID);
	}
}
