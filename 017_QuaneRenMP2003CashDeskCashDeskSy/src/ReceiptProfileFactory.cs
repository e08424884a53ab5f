using System.Collections.Generic;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys
{
	/// <summary>
	/// Профили кассы для хостов без GUI (104 Wrappers): профиль загружается из локальной базы
	/// один раз на (профиль, залы ресторана) и далее берётся из кэша.
	/// </summary>
	public static class ReceiptProfileFactory
	{
		private static Dictionary<string, CashProfile> profiles = new Dictionary<string, CashProfile>();
		private static CashProfile cashProfileForDevices;

		/// <summary>
		/// Профиль, по которому DeviceManager открывает устройства.
		/// </summary>
		public static CashProfile CashProfileForDevices
		{
			get { return cashProfileForDevices; }
		}

		public static void InitCashProfileForDevices(IMPDataBase localDB, int cashProfileID)
		{
			cashProfileForDevices = LoadProfile(localDB, cashProfileID, false);
		}

		public static CashProfile GetProfile(int cashProfileID, int sareaID, IMPDataBase localDB, bool loadHall)
		{
			string key = cashProfileID + "/" + loadHall;
			lock (profiles)
			{
				CashProfile profile;
				if (!profiles.TryGetValue(key, out profile))
				{
					lock (localDB)
					{
						profile = LoadProfile(localDB, cashProfileID, loadHall);
					}
					profiles.Add(key, profile);
				}
				return profile;
			}
		}

		/// <summary>
		/// Профили кассы из базы файла настроек (CASHPROFILE).
		/// </summary>
		public static List<CashProfileInfo> LoadCashProfiles()
		{
			List<CashProfileInfo> result = new List<CashProfileInfo>();
			IMPDataBase db = new MPBaseMediator();
			db.Open(null);
			try
			{
				string query = string.Format("select distinct {0}, {1} from {2} where {3} = 0",
					SyncConst.CashProfile.CashProfileId, SyncConst.CashProfile.CashProfileName,
					SyncConst.CashProfile.TableName, SyncConst.DelFlagField);
				foreach (System.Data.DataRow row in db.GetDir(new PrepQuery(query, new QueryParamCollection()), false).Rows)
				{
					result.Add(new CashProfileInfo(System.Convert.ToInt32(row[0]), System.Convert.ToString(row[1])));
				}
			}
			finally
			{
				db.Close();
			}
			return result;
		}

		/// <summary>
		/// Профиль кассы по идентификатору или null.
		/// </summary>
		public static CashProfileInfo FindCashProfile(int cashProfileID)
		{
			foreach (CashProfileInfo info in LoadCashProfiles())
			{
				if (info.ProfileID == cashProfileID)
				{
					return info;
				}
			}
			return null;
		}

		private static CashProfile LoadProfile(IMPDataBase localDB, int cashProfileID, bool loadHall)
		{
			CashProfile profile = new CashProfile();
			profile.LoadSettings(localDB, null, cashProfileID, false, loadHall);
			return profile;
		}
	}
}
