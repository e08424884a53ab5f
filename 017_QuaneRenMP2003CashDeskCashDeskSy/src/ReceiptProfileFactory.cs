using System;
using System.Collections.Generic;
using System.Data;
using SyncConst = QuaneRen.MP2003.Globals.SyncConst;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.DataProviders;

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

		private static CashProfile LoadProfile(IMPDataBase localDB, int cashProfileID, bool loadHall)
		{
			CashProfile profile = new CashProfile();
			profile.LoadSettings(localDB, null, cashProfileID, false, loadHall);
			return profile;
		}

		/// <summary>
		/// Профили кассы базы (CASHPROFILE без удалённых), по параметрам подключения из настроек.
		/// </summary>
		public static List<CashProfileInfo> LoadCashProfiles()
		{
			List<CashProfileInfo> list = new List<CashProfileInfo>();
			MPBaseMediator db = new MPBaseMediator();
			try
			{
				db.Open(null, false, false);
				foreach (DataRow row in db.GetDir(SyncConst.CashProfile.TableName).Rows)
				{
					if (Convert.ToInt32(row[SyncConst.DelFlagField]) == 0)
					{
						list.Add(new CashProfileInfo(Convert.ToInt32(row[SyncConst.CashProfile.CashProfileId]),
							Convert.ToString(row[SyncConst.CashProfile.CashProfileName])));
					}
				}
			}
			finally
			{
				db.Close();
			}
			return list;
		}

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
	}
}
