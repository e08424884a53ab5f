using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by BonusGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface IBonusGateway
	{
		Bonus Load(int bonusID);
	}
}
