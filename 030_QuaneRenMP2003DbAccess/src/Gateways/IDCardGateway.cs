using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by DCardGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface IDCardGateway
	{
		DCard LoadByID(string ID);
		DCard LoadByCode(string code);
		DCard[] LoadByClientID(int clientID);
	}
}
