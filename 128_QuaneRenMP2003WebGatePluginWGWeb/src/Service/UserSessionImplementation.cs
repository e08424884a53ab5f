/*
 * Holds one cashier's session: the cashier, slot and sales area, and the receipt used to record
 * sales. The constructor only stores the cashier ID. Initialize may run once: it takes the
 * profile, system ID and workday manager from the running SessionManager, opens or finds a workday
 * and session under the manager's guard, and builds the receipt. Until Initialize succeeds, every
 * getter except CashierID and IsInitialized throws. Disposal cancels the receipt and returns the
 * object to the uninitialized state.
 */
using System.Xml.Serialization;

using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Authentication;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Service
{
    /// <summary>
    /// Cashier's session
    /// </summary>
    internal class UserSessionImplementation : UserSession
    {
        #region Class private members declaration
        private int cashierID;
        private string cashierName = string.Empty;
        private int sareaID;
        private int slotID;
        private SimpleReceipt receipt;
        private bool isInitialized;
        #endregion

        #region Class declaration
        public UserSessionImplementation(int userIdentifier)
            : base (userIdentifier)
        {
            // The cashier ID is the same user identifier that the base session stores.
            this.cashierID = userIdentifier;
        }

        /// <summary>
        /// Indicates if this object is in initialized state
        /// </summary>
        public bool IsInitialized
        {
            get { return this.isInitialized; }
        }

        /// <summary>
        /// Initializes this object state, can be initialized only one time
        /// </summary>
        public void Initialize(int slotID, int sareaID, string cashierName)
        {
            // A second call throws, even with the same arguments.
            if (this.IsInitialized)
            {
                throw new MPException (CultureStrings.SessionAlreadyInitialized);
            }

            // These are stored before the checks below, so a failed call leaves them changed while
            // isInitialized stays false and the getters still throw.
            this.slotID = slotID;
            this.sareaID = sareaID;
            this.cashierName = cashierName;

            SessionManager sessionManager = SessionManager.GetInstance ();
            // The SessionManager properties throw InvalidOperationException when the manager is
            // not running.
            int? cashProfileId = sessionManager.CashDeskProfileID;
            // Without a receipt profile the session fails with WrongProfile before any workday is
            // opened or looked up.
            if (!cashProfileId.HasValue)
            {
                throw new WCDPluginException (CultureStrings.CashProfileNotSpecified, ResultCode.WrongProfile);
            }

            int systemId = sessionManager.SystemID;
            IWorkdayManager workManager = sessionManager.WorkdayManager;
            int workDayId;
            int sessionId;
            // Locking the manager's guard makes the reopen check and the open or lookup one step
            // for other callers locking the same guard, so two sessions do not both open a
            // workday.
            lock (workManager.Guard)
            {
                if (workManager.NeedReopenWorkdayOrSess (sareaID, systemId))
                {
                    // Opens a workday for this sales area and system in this cashier's name and
                    // returns its workday and session IDs.
                    workManager.OpenWorkDay (sareaID, systemId, this.cashierID, out workDayId, out sessionId);
                }
                else
                {
                    // Otherwise the last opened workday is reused; if none is found the session
                    // fails with WorkDayNotFound.
                    if (!workManager.FindLastOpenedWorkDay (
                        sareaID,
                        systemId,
                        out workDayId,
                        out sessionId))
                    {
                        throw new MPException (CultureStrings.WorkDayNotFound);
                    }
                }
            }
            this.receipt = new SimpleReceipt (
                sessionId,
                sareaID,
                systemId,
                this.cashierID,
                cashierName,
                workDayId,
                SystemType.stCashdesk,
                cashProfileId.Value);

            // Set last, so any exception above leaves the session uninitialized.
            this.isInitialized = true;
        }

        /// <summary>
        /// Gets Cashier identifier
        /// </summary>
        public int CashierID
        {
            get { return this.cashierID; }
        }

        /// <summary>
        /// Get the cashier name
        /// </summary>
        public string CashierName
        {
            get
            {
                if (!this.IsInitialized)
                {
                    throw new MPException (CultureStrings.SessionNotInitialized);
                }
                return this.cashierName;
            }
        }

        /// <summary>
        /// Get the sales area identifier
        /// </summary>
        public int SAreaID
        {
            get
            {
                if (!this.IsInitialized)
                {
                    throw new MPException (CultureStrings.SessionNotInitialized);
                }
                return this.sareaID;
            }
        }

        /// <summary>
        /// Get RO/RC slot ID
        /// </summary>
        public int SlotID
        {
            get
            {
                if (!this.IsInitialized)
                {
                    throw new MPException (CultureStrings.SessionNotInitialized);
                }
                return this.slotID;
            }
        }

        /// <summary>
        /// Gets receipt content
        /// </summary>
        /// <exception cref="QuaneRen.MP2003.Globals.MPException">Thrown when object isn't initialized</exception>
        public SimpleReceipt Receipt
        {
            get
            {
                if (!this.IsInitialized)
                {
                    throw new MPException (CultureStrings.SessionNotInitialized);
                }
                // The receipt is opened on first access and opened again whenever it has been
                // closed.
                if (!this.receipt.IsOpen)
                {
                    this.receipt.Open ();
                }
                return this.receipt;
            }
        }

        /// <summary>
        /// Cancels current receipt if it opened and reset Cashier object
        /// </summary>
        protected override void ProceedDisposing()
        {
            // An uninitialized session has no receipt to cancel.
            if (!this.IsInitialized)
            {
                return;
            }
            try
            {
                // Errors from cancelling are dropped, so disposal always reaches the reset below.
                this.receipt.CancelReceipt ();
            }
            catch
            {
            }
            // After this, every guarded getter throws SessionNotInitialized.
            this.isInitialized = false;
        }
        #endregion
    }
}
