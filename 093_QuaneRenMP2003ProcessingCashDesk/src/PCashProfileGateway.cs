/*
 * Builds and stores a cash profile from its main row plus three parts kept in separate tables:
 * parameters, colors and fast keys. Each part has its own gateway, sharing this gateway's context
 * manager and permission checker. Loading by profile id and loading by sarea id both go through
 * CreateProfile. CreateProfile takes the first matching row, reads the real profile id from it and
 * loads the three parts with that id. Save writes the main row and then the three parts under the
 * profile's id, while the online-profile summary is read separately, straight from the executor.
 */
using System.Collections.Generic;
using System.Data;

using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.ProcessingCashDesk.DataMappers;
using QuaneRen.MP2003.ProcessingCashDesk.DBExecutors;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.ProcessingCashDesk.DBAccess
{
	/// <summary>
	/// Gateway for PCashProfile
	/// </summary>
	public class PCashProfileGateway : BaseDbGateway, IPCashProfileGateway
	{
		private PCashProfileDbExecutor pCashProfileDbExecutor;
		private CashColorsGateway cashColorsGateway;
		private CashParametersGateway cashParametersGateway;
		private CashFastKeysGateway cashFastKeysGateway;

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="contextManager">contextManager</param>
		public PCashProfileGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker)
			: base(contextManager, permissionChecker)
		{
			pCashProfileDbExecutor = new PCashProfileDbExecutor(contextManager, false);
			cashColorsGateway = new CashColorsGateway(contextManager, permissionChecker);
			cashParametersGateway = new CashParametersGateway(contextManager, permissionChecker);
			cashFastKeysGateway = new CashFastKeysGateway(contextManager, permissionChecker);
		}

		#endregion

		#region Public methods

		/// <see cref="IPCashProfileGateway.Load(int, ICollection&lt;LocalProfile&gt;, int)" />
		public PCashProfile Load(int cashProfileId, ICollection<LocalProfile> localProfiles, int currentLocalProfileId)
		{
			// Loads by profile id and throws MPGatewayException when no row matches.
			return CreateProfile(pCashProfileDbExecutor.Load(cashProfileId), localProfiles, currentLocalProfileId);
		}

		/// <see cref="IPCashProfileGateway.LoadBySarea(int, ICollection&lt;LocalProfile&gt;, int)" />
		public PCashProfile LoadBySarea(int sareaId, ICollection<LocalProfile> localProfiles, int currentLocalProfileId)
		{
			// The sarea id only selects the row; the three parts are then loaded with the profile
			// id found in that row.
			return CreateProfile(pCashProfileDbExecutor.LoadBySarea(sareaId), localProfiles, currentLocalProfileId);
		}

		/// <see cref="IPCashProfileGateway.Save" />
		public void Save(PCashProfile pcashProfile)
		{
			// The main profile row goes first, then parameters, colors and fast keys, each keyed
			// by ProfileId.
			pCashProfileDbExecutor.Save(PCashProfileMapper.CreateTable(pcashProfile));
			cashParametersGateway.Save(pcashProfile.Parameters, pcashProfile.ProfileId);
			cashColorsGateway.Save(pcashProfile.Colors, pcashProfile.ProfileId);
			cashFastKeysGateway.Save(pcashProfile.FastKeys, pcashProfile.ProfileId);
		}
		
		/// <see cref="IPCashProfileGateway.LoadOnlineProfilesInfo" />
		public OnlineProfileInfo[] LoadOnlineProfilesInfo()
		{
			// The parameterless executor Load feeds the online-info mapper; no parameters, colors
			// or fast keys are loaded on this path.
			return PCashProfileMapper.CreateOnlineProfileInfoFromTable(pCashProfileDbExecutor.Load());
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Creates the profile.
		/// </summary>
		/// <param name="table">The table.</param>
		/// <param name="localProfiles">The local profiles.</param>
		/// <param name="currentLocalProfileId">The current local profile id.</param>
		/// <returns>PCashProfile</returns>
		private PCashProfile CreateProfile(DataTable table, ICollection<LocalProfile> localProfiles, int currentLocalProfileId
	     )
		{
			// No matching row means no profile, so the caller gets an MPGatewayException with the
			// localized not-found text instead of null.
			if (table.Rows.Count == 0)
			{
				throw new MPGatewayException(CultureStrings.CashProfileNotFound);
			}

			// Only the first row is used, and any further rows are ignored.
			DataRow row = table.Rows[0];
			int profileId = System.Convert.ToInt32(row[SyncConst.CashProfile.CashProfileId]);

			CashParameters parameters = cashParametersGateway.Load(profileId);
			CashColors colors = cashColorsGateway.Load(profileId);
			CashFastKeys fastKeys = cashFastKeysGateway.Load(profileId);

			// The local profiles and the current local profile id pass through untouched to the
			// mapper, together with the three loaded parts.
			return PCashProfileMapper.CreateFromRow(row, parameters, colors, fastKeys, localProfiles, currentLocalProfileId, PermissionChecker);
		}

		#endregion
	}
}
