using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.ProcessingCashDesk.Gateways
{
	/// <summary>
	/// Implemented by PCashProfileGateway (093); callers reach it through Session.GetGateway.
	/// </summary>
	public interface IPCashProfileGateway
	{
		PCashProfile Load(int cashProfileId, ICollection<LocalProfile> localProfiles, int currentLocalProfileId);
		PCashProfile LoadBySarea(int sareaId, ICollection<LocalProfile> localProfiles, int currentLocalProfileId);
		void Save(PCashProfile pcashProfile);
		OnlineProfileInfo[] LoadOnlineProfilesInfo();
	}
}
