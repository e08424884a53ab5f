using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;

namespace QuaneRen.MP2003.ProcessingCashDesk.Gateways
{
	/// <summary>
	/// Implemented by LocalProfileGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface ILocalProfileGateway
	{
		LocalProfile[] LoadProfiles();
		void SaveProfiles(ICollection<LocalProfile> profiles);
		void SaveProfile(LocalProfile profile);
	}
}
