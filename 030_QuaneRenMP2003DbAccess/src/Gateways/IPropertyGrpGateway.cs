using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by PropertyGrpGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface IPropertyGrpGateway
	{
		PropertyGrp Load(int propertyGrpID);
	}
}
