using System;

namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.SettingsSupport {
	/// <summary>Общие настройки плагинов: монитор сессий и пул подключений (периоды в мс).</summary>
	[Serializable]
	public class BasicSettings {
		private bool useUserSessionStorageMonitor = true;
		private int userSessionStorageMonitorTimerPeriod = 60000;
		private bool useUserSessionGlobalLifePeriod;
		private int userSessionGlobalLifePeriod = 8 * 3600000;
		private bool useUserOutOfUseLifePeriod = true;
		private int userOutOfUseLifePeriod = 1800000;
		private int dbPoolMaxSize = 10;
		private bool useDbPoolMonitorPeriod = true;
		private int dbPoolMonitorPeriod = 60000;

		public bool UseUserSessionStorageMonitor {
			get { return useUserSessionStorageMonitor; }
			set { useUserSessionStorageMonitor = value; }
		}

		public int UserSessionStorageMonitorTimerPeriod {
			get { return userSessionStorageMonitorTimerPeriod; }
			set { userSessionStorageMonitorTimerPeriod = value; }
		}

		public bool UseUserSessionGlobalLifePeriod {
			get { return useUserSessionGlobalLifePeriod; }
			set { useUserSessionGlobalLifePeriod = value; }
		}

		public int UserSessionGlobalLifePeriod {
			get { return userSessionGlobalLifePeriod; }
			set { userSessionGlobalLifePeriod = value; }
		}

		public bool UseUserOutOfUseLifePeriod {
			get { return useUserOutOfUseLifePeriod; }
			set { useUserOutOfUseLifePeriod = value; }
		}

		public int UserOutOfUseLifePeriod {
			get { return userOutOfUseLifePeriod; }
			set { userOutOfUseLifePeriod = value; }
		}

		public int DbPoolMaxSize {
			get { return dbPoolMaxSize; }
			set { dbPoolMaxSize = value; }
		}

		public bool UseDbPoolMonitorPeriod {
			get { return useDbPoolMonitorPeriod; }
			set { useDbPoolMonitorPeriod = value; }
		}

		public int DbPoolMonitorPeriod {
			get { return dbPoolMonitorPeriod; }
			set { dbPoolMonitorPeriod = value; }
		}

		/// <summary>Копия настроек (окно настроек правит копию).</summary>
		public virtual object Clone() {
			return MemberwiseClone();
		}
	}
}
