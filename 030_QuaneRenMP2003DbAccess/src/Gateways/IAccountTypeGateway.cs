using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by AccountTypeGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface IAccountTypeGateway
	{
		AccountType LoadByID(int ID);
		AccountType[] LoadAll();
	}
}
