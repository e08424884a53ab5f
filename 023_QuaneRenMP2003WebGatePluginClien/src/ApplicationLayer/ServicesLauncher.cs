/*
 * Keeps the plugin's shared runtime state in one lazily created instance: settings, a database
 * connection pool, a profile controller, a services factory and a user session storage. Settings
 * are read from and written to the database through a serialization controller, and are loaded on
 * demand when first read or when services start. StartServices builds the pool, loads the profile
 * and creates the session storage from the settings, handing the storage to the factory;
 * StopServices disposes the storage and detaches it from the factory. Start and stop must
 * alternate, because each throws if the launched flag already has the value it would set. Start,
 * stop, load and save all take the same lock.
 */
using System;
using System.Text;
using System.Collections;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.SettingsSupport;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Authentication;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ApplicationLayer
{
    /// <summary>
    /// Запускает сервисы необходимые для работы WEB-сервисов <see cref="ClientForm"/>
    /// </summary>
    /// <remarks>
    /// Сингл-тон.
    /// </remarks>
    internal sealed class ServicesLauncher
    {
        #region Private memebers

        private static ServicesLauncher instance;

        private object locker = new object();

        /// <summary>
        /// Volatile so that Launched, which reads it without the lock, sees the value last written
        /// inside StartServices or StopServices.
        /// </summary>
        private volatile bool isLaunched;

        private ClientFormsPluginSettings settings;
        private ContextManagerPool dbContextManagerPool;
        private ProfileController profileController;
        private ServicesFactoryImplementation servicesFactory;
        private UserSessionStorage userSessionStorage;
        private Encoding webGateEncoding;

        #endregion

        private ServicesLauncher()
        {
            // The factory exists from construction, so ServicesFactory is never null, but it holds
            // a session storage only between a start and a stop.
            servicesFactory = new ServicesFactoryImplementation();
        }

        #region Public properties

        /// <summary>
        /// Экземпляр сингл-тона
        /// </summary>
        public static ServicesLauncher Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ServicesLauncher();
                }

                return instance;
            }
        }

        /// <summary>
        /// Когируем настройки кодирования демона поддержки WEB-сервиса
        /// </summary>
        public Encoding WebGateEncoding
        {
            get { return webGateEncoding; }
            set { webGateEncoding = value; }
        }

        /// <summary>
        /// Флаг определяющий состояние процесса
        /// </summary>
        public bool Launched
        {
            get { return isLaunched; }
        }

        /// <summary>
        /// Настройки
        /// </summary>
        public SettingsSupport.ClientFormsPluginSettings Settings
        {
            get
            {
                // Reading Settings before anything has been loaded triggers a database load, and
                // any MPException from LoadSettings surfaces here.
                if (settings == null)
                {
                    LoadSettings();
                }


                return settings;
            }
            set
            { 
                settings = value; 
            }
        }

        /// <summary>
        /// Контекст соединения к БД, используемый данным WEB-сервисом
        /// </summary>
        public ContextManagerPool DbContextManagerPool
        {
            // Stays null until StartServices runs, and StopServices does not clear it.
            get { return dbContextManagerPool; }
        }

        public int SystemId
        {
            // Read from the log parameters on each access, not from the plugin settings.
            get { return MPLogInfoHolder.LogParam.SystemID; }
        }

        public ProfileController ProfileController
        {
            get
            {
                return profileController;
            }
        }

        public Plugin.WebPartCore.ApplicationLayer.ServicesFactory ServicesFactory
        {
            get
            {
                return servicesFactory;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Запускает необходимые для выполнения WEB-сервисов процессы
        /// </summary>
        public void StartServices()
        {

            lock (locker)
            {

                if (isLaunched)
                {
                    throw new InvalidOperationException(CultureStrings.ServicesAreRunning);
                }

                // загрузить настройки при необходимости
                if (settings == null)
                {
                    // LoadSettings takes the same locker, and Monitor locks are reentrant, so
                    // acquiring it again on this thread does not block.
                    LoadSettings();
                }

                dbContextManagerPool = new ContextManagerPool(settings.DataBaseName, settings.ServerName, settings.DbType, 
                    settings.Login, settings.Password);

                profileController = new ProfileController();
                // The profile is loaded through the pool built just above, so the pool must be
                // created first.
                profileController.Load(dbContextManagerPool, settings.ProfileId);

                userSessionStorage = new Plugin.WebPartCore.Authentication.UserSessionStorage();

                // The factory gets the storage before its timer and lifetimes are configured.
                servicesFactory.UserSessionStorage = userSessionStorage;

                // Each period takes the setting's value when its Use flag is set, and -1
                // otherwise. For example, if UseUserOutOfUseLifePeriod is false,
                // SessionUsageLifePeriod becomes -1 whatever UserOutOfUseLifePeriod holds.
                userSessionStorage.TimerPeriod = settings.UseUserSessionStorageMonitor ? 
                    settings.UserSessionStorageMonitorTimerPeriod : -1;

                userSessionStorage.SessionGlobalLifePeriod = settings.UseUserSessionGlobalLifePeriod ? 
                    settings.UserSessionGlobalLifePeriod : -1;

                userSessionStorage.SessionUsageLifePeriod = settings.UseUserOutOfUseLifePeriod ? 
                    settings.UserOutOfUseLifePeriod : -1;

                if (settings.UseUserSessionStorageMonitor)
                {
                    userSessionStorage.StartTimer();

                }

                // Pool size is applied whether or not the pool monitor is enabled.
                dbContextManagerPool.PoolSize = settings.DbPoolMaxSize;

                if (settings.UseDbPoolMonitorPeriod)
                {
                    // Both settings are taken as milliseconds, so a DbPoolMonitorPeriod of 60000
                    // gives a one-minute timer period.
                    dbContextManagerPool.TimerPeriod = TimeSpan.FromMilliseconds(settings.DbPoolMonitorPeriod);
                    dbContextManagerPool.ItemOutOfUseLimit = TimeSpan.FromMilliseconds(settings.DbAccessorOutUseTimeLimit);
                    dbContextManagerPool.StartTimer();
                }

                // Set only after every step has succeeded. An exception earlier leaves the flag
                // false, so StartServices can be called again.
                isLaunched = true;
            }
        }

        /// <summary>
        /// Останавливает процессы, необходимые для выполнения WEB-сервисов
        /// </summary>
        public void StopServices()
        {
            lock (locker)
            {
                // проверка состояния процессов
                if (!isLaunched)
                {
                    throw new InvalidOperationException(CultureStrings.ServicesAreNotRunning);
                }

                // The timer is stopped before the storage is disposed. The pool and profile
                // controller are left as they are.
                userSessionStorage.StopTimer();
                userSessionStorage.Dispose();

                userSessionStorage = null;

                // Clearing the factory's reference keeps it from handing out the disposed storage.
                servicesFactory.UserSessionStorage = null;

                isLaunched = false;
            }

        }

        #region Работа с настройками хоста

        /// <summary>
        /// Загружает настройки
        /// </summary>
        public void LoadSettings()
        {
            lock (locker)
            {
                try
                {

                    // A new database mediator is opened for each load, and the controller reads
                    // ClientFormsPluginSettings through it together with a SettingsConsumer.
                    IMPDataBase database = new MPBaseMediator();

                    database.Open((Hashtable)null, false, false);

                    DbSerializationSettingsController<ClientFormsPluginSettings> controller =
                            new DbSerializationSettingsController<ClientFormsPluginSettings>(
                                new SettingsConsumer(), database);

                    settings = controller.LoadSettings();
                }
                catch (Exception ex)
                {
                    // A failure is logged with LoadSettingsError wrapping the cause, then rethrown
                    // as MPException with the original as inner exception. The settings field
                    // keeps its previous value.
                    Exception eException = new Exception(CultureStrings.LoadSettingsError, ex);
                    Log.Write(eException, Log.MessageType.Error, this);
                    throw new MPException(CultureStrings.UnableToLoadSettings, ex);
                }
            }
        }

        /// <summary>
        /// Сохраняет настройки
        /// </summary>
        /// <param name="eSettings"></param>
        public void SaveSettings(Plugin.WebPartCore.SettingsSupport.BasicSettings eSettings)
        {
            lock (locker)
            {
                try
                {

                    // An argument of another settings type fails this cast, and the failure is
                    // logged and rethrown like any save error.
                    ClientFormsPluginSettings csrSettings = (ClientFormsPluginSettings)eSettings;
                    IMPDataBase database = new MPBaseMediator();

                    database.Open((Hashtable)null, false, false);

                    DbSerializationSettingsController<ClientFormsPluginSettings> controller =
                                new DbSerializationSettingsController<ClientFormsPluginSettings>(
                                new SettingsConsumer(), database);

                    controller.SaveSettings(csrSettings);

                    // The held settings become a clone made only after the save succeeded, not the
                    // caller's object itself.
                    settings = (ClientFormsPluginSettings)csrSettings.Clone();
        
                }
                catch (Exception ex)
                {
                    // Same pattern as loading: log with SaveSettingsError, then throw MPException
                    // carrying the original exception. The previously held settings stay in place.
                    Exception eException = new Exception(CultureStrings.SaveSettingsError, ex);
                    Log.Write(eException, Log.MessageType.Error, this);
                    throw new MPException(CultureStrings.UnableToSaveSettings, ex);
                }
            }
        }

        #endregion 

        #endregion


    }
}
