using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by NumPropertyGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface INumPropertyGateway
	{
		NumberPropertyDictionary Load(int propertyGrpId);
	}
}
