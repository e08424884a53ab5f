using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by FirmGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface IFirmGateway
	{
		Firm Load(int firmID);
	}
}
