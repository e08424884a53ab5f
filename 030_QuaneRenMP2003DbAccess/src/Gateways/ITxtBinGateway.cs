using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.Gateways
{
	/// <summary>
	/// Implemented by TxtBinGateway; reached by this name through a session's GetGateway.
	/// </summary>
	public interface ITxtBinGateway
	{
		TxtBin[] Load(int sareaID, TxtBinCls txtBinCls);
	}
}
