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
		private int dbAccessorOutUseTimeLimit = 60000;

		/// <summary>Наибольший период простоя сессии (сутки).</summary>
		public static readonly int UserOutOfUseLifePeriodMaxValue = 24 * 3600000;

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

		/// <summary>Предельное время аренды подключения пулом.</summary>
		public int DbAccessorOutUseTimeLimit {
			get { return dbAccessorOutUseTimeLimit; }
			set { dbAccessorOutUseTimeLimit = value; }
		}

		/// <summary>Копирует общие настройки в настройки плагина.</summary>
		protected void Clone(BasicSettings target) {
			target.useUserSessionStorageMonitor = useUserSessionStorageMonitor;
			target.userSessionStorageMonitorTimerPeriod = userSessionStorageMonitorTimerPeriod;
			target.useUserSessionGlobalLifePeriod = useUserSessionGlobalLifePeriod;
			target.userSessionGlobalLifePeriod = userSessionGlobalLifePeriod;
			target.useUserOutOfUseLifePeriod = useUserOutOfUseLifePeriod;
			target.userOutOfUseLifePeriod = userOutOfUseLifePeriod;
			target.dbPoolMaxSize = dbPoolMaxSize;
			target.useDbPoolMonitorPeriod = useDbPoolMonitorPeriod;
			target.dbPoolMonitorPeriod = dbPoolMonitorPeriod;
			target.dbAccessorOutUseTimeLimit = dbAccessorOutUseTimeLimit;
		}

		/// <summary>Копия настроек (окно настроек правит копию).</summary>
		public virtual object Clone() {
			return MemberwiseClone();
		}
	}
}
