using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by BinPropertyGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface IBinPropertyGateway
	{
		BinaryPropertyDictionary Load(int propertyGrpId);
	}
}
