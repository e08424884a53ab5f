using System.Data;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Domain;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.ExtraPreview;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;

namespace QuaneRen.MP2003.ProcessingCashDesk.Gateways
{
	/// <summary>
	/// Implemented by RPArtDirGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface IRPArtDirGateway
	{
		RPArtDirInfo Load(string artKey);
		void Save(RPArtDirInfo prArtDirInfo);
		void DeleteAll();
	}
}
