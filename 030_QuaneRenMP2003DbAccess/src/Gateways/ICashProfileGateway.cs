using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by CashProfileGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface ICashProfileGateway
	{
		CashProfile LoadByID(int cashProfileID);
	}
}
