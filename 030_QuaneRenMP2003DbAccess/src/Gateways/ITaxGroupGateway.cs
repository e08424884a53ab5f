using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by TaxGroupGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface ITaxGroupGateway
	{
		TaxGroup[] LoadAll();
		TaxGroup Load(int taxGroupId);
	}
}
