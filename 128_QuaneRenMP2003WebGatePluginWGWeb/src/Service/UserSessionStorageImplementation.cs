using System;
using System.Collections.Generic;

using QuaneRen.Globals;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Authentication;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Settings;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Service
{
    /// <summary>
    /// Supports custom license count and implements User session factory method
    /// </summary>
    class UserSessionStorageImplementation : UserSessionStorage
    {
        private int sessionsLimit;
        private bool isLicensesDeny;
        private bool canCloseSession;
        private int sessionOutOfUseLimit;

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="sessionsLimit">custom license count</param>
        /// <param name="canCloseSession">true when session can close by new login request</param>
        /// <param name="sessionOutOfUseLimit">inactive period before session can close</param>
        /// <param name="sessionUsageLifePeriod">A period auto closing session after inactive</param>
        public UserSessionStorageImplementation(int sessionsLimit, bool canCloseSession, int sessionOutOfUseLimit, int sessionUsageLifePeriod)
        {
            this.sessionsLimit = sessionsLimit;
            this.canCloseSession = canCloseSession;
            this.sessionOutOfUseLimit = sessionOutOfUseLimit;
            this.SessionUsageLifePeriod = sessionUsageLifePeriod;
            this.isLicensesDeny = false;
        }

        /// <summary>
        /// Gets cashdesk plugin license count
        /// </summary>
        public int SessionsLimit
        {
            get { return this.sessionsLimit; }
        }

        /// <summary>
        /// Denying license
        /// </summary>
        public void DenyLicences()
        {
            this.isLicensesDeny = true;
        }

        /// <summary>
        /// Allow license
        /// </summary>
        public void AllowLicenses()
        {
            this.isLicensesDeny = false;
        }

        /// <summary>
        /// Checks cashierid and slot has a session
        /// </summary>
        /// <param name="cashierID">The cashier ID</param>
        /// <param name="slotID">The slot ID</param>
        /// <returns>True when it has session otherwise is false</returns>
        public bool CheckSession(Int32 cashierID, Int32 slotID)
        {
            // Locker is re-entrant, so RegisterSession can call this while already holding it.
            lock (Locker)
            {
                foreach (KeyValuePair<Guid, UserSession> kvp in Sessions)
                {
                    if (kvp.Value.UserIdentifier == cashierID &&
                        ((UserSessionImplementation)kvp.Value).SlotID == slotID)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// The duplicate check, Register and Initialize all run under one lock. If Initialize
        /// throws, the session is unregistered from the base storage.
        /// </summary>
        public UserSessionImplementation RegisterSession(Int32 cashierID, Int32 slotID, Int32 sareaID, string cashierName)
        {
            lock (Locker)
            {
                if (this.CheckSession (cashierID, slotID))
                {
                    throw new WCDPluginException (
                        string.Format (CultureStrings.SessionAlreadyOpenned, cashierID, slotID),
                        ResultCode.CashierOpened);
                }
                UserSessionImplementation result = (UserSessionImplementation)base.Register (cashierID);
                try
                {
                    result.Initialize (slotID, sareaID, cashierName);
                }
                catch
                {
                    this.Unregister (result);
                    throw;
                }
                return result;
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public override void Dispose()
        {
            base.Dispose ();

            // The sessions are disposed after the base Dispose, so Sessions must still hold them
            // at that point.
            foreach (KeyValuePair<Guid, UserSession> kvp in Sessions)
            {
                kvp.Value.Dispose ();
            }
        }

        /// <summary>
        /// New session creation with license count check
        /// </summary>
        /// <param name="userIdentifier">user identifier</param>
        /// <returns>new slot fot user with identifier userIdentifier</returns>
        protected override UserSession CreateNewSession(int userIdentifier)
        {
            if (this.isLicensesDeny)
            {
                throw new WCDPluginException (
                    string.Format (CultureStrings.LicensesDeny, CultureStrings.PluginName),
                    ResultCode.LicenseTotalLimit);
            }

            string licErrorMessage = string.Format (
                CultureStrings.LicensesNotEnough,
                CultureStrings.PluginName);

            // A limit of 0 blocks every login, even when session closing is allowed.
            if (this.SessionsLimit == 0)
            {
                throw new WCDPluginException (licErrorMessage, ResultCode.LicenseTotalLimit);
            }

            if (this.SessionsCount >= this.SessionsLimit)
            {
                if (!this.canCloseSession)
                {
                    throw new WCDPluginException (licErrorMessage, ResultCode.LicenseTotalLimit);
                }

                UserSession session;
                // Sessions idle longer than sessionOutOfUseLimit are evicted one at a time until a
                // slot frees up. For example, with a limit of 5 and 5 open sessions, a single
                // eviction is enough.
                while (true)
                {
                    if (!this.TryGetOutOfUseSession (this.sessionOutOfUseLimit, out session))
                    {
                        break;
                    }
                    this.Unregister (session);

                    if (this.SessionsCount < this.SessionsLimit)
                    {
                        return new UserSessionImplementation (userIdentifier);
                    }
                }
                // If no idle session is left and the count is still at the limit, the login is
                // rejected.
                throw new WCDPluginException (licErrorMessage, ResultCode.LicenseTotalLimit);
            }

            return new UserSessionImplementation (userIdentifier);
        }
    }
}
