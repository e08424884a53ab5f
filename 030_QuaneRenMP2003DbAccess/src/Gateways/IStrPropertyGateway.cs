using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by StrPropertyGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface IStrPropertyGateway
	{
		StringPropertyDictionary Load(int propertyGrpId);
	}
}
