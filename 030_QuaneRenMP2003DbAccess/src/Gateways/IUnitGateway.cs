using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by UnitGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface IUnitGateway
	{
		Unit Load(int unitID);
	}
}
