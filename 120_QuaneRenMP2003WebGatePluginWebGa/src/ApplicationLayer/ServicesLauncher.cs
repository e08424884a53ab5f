/*
 * Keeps one launcher for the web part that builds and tears down its shared services: a user
 * session storage, a database context pool, a restaurant online service client and a cash profile
 * helper. StartServices reads the plugin settings, loading them on first need, and the database
 * connection values from file settings, then builds each service in turn. StopServices stops and
 * disposes the session storage and the pool and clears their references. Callers reach the
 * services through the read-only properties. Start, stop, loading and saving settings all take the
 * same lock object.
 */
using System;
using System.Text;
using System.Data.Common;
using System.Data.SqlClient;

using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.Settings;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.ApplicationLayer;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.OperationSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.SettingsSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SessionSupport;
using QuaneRen.MP2003.CashDesk.CashDeskSys.OnlineServices;
using QuaneRen.Globals;

using MPBaseMediator = QuaneRen.MP2003.DataProviders.MPBaseMediator;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGateGlobals;



namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ApplicationLayer
{
	/// <summary>
	/// Объект запуска/остановки сервисов веб-части.
	/// </summary>
	internal class ServicesLauncher
	{
		/// <summary>
		/// Объект для синхронизации доступа к полям.
		/// </summary>
		private object locker = new object();


		/// <summary>
		/// Создает экземпляр класса.
		/// </summary>
		private ServicesLauncher()
		{
			// The factory and the settings loader are created once per launcher and live through
			// any number of stop and start cycles.
			servicesFactory = new ServicesFactoryImplementation();
			settingsLoader = new SettingsLoader();
		}


		/// <summary>
		/// Экземпляр класса.
		/// </summary>
		public static ServicesLauncher Instance
		{
			get
			{
				// Created on first access and the same object is returned from then on.
				if (instance == null)
				{ instance = new ServicesLauncher(); }

				return instance;
			}
		}
		private static ServicesLauncher instance;


		/// <summary>
		/// Задает контейнер сервиса.
		/// </summary>
		public void SetServiceContainer(IServiceContainer serviceContainer)
		{ this.serviceContainer = serviceContainer; }


		/// <summary>
		/// Запрещает предоставление новых лицензий.
		/// </summary>
		public void DenyLicences()
		{ userSessionStorage.DenyLicences(); }


		/// <summary>
		/// Разрешает предоставление новых лицензий.
		/// </summary>
		public void AllowLicenses()
		{ userSessionStorage.AllowLicenses(); }


		/// <summary>
		/// Запускает сервисы.
		/// </summary>
		public void StartServices()
		{
			lock (locker)
			{
				#region Подготовка

				// A second start without a stop in between throws, so the services cannot be built
				// twice over live ones.
				if (isLaunched)
				{ throw new InvalidOperationException(CultureStrings.ServicesAreRunning); }

				// Settings are loaded only when none are cached yet. Otherwise the values from an
				// earlier load or save are reused, so call LoadSettings first to pick up changes.
				if (settings == null)
				{ LoadSettings(); }

				#endregion

				#region Менеджер сессий

				userSessionStorage =
					new UserSessionStorageImplementation(
						settings.SessionsCount,
						settings.AllowSessionClosing,
						settings.OutOfUseLimitBeforeSessionClosing
					);

				// Each disabled option is passed to the storage as -1. For example, with
				// UseUserSessionStorageMonitor false, TimerPeriod becomes -1 and the timer is also
				// not started below.
				userSessionStorage.TimerPeriod =
					settings.UseUserSessionStorageMonitor ?
						settings.UserSessionStorageMonitorTimerPeriod : -1;

				userSessionStorage.SessionGlobalLifePeriod =
					settings.UseUserSessionGlobalLifePeriod ?
						settings.UserSessionGlobalLifePeriod : -1;

				userSessionStorage.SessionUsageLifePeriod =
					settings.UseUserOutOfUseLifePeriod ?
						settings.UserOutOfUseLifePeriod : -1;

				if (settings.UseUserSessionStorageMonitor)
				{ userSessionStorage.StartTimer(); }

				#endregion

				#region Пул соединений с БД

				// The connection parameters come from file settings, not from the plugin settings
				// object.
				string dbName = FileSettings.GetString(DBConst.dbName);
				string serverName = FileSettings.GetString(DBConst.srvLocation);
				string dbTypeText = FileSettings.GetString(DBConst.dbType);
				DBType dbType = MP2003.CommonUnits.DataAccess.ConnectionParametersHelper.GetDbTypeFromString(dbTypeText);
				string userName = FileSettings.GetString(DBConst.login);
				string password = FileSettings.GetString(DBConst.psw);

				contextManagerPool =
					new ContextManagerPool(dbName, serverName, dbType, userName, password);

				// The pool size is always applied. The monitor timer and the out-of-use limit are
				// set only when monitoring is enabled, and both values are read as milliseconds.
				contextManagerPool.PoolSize = settings.DbPoolMaxSize;

				if (settings.UseDbPoolMonitorPeriod)
				{
					contextManagerPool.TimerPeriod = TimeSpan.FromMilliseconds(settings.DbPoolMonitorPeriod);
					contextManagerPool.ItemOutOfUseLimit = TimeSpan.FromMilliseconds(settings.DbAccessorOutUseTimeLimit);
					contextManagerPool.StartTimer();
				}

				#endregion

				#region Сервис ресторана

				// Address and port are joined with a colon, so address "host" with port 8080 gives
				// "host:8080".
				restaurantOnlineService =
					new RestaurantOnlineService(
						string.Format(
							"{0}:{1}",
							settings.RestaurantServiceAddress,
							settings.RestaurantServicePort
						),
						settings.RestaurantRequestTimeout
					);

				#endregion

				// Built after the pool because it takes the pool as its argument.
				cashProfileHelper = new CashProfileHelper(contextManagerPool);

				#region Завершение работы метода

				// Set only after every service has been created, so an exception earlier in the
				// method leaves the launcher reported as not running.
				isLaunched = true;

				#endregion
			}
		}


		/// <summary>
		/// Код страницы для веб-шлюза.
		/// </summary>
		public Encoding WebGateEncoding
		{ get { return webGateEncoding; } set { webGateEncoding = value; } }
		/// <summary>
		/// No default is assigned; the value is null until it is set.
		/// </summary>
		private Encoding webGateEncoding;


		/// <summary>
		/// Останавливает сервисы.
		/// </summary>
		public void StopServices()
		{
			lock (locker)
			{
				// Stopping when nothing is running throws instead of touching null references.
				if (!isLaunched)
				{ throw new InvalidOperationException(CultureStrings.ServicesAreNotRunning); }

				// Each timer is stopped before its object is disposed. The restaurant service is
				// only dropped, not disposed.
				userSessionStorage.StopTimer();
				userSessionStorage.Dispose();
				userSessionStorage = null;
				contextManagerPool.StopTimer();
				contextManagerPool.Dispose();
				contextManagerPool = null;
				restaurantOnlineService = null;

				isLaunched = false;
			}
		}


		/// <summary>
		/// Запущен ли плагин.
		/// </summary>
		public bool Launched { get { return isLaunched; } }


		/// <summary>
		/// Настройки плагина.
		/// </summary>
		public MPCashDeskPluginSettings Settings
		{
			get
			{
				// Loads on first read in the same way as StartServices, so reading Settings before
				// a start also fills the cache.
				if (settings == null)
				{ LoadSettings(); }
				return settings;
			}
		}


		/// <summary>
		/// Фабрика сервисов.
		/// </summary>
		public ServicesFactory ServicesFactory
		{ get { return servicesFactory; } }


		/// <summary>
		/// Менеджер сессий.
		/// </summary>
		public UserSessionStorageImplementation UserSessionStorage
		{ get { return userSessionStorage; } }


		/// <summary>
		/// Менеджер контекста.
		/// </summary>
		public ContextManagerPool ContextManagerPool
		{ get { return contextManagerPool; } }


		/// <summary>
		/// Онлайн-сервис обслуживания ресторана.
		/// </summary>
		public RestaurantOnlineService RestaurantOnlineService
		{ get { return restaurantOnlineService; } }


		/// <summary>
		/// Хелпер для обработки профилей информационных ресурсов.
		/// </summary>
		public CashProfileHelper CashProfileHelper
		{ get { return cashProfileHelper; } }
		private CashProfileHelper cashProfileHelper;


		/// <summary>
		/// Загружает настройки.
		/// </summary>
		public void LoadSettings()
		{
			// Replaces the cached settings. Services that are already running keep the values they
			// were built with until the next stop and start.
			lock (locker)
			{ settings = settingsLoader.LoadSettings(); }
		}


		/// <summary>
		/// Сохраняет настройки.
		/// </summary>
		public void SaveSettings(BasicSettings settings)
		{
			if (settings == null)
			{ throw new ArgumentNullException("settings"); }


			lock (locker)
			{
				// An object of any other BasicSettings type makes this cast throw
				// InvalidCastException, and nothing is saved.
				MPCashDeskPluginSettings cashDeskSettings =
					(MPCashDeskPluginSettings)settings;

				settingsLoader.SaveSettings(cashDeskSettings);

				// A clone is cached rather than the caller's object itself.
				this.settings = (MPCashDeskPluginSettings)cashDeskSettings.Clone();
			}
		}


		#region Инфраструктура

		/// <summary>
		/// Запущен ли плагин.
		/// </summary>
		private volatile bool isLaunched;

		/// <summary>
		/// Контейнер сервиса.
		/// </summary>
		private IServiceContainer serviceContainer;

		/// <summary>
		/// Настройки плагина.
		/// </summary>
		private MPCashDeskPluginSettings settings;

		/// <summary>
		/// Фабрика сервисов.
		/// </summary>
		private ServicesFactory servicesFactory;

		/// <summary>
		/// Менеджер сессий.
		/// </summary>
		private UserSessionStorageImplementation userSessionStorage;

		/// <summary>
		/// Менеджер контекста.
		/// </summary>
		private ContextManagerPool contextManagerPool;

		/// <summary>
		/// Загрузчик настроек.
		/// </summary>
		private SettingsLoader settingsLoader;

		/// <summary>
		/// Онлайн-сервис обслуживания ресторана.
		/// </summary>
		private RestaurantOnlineService restaurantOnlineService;

		#endregion
	}
}
