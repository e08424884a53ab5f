using System;
using System.Data;
using System.Collections.Generic;

using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Authentication;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Settings;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Service
{
    /// <summary>
    /// Manages sessions of cashiers
    /// </summary>
    /// <remarks>
    /// Realizes Singleton pattern
    /// </remarks>
    internal class SessionManager : Globals.LicManager.ILicConsumer, IDisposable
    {
        #region Class private members declaration
        private static object instanceLock = new object ();
        private static SessionManager instance;

        private SettingsManager settingsManager;
        private UserSessionStorageImplementation sessionStorage;
        /// <summary>
        /// volatile makes a session written by one request thread visible to others without a lock.
        /// </summary>
        private volatile UserSessionImplementation lastOpenSession;
        private IWorkdayManager workdayManager;
        private int systemID;

        private bool isRunning;
        private object startLocker = new object ();
        #endregion

        #region Class declaration
        /// <summary>
        /// Deny ctor
        /// </summary>
        private SessionManager()
        {
        }

        /// <summary>
        /// Indicates if sesseion manager is running
        /// </summary>
        public bool IsRunning
        {
            get { return this.isRunning; }
        }

        /// <summary>
        /// Starts manager
        /// </summary>
        /// <exception>
        /// Thrown when manager is already running, i.e. Start is called again and Stop isn't called between
        /// </exception>
        public void Start(string pluginID, IWorkdayManager workdayManager)
        {
            lock (this.startLocker)
            {
                // Start and Stop must alternate. Calling Start twice without Stop in between
                // throws.
                if (this.isRunning)
                {
                    throw new InvalidOperationException (CultureStrings.SessionManagerIsRunning);
                }
                this.workdayManager = workdayManager;

                //start session manager
                this.settingsManager = SettingsManager.GetInstance (pluginID);
                // The system ID is read once at start. Changes in the database take effect only
                // after a restart.
                this.systemID = this.GetSystemID ();
                this.sessionStorage = new UserSessionStorageImplementation (
                    this.settingsManager.LicenceCount,
                    this.settingsManager.AllowCloseSession,
                    this.settingsManager.PeriodBeforeSessionClosing,
                    this.settingsManager.SessionUsageLifePeriod);
                // The expiry timer starts only after the storage is fully built.
                this.sessionStorage.StartTimer ();
                this.isRunning = true;
            }
        }

        /// <summary>
        /// Stops manager
        /// </summary>
        public void Stop()
        {
            lock (this.startLocker)
            {
                if (!this.isRunning)
                {
                    // Stopping a manager that is not running is a no-op.
                    return;
                }
                this.sessionStorage.StopTimer ();
                this.sessionStorage.Dispose ();
                this.sessionStorage = null;
                this.isRunning = false;
            }
        }

        /// <summary>
        /// Stops manager and destroys instance of it
        /// </summary>
        public void Dispose()
        {
            this.Stop ();
            // Clearing the singleton makes the next GetInstance return a fresh manager, which must
            // be started again.
            SessionManager.instance = null;
        }

        /// <summary>
        /// Creates new instance of this class or return existing
        /// </summary>
        /// <returns>Instance of SessionManager</returns>
        public static SessionManager GetInstance()
        {
            lock (SessionManager.instanceLock)
            {
                if (SessionManager.instance == null)
                {
                    SessionManager.instance = new SessionManager ();
                }
                return SessionManager.instance;
            }
        }

        /// <summary>
        /// Gets a user session by session ID
        /// </summary>
        /// <param name="sessionID">Session ID</param>
        /// <returns>Cashier's user session or null if does not exist</returns>
        public UserSessionImplementation GetUserSession(Guid sessionID)
        {
            // The storage getter throws when the manager is not running. An unknown ID returns
            // null instead.
            UserSession session;
            this.SessionStorage.TryGetSession (sessionID, out session);
            return session as UserSessionImplementation;
        }

        /// <summary>
        /// Registers and initializes a session for the cashier and slot. It throws if the pair
        /// already has one or if the license limit is reached.
        /// </summary>
        public UserSessionImplementation RegisterSession(int cashierID, int slotID, int sareaID, string cashierName)
        {
            return this.SessionStorage.RegisterSession (cashierID, slotID, sareaID, cashierName);
        }

        /// <summary>
        /// Gets or sets last opened session
        /// </summary>
        public UserSessionImplementation LastOpenSession
        {
            get { return this.lastOpenSession; }
            set { this.lastOpenSession = value; }
        }

        /// <summary>
        /// Gets a workday manager
        /// </summary>
        /// <exception>
        /// Thrown when SesssionManager doesn't note is being.
        /// For example, when Start() is calling or Start() wasn't called for first time, or Stop() is completed
        /// </exception>
        public IWorkdayManager WorkdayManager
        {
            get
            {
                if (!this.isRunning)
                {
                    throw new InvalidOperationException (CultureStrings.SessionManagerIsNotRunning);
                }
                return this.workdayManager;
            }
        }

        /// <summary>
        /// Gets a system ID
        /// </summary>
        /// <exception>
        /// Thrown when SesssionManager doesn't note is being.
        /// For example, when Start() is calling or Start() wasn't called for first time, or Stop() is completed
        /// </exception>
        public int SystemID
        {
            get
            {
                if (!this.isRunning)
                {
                    throw new InvalidOperationException (CultureStrings.SessionManagerIsNotRunning);
                }
                return this.systemID;
            }
        }

        /// <summary>
        /// Gets a cashdesk profile id
        /// </summary>
        /// <exception>
        /// Thrown when SesssionManager doesn't note is being.
        /// For example, when Start() is calling or Start() wasn't called for first time, or Stop() is completed
        /// </exception>
        public int? CashDeskProfileID
        {
            get 
            {
                if (!this.isRunning)
                {
                    throw new InvalidOperationException (CultureStrings.SessionManagerIsNotRunning);
                }
                // Null means no receipt profile is configured. Session initialization rejects that
                // case with WrongProfile.
                if (this.settingsManager.ReceiptProfileInfo != null)
                {
                    return this.settingsManager.ReceiptProfileInfo.ProfileID;
                }
                return null;
            }
        }

        /// <summary>
        /// Cashdesk plugin has own license
        /// </summary>
        public Dictionary<int, int> RequiredLic
        {
            get
            {
                // Reports the plugin's license need under key 10 as the configured session limit.
                // Throws when the manager is not running.
                return new Dictionary<int, int> { { 10, this.SessionStorage.SessionsLimit } };
            }
        }

        /// <summary>
        /// Denying license
        /// </summary>
        public void DenyAll()
        {
            // Deny and Allow only set a flag that is checked when a new session is created.
            // Existing sessions stay open.
            this.SessionStorage.DenyLicences ();
        }

        /// <summary>
        /// Allow license
        /// </summary>
        public void AllowAll()
        {
            this.SessionStorage.AllowLicenses ();
        }

        /// <summary>
        /// Gets a system ID
        /// </summary>
        /// <returns>A system ID</returns>
        private int GetSystemID()
        {
            if (this.settingsManager == null)
            {
                throw new InvalidOperationException ("SettingsManager instance is null");
            }

            DataProvider dataProvider = new DataProvider ();
            // The connection is not released if GetDir throws.
            dataProvider.Connect (this.settingsManager.DBConnectionParams);
            DataTable mdsTable = dataProvider.GetDir (SyncConst.MDSCfg.TableName);
            if (dataProvider.IsConnected)
            {
                dataProvider.Disconnect ();
            }

            // Rows.Contains and Find need a primary key on the MDS configuration table.
            if (mdsTable.Rows.Contains (SyncConst.MDSCfg.SystemIDKey))
            {
                DataRow row = mdsTable.Rows.Find (SyncConst.MDSCfg.SystemIDKey);
                if (!Convert.IsDBNull (row[SyncConst.MDSCfg.CfgValue]))
                {
                    return Convert.ToInt32 (row[SyncConst.MDSCfg.CfgValue]);
                }
            }
            // 0 is returned when the key is missing or its value is null.
            return 0;
        }

        /// <summary>
        /// Gets the sessions storage
        /// </summary>
        private UserSessionStorageImplementation SessionStorage
        {
            get
            {
                if (!this.isRunning)
                {
                    throw new InvalidOperationException (CultureStrings.SessionManagerIsNotRunning);
                }
                return this.sessionStorage;
            }
        }
        #endregion
    }
}
