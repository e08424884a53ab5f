/*
 * Loads and saves local cash profiles together with their device profiles. LoadProfiles reads
 * every profile row and asks an internal DeviceProfileGateway for that profile's devices before
 * mapping the row. The DeviceProfileGateway is built on the same context manager and permission
 * checker as this gateway. Saving writes the profile row first and then its devices, one profile
 * at a time.
 */
#region Using directives
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.ProcessingCashDesk.DBExecutors;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
#endregion

namespace QuaneRen.MP2003.ProcessingCashDesk.DBAccess
{
	/// <summary>
	/// Gateway for localPCashProfile
	/// </summary>
	public class LocalProfileGateway : BaseDbGateway, ILocalProfileGateway
	{
		private LocalProfileDbExecutor localProfileDbExecutor;
		private IDevicesProfileGateway deviceProfileGateway;


		/// <summary>
		/// Initializes a new instance of the <see cref="QuaneRen.MP2003.ProcessingCashDesk.DBAccess.LocalProfileGateway"/> class.
		/// </summary>
		/// <param name="contextManager">The context manager.</param>
		/// <param name="permissionChecker">The permission checker.</param>
		public LocalProfileGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
			: base(contextManager, permissionChecker)
		{
			localProfileDbExecutor = new LocalProfileDbExecutor(contextManager, false);
			deviceProfileGateway = new DeviceProfileGateway(contextManager, permissionChecker);
		}

		/// <see cref="ILocalProfileGateway.LoadProfiles"/>
		public LocalProfile[] LoadProfiles()
		{
			List<LocalProfile> localProfiles = new List<LocalProfile>();
			// There is one device-profile load per profile row, and each of those issues its own
			// per-device queries.
			foreach (DataRow localProfileRow in localProfileDbExecutor.Load().Rows)
			{
				// The profile id from the row is what links the profile to its devices.
				int localProfileId = System.Convert.ToInt32(localProfileRow[SyncConst.LocalCashProfile.LocalCasProfileId]);
				DevicesProfile deviceProfile = deviceProfileGateway.Load(localProfileId);
				localProfiles.Add(LocalProfileMapper.CreateFromRow(localProfileRow, deviceProfile, PermissionChecker));
			}

			return localProfiles.ToArray();
		}

		/// <see cref="ILocalProfileGateway.SaveProfiles"/>
		public void SaveProfiles(ICollection<LocalProfile> profiles)
		{
			// Profiles are saved one by one in the collection's order, each together with its
			// devices.
			foreach (LocalProfile item in profiles)
			{
				SaveProfile(item);
			}
		}

		/// <summary>
		/// Save profile
		/// </summary>
		public void SaveProfile(LocalProfile profile)
		{
			// The profile row is written before the device profile, and the device-profile save
			// itself deletes removed devices before saving.
			localProfileDbExecutor.Save(LocalProfileMapper.CreateTable(profile));
			deviceProfileGateway.Save(profile.DevicesProfile);
		}
	}
}
