/*
 * Holds per-cashier session data for the cash-desk plugin: the cashier id given at construction,
 * the area, name, profile helper and permission group given to Initialize, and a states controller
 * that owns the common, table-view and order-edit states. The constructor only stores the id and
 * creates the controller. Initialize must run next, since it prepares the controller with the area
 * and this session and creates the restaurant service executor, which stays null until then. The
 * state properties and the Enter and Exit methods all delegate to the controller, and disposal
 * releases it and clears the reference, so no state member may be used afterwards.
 */
using System;

using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.Authentication;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ApplicationLayer;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.States;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.RestaurantServiceSupport;
using QuaneRen.MP2003.PCashDeskEntities.Constants;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SessionSupport
{
    class UserSessionImplementation : UserSession
    {
        #region Fields

        private int cashierId;

        private string cashierName;

        private int sAreaId;
        
        
        private StatesController statesController;

        private RestaurantServiceExecutor restaurantServiceExecutor;


        private CashProfileHelper profileHelper;

        private CashierGroup permisions;

        #endregion


        #region Constructors

        /// <summary>
        /// The user identifier is passed to the base session and is also kept as the cashier id.
        /// </summary>
        public UserSessionImplementation(int userIdentifier) : base(userIdentifier)
        {
            cashierId = userIdentifier;

            statesController = new StatesController();
        }

        #endregion


        #region Methods

        public void Initialize(int sAreaId, string cashierName, CashProfileHelper profileHelper,
            CashierGroup permisions)
        {
            // Both checks run before any field is assigned, so a rejected call leaves the session
            // unchanged; the cashier name is not checked and may be null.
            if (profileHelper == null)
            {
                throw new ArgumentNullException("profileHelper");
            }

            if (permisions == null)
            {
                throw new ArgumentNullException("permisions");
            }
            
            this.sAreaId = sAreaId;
            this.cashierName = cashierName;
            this.profileHelper = profileHelper;
            this.permisions = permisions;
            
            // Runs after the fields are stored, so the controller receives a session whose area,
            // name, profile and permissions are already set.
            statesController.Initialize(sAreaId, this);

            restaurantServiceExecutor = new RestaurantServiceExecutor(
                    ServicesLauncher.Instance.RestaurantOnlineService);
        }

        #endregion


        #region UserSession implementation
        
        public int CashDeskId
        {
            // Computed on every read by adding the cashier id to the configured cash-desk id: a
            // configured 100 and cashier 7 give 107.
            get { return ServicesLauncher.Instance.Settings.CashDeskId + cashierId; }
        }


        public int CashierId
        {
            get { return cashierId; }
        }

        public string CashierName
        {
            get { return cashierName; }
        }

        public RestaurantServiceExecutor RestaurantServiceExecutor
        {
            get { return restaurantServiceExecutor; }
        }


        public int SAreaId
        {
            get { return sAreaId; }
        }

        
        public int SessionId
        {
            // Always returns the Sessions.Empty value, whatever the session holds.
            get { return (int)Sessions.Empty; }
        }
        
        public int WorkDayId
        {
            // Always returns the current-work-day value from WorkDays rather than a stored day.
            get { return (int)WorkDays.CurrentWorkDay; }
        }

        #endregion


        #region Session specific properties

        public CashProfileHelper ProfileHelper
        {
            get { return profileHelper; }
        }


        public CashierGroup Permisions
        {
            get { return permisions; }            
        }


        public CommonState CommonState
        {
            // The state properties ask the controller on every read instead of caching a state.
            get { return statesController.GetCommonState(); }
        }


        public TableViewState TableViewState
        {
            get { return statesController.GetTableViewState(); }
        }

        public OrderEditState OrderEditState
        {
            get { return statesController.GetOrderEditState(); }
        }


        public void EnterTableViewState(int hallId, int tableId, IDbAccessContext context)
        {
            // The null check runs here, so the caller gets the argument error before the
            // controller is touched.
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }
            statesController.EnterTableViewState(hallId, tableId, context);
        }
        public void ExitTableViewState()
        {
            statesController.ExitTableViewState();
        }


        public void EnterOrderEditState(int orderNumber)
        {
            statesController.EnterOrderEditState(orderNumber);
        }
        
        public void EnterOrderCreateState(bool needToExitToHallViewState){
            statesController.EnterOrderCreateState(needToExitToHallViewState);
        }
        
        public void ExitOrderEditState()
        {
            statesController.ExitOrderEditState();
        }

        #endregion


        #region Overrides

        protected override void ProceedDisposing()
        {
            // Clearing the field after Dispose makes later state access through this session fail
            // instead of reaching a disposed controller.
            statesController.Dispose();
            statesController = null;
        }

        #endregion
    }
}
