using System;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.ProcessingCenter.Settings
{
	/// <summary>
	/// Настройки процессингового сервера, передаваемые в ProcessingServer.Start.
	/// </summary>
	public class SettingsContainer
	{
		private CommonSettings commonSettings = new CommonSettings();
		private SynchronizationSettings synchronizationSettings = new SynchronizationSettings();
		private DbSettings dbSettings = new DbSettings();
		private DeliverySettings deliverySettings = new DeliverySettings();

		public CommonSettings CommonSettings
		{
			get { return commonSettings; }
		}

		public SynchronizationSettings SynchronizationSettings
		{
			get { return synchronizationSettings; }
		}

		public DbSettings DbSettings
		{
			get { return dbSettings; }
		}

		public DeliverySettings DeliverySettings
		{
			get { return deliverySettings; }
		}
	}

	/// <summary>
	/// Общие настройки: режим (корневой процессинг или филиал) и система.
	/// </summary>
	public class CommonSettings
	{
		public bool RootFlag;
		public int SystemId;
		public string SystemName;
	}

	/// <summary>
	/// Настройки служб процессинга и синхронизации счетов.
	/// </summary>
	public class SynchronizationSettings
	{
		/// <summary>TCP-порт, на котором процессинг публикует свои службы.</summary>
		public int Port;
		public int ThreadPoolSize;
		public int AccountSynchronizationPacketRecordsLimit;
		public int AccountSynchronizationThreadPoolSize;
		/// <summary>Период синхронизации счетов, мс.</summary>
		public int AccountSynchronizationFrequency;
		public int RootSyncThreadsCount;
		public int AccountRootSyncMaxPacketsCount;
		public TimeSpan AccountSynchronizationDocumentCleanerLaunchTime;
		public int AccountSynchronizationDocumentLifeLimitDays;
		public int RequestProcessingDirPacketLimit;
		public int RequestProcessingPacketRecordsLimit;
		/// <summary>Период обработки запросов программы лояльности, мс.</summary>
		public int RequestProcessingFrequency;
	}

	/// <summary>
	/// Настройки баз данных процессинга: архивная база корневого процессинга.
	/// </summary>
	public class DbSettings
	{
		private DbParam archiveDbParam = new DbParam();

		public DbParam ArchiveDbParam
		{
			get { return archiveDbParam; }
		}
	}

	/// <summary>
	/// Параметры подключения к базе данных.
	/// </summary>
	public class DbParam
	{
		public DBType DBType;
		public string ServerLocation;
		public string DBName;
		public string Login;
		public string Password;
	}

	/// <summary>
	/// Настройки филиала для обмена счетами с корневым процессингом.
	/// </summary>
	public class DeliverySettings
	{
		/// <summary>Адрес корневого процессинга "host:port".</summary>
		public string AccountServerAddress;
		public int AccountServerPacketsLimit;
		/// <summary>Период синхронизации с корнем, мс.</summary>
		public int AccountServerSynchronizationPeriod;
		/// <summary>Таймаут ответа корня, мс.</summary>
		public int AccoutServerTimeout;
	}
}
