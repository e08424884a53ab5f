/*
 * Drives the cash desk's main window. Run brings the application up in a fixed order behind a
 * splash screen: database status hooks, profile, data sync, devices, online services, cash desk
 * components, work day and action documents. It then logs the cashier in, shows the form and
 * restores saved action documents. After that the presenter calls the public methods for menus,
 * locking, exit and restart, and reads the work-day status text and colours on demand. Service
 * status events are shown on the splash, and data-sync and session-opened events are raised again
 * as this controller's own events. The controller that last ran Run and the discount library it
 * found are kept in static fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Reflection;

using QuaneRen.Globals;
using QuaneRen.MP2003.CommonUnits.ControllerManagement;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.ProcessingCashDesk.ActionDocumentManagement;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.RefundManagement;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Accounts;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.CashierLogin;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Reports;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ExtendedMenu;
using QuaneRen.MP2003.ProcessingCashDesk.Services;
using QuaneRen.MP2003.ProcessingCashDesk.Globals;
using QuaneRen.MP2003.ProcessingCashDesk.SessionManagement;
using QuaneRen.MP2003.ProcessingCashDesk.WorkDayManagement;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.ProcessingCashDesk.Service;
using QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement;


namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.MainForm
{
    public class MainFormController : MenuController<IMainFormPresenter>
    {
        /// <summary>
        /// Foreground and background of the work-day status line. WorkDayStatusString rewrites both
        /// on every read, and SetWorkDayStatusErrorColors compares the current background to choose
        /// the next pair.
        /// </summary>
        Color workDayStatusStringColor = Color.Black;
        Color workDayStatusStringBackColor = Color.Black;
        /// <summary>
        /// Created in InitDataSync and stopped in EndWork. It stays null if its constructor throws,
        /// which StopDataSync checks for.
        /// </summary>
        DataSyncService dataSyncService;
        /// <summary>
        /// Set at the start of Run, so Instance is null until Run is called and then returns the
        /// controller that ran it most recently.
        /// </summary>
        static MainFormController instance;
        CashierLoginController loginContoroller;
        SharedDataService sharedData = new SharedDataService();
        /// <summary>
        /// Stays null if InitActionDocumentService throws before creating it;
        /// RestoreActionDocuments then does nothing.
        /// </summary>
        ActionDocumentController actionDocumentController;
        /// <summary>
        /// Static and filled by LoadDiscountLib; stays null when no DLL holds a matching
        /// implementation.
        /// </summary>
        static IDiscount discountLib;

        public MainFormController(ISession session)
            : base(session)
        {
        }

        public static MainFormController Instance
        {
            get { return instance; }
        }
        
        /// <summary>
        /// Later steps use earlier results: the profile is loaded before anything reads Profile,
        /// and the database status hook is attached before InitProfile executes the database
        /// service. If the cashier declines to retry device or profile initialisation, Run ends
        /// with MPCashDeskAbortException.
        /// </summary>
        public void Run()
        {
            instance = this;
            Presenter.ShowSplash();
            
            InitDataBase();
            
            InitProfile();
            
            InitDataSync();
            
            InitDeviceManager();
            
            InitOnlineServices();
            
            InitCashDeskComponents();
            
            LoadWorkDay();

            InitActionDocumentService();

            Presenter.InitMainForm();

            Presenter.HideSplash();

            // Subscribing before the first Login means the first cashier's session also raises
            // CashierChanged.
            SessionManager.Instance.OnSessionOpened += new EventHandler<BaseSessionManagerEventArgs>(SessionManager_OnSessionOpened);
            Login();
            Presenter.Show();

            // Runs only after a cashier has logged in and the main form is shown.
            RestoreActionDocuments();
        }
        
        public override IGuiController[] MenuControllers
        {
            // Builds a new array of new controller instances on every read. Closed loop, client,
            // accounts and refund controllers are added in that order, each only when its profile
            // privilege is set; with none set, the array is empty.
            get
            {
                List<IGuiController> guiControllers = new List<IGuiController>();
                if (Profile.Parameters[CashPvg.ClosedLoop])
                {
                    guiControllers.Add(new ClosedLoopController(Session));
                }
                if (Profile.Parameters[CashPvg.Cards])
                {
                    guiControllers.Add(new ClientController(Session));
                }
                if (Profile.Parameters[CashPvg.Contracts])
                {
                    guiControllers.Add(new AccountsController(Session));
                }
                if (Profile.Parameters[CashPvg.Refund])
                {
                    guiControllers.Add(new RefundReceiptController(Session));
                }
                return guiControllers.ToArray();
            }
        }

        #region public methods
        /// <summary>
        /// When confirm is false the question is skipped. The restart flag is cleared before
        /// EndWork so the run ends without a restart; Restart below does the same with the flag
        /// set.
        /// </summary>
        public void Exit(bool confirm)
        {
            if (!confirm || MessageService.ShowQuestion(CultureStrings.WorkEnd))
            {
                LocalCompManagment.RestartApplication = false;
                EndWork();
            }
        }
        
        public void Restart(bool confirm)
        {
            if (!confirm || MessageService.ShowQuestion(CultureStrings.Restart))
            {
                LocalCompManagment.RestartApplication = true;
                EndWork();
            }
        }
        
        public void ShowExtendedMenu()
        {
            new ExtendedMenuController(Session).Show();
        }

        /// <summary>
        /// Locks the desk: the main form stays hidden until a cashier logs in again, and Session is
        /// then replaced by whatever session is current.
        /// </summary>
        public void Block()
        {
            Presenter.Hide();
            Login();
            Presenter.Show();
        }

        /// <summary>
        /// A new login controller is made on each call. After its Show, Session is taken from
        /// SessionManager rather than from the login controller, so whichever session is current
        /// then becomes this controller's session.
        /// </summary>
        public void Login()
        {
            loginContoroller = new CashierLoginController(Session);
            loginContoroller.Show();
            Session = SessionManager.Instance.CurrentSession;
        }

        public void ShowExitForm()
        {
            new ExitFormController(Session).Show();
        }

        public void ShowCashCalculator()
        {
            new CashCalculatorController(Session).Show();
        }
        
        public void ShowHelpForm()
        {
            new HelpFormController(Session).Show();
        }
        
        public void ShowExtReport()
        {
            new ChooseFastReportController(Session).Show();
        }
        #endregion

        #region public attributes
        public Color WorkDayStatusStringColor
        {
            get { return workDayStatusStringColor; }
        }
        
        public Color WorkDayStatusStringBackColor
        {
            get { return workDayStatusStringBackColor; }
        }
        
        public string WorkDayStatusString
        {
            // Each read recomputes the text and sets both colour fields, so the colour getters
            // reflect the last read. Warning cases go through SetWorkDayStatusErrorColors, so
            // repeated reads alternate between the warning colours and the normal colours.
            get
            {
                Color exceedBackColor = Color.Yellow;
                Color exceedForeColor = Color.Red;
                Color normalBackColor = Color.Black;
                Color normalForeColor = Profile.Colors[UserColors.WorkDayString];
                WorkDayManager workDayManager = WorkDayManager.GetUniqueInstance();
                // With the NegativeWorkDay privilege no status is shown: the text is empty and the
                // normal colours are used.
                if (Profile.Parameters[CashPvg.NegativeWorkDay])
                {
                    workDayStatusStringBackColor = normalForeColor;
                    workDayStatusStringColor = normalBackColor;
                    return string.Empty;
                }
                if (!workDayManager.IsWorkDayOpen)
                {
                    SetWorkDayStatusErrorColors(exceedBackColor, exceedForeColor, normalBackColor, normalForeColor);
                    return CultureStrings.WorkDayNotOpen;
                }
                // A start time later than the clock gets its own message, which also keeps the
                // remaining-time arithmetic below from working with a negative duration.
                if (workDayManager.WorkDay.WorkDayStart > DateTime.Now)
                {
                    SetWorkDayStatusErrorColors(exceedBackColor, exceedForeColor, normalBackColor, normalForeColor);
                    return CultureStrings.WorkDayCorruptTime;
                }
                TimeSpan workDayTime = DateTime.Now - workDayManager.WorkDay.WorkDayStart;
                if (workDayTime > new TimeSpan(24, 0, 0))
                {
                    SetWorkDayStatusErrorColors(exceedBackColor, exceedForeColor, normalBackColor, normalForeColor);
                    return CultureStrings.WorkDayExceed;
                }
                // Warns when the rest of the 24 hours is no more than TimeBeforeWorkDayOver
                // minutes; that parameter must be set, because Value on a null int? throws.
                // Example: a day opened 22 h 50 min ago, with the parameter at 90, has 1 h 10 min
                // left, so the warning shows 01:10.
                if (new TimeSpan(24, 0, 0) - workDayTime <= new TimeSpan(0, Profile.Parameters.GetIntParameter(CashPvg.TimeBeforeWorkDayOver).Value, 0))
                {
                    // The remaining time becomes a DateTime of that many ticks only so it can be
                    // formatted. It lies between zero and 24 hours here, so HH:mm shows the hours
                    // and minutes left.
                    DateTime intervalTime = new DateTime(new TimeSpan(24, 0, 0).Ticks - workDayTime.Ticks);
                    SetWorkDayStatusErrorColors(exceedBackColor, exceedForeColor, normalBackColor, normalForeColor);
                    return string.Format("{0} {1}", CultureStrings.WorkDayTime, intervalTime.ToString("HH:mm"));
                }
                // Example: a day opened 5 h 15 min ago shows 18:45 as black text on the profile's
                // WorkDayString colour.
                DateTime normalTime = new DateTime(new TimeSpan(24, 0, 0).Ticks - workDayTime.Ticks);
                workDayStatusStringBackColor = normalForeColor;
                workDayStatusStringColor = normalBackColor;
                return string.Format("{0} {1}", CultureStrings.WorkDayTime, normalTime.ToString("HH:mm"));
            }
        }

        public IDiscount DiscountLib
        {
            get { return discountLib; }
        }

        public SharedDataService SharedData
        {
            get { return sharedData; }
        }
        #endregion

        #region private methods
        
        /// <summary>
        /// Stops data sync while the presenter shows a wait message, then asks the presenter to
        /// exit. It passes true, for shutting the computer down, when the local profile's
        /// ShotDownComp or LocalCompManagment.StartLikeExplorer is set.
        /// </summary>
        void EndWork()
        {
            Presenter.ShowWait(CultureStrings.StoppingDataSync, delegate
            {
                StopDataSync();
            });
            
            bool shutdown = Profile.CurrentLocalProfile.ShotDownComp || LocalCompManagment.StartLikeExplorer;
            Presenter.Exit(shutdown);
        }
        
        /// <summary>
        /// Only MPServiceException is caught and shown, and startup then continues; any other
        /// exception leaves Run.
        /// </summary>
        void InitDataSync()
        {
            try
            {
                dataSyncService = new DataSyncService();
                dataSyncService.SeviceStatusChanged += new EventHandler<ServiceStatusEventArgs>(SeviceStatusChanged);
                dataSyncService.DataSyncInfoChanged += new EventHandler<DataSyncInfoChangedEventArgs>(DataSyncService_DataSyncInfoChanged);
                dataSyncService.Run(Profile);
            }
            catch (MPServiceException ex)
            {
                Log.Write(ex, this);
                Presenter.MessageService.ShowError(ex.Message);
            }
        }
        
        void StopDataSync()
        {
            if (dataSyncService != null)
            {
                dataSyncService.Stop();
            }
        }

        /// <summary>
        /// Only hooks the shared database service's status messages to the splash; the service is
        /// executed later, in InitProfile.
        /// </summary>
        void InitDataBase()
        {
            DataBaseService dataBaseService = DataBaseService.GetUniqueInstance();
            dataBaseService.SeviceStatusChanged += new EventHandler<ServiceStatusEventArgs>(SeviceStatusChanged);
        }
        
        /// <summary>
        /// Retries Init until it succeeds. If the cashier declines the retry question, startup ends
        /// with MPCashDeskAbortException.
        /// </summary>
        void InitDeviceManager()
        {
            Presenter.SetSplashText(CultureStrings.InitDeviceManager);
            while (true)
            {
                try
                {
                    DeviceManager.GetUniqueInstance().Init(Profile);
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    if (!MessageService.ShowErrorConfirm(ex.Message))
                    {
                        throw new MPCashDeskAbortException();
                    }
                    continue;
                }
                break;
            }
        }

        void InitOnlineServices()
        {
            Presenter.SetSplashText(CultureStrings.InitOnlineServiceManager);
            OnlineServiceManager.Init(Profile);
        }

        /// <summary>
        /// LoadDiscountLib runs first. The shared data holder is then connected, and the cash
        /// settings are loaded, through one opened database connection. Any exception is shown and
        /// logged and startup carries on, with only the steps before the failure done.
        /// </summary>
        void InitCashDeskComponents()
        {
            Presenter.SetSplashText(CultureStrings.InitCashDeskComponents);
            try
            {
                LoadDiscountLib();
                CashProfile cashProfile = CashProfile.GetUniqueInstance();
                DataHolder dataHolder = DataHolder.GetUniqueInstance();
                DataBaseService dbs = DataBaseService.GetUniqueInstance();
                DataProviders.IMPDataBase dataBase = dbs.GetOpenedConnect();
                dataHolder.Connect(dataBase);
                cashProfile.LoadSettings(dataBase);
            }
            catch (Exception ex)
            {
                MessageService.ShowAndLogException(ex);
            }
        }
        
        /// <summary>
        /// Loops until a profile loads. On failure the cashier may open the profile editor and try
        /// again; otherwise startup aborts. After a successful load, pressing space while the
        /// splash waits (with 2000 passed as the wait) also opens the editor and starts the loop
        /// again.
        /// </summary>
        void InitProfile()
        {
            while (true)
            {
                // A fresh profile controller is created for each attempt.
                PCashProfileController  profileController = new PCashProfileController(Session);
                try
                {
                    DataBaseService.GetUniqueInstance().Execute();
                    Presenter.SetSplashText(CultureStrings.LoadinigProfile);
                    profileController.LoadProfile();
                }
                catch (Exception ex)
                {
                    Log.Write(ex, this);
                    if (MessageService.ShowErrorConfirm(ex.Message + Environment.NewLine + CultureStrings.EditProfile))
                    {
                        // The splash is hidden while the editor is open and shown again before the
                        // retry.
                        Presenter.HideSplash();
                        profileController.Show(true, false);
                        Presenter.ShowSplash();
                        continue;
                    }
                    throw new MPCashDeskAbortException();
                }
                if (Presenter.GetSplashPressedChar(CultureStrings.PressSpace, 2000) == ' ')
                {
                    Presenter.HideSplash();
                    profileController.Show(true, false);
                    Presenter.ShowSplash();
                    continue;
                }
                break;
            }
        }
       
        /// <summary>
        /// Only MPServiceException is caught; any other failure leaves Run.
        /// </summary>
        void LoadWorkDay()
        {
            try
            {
                new WorkDayController(Session).LoadWorkDay();
            }
            catch (MPServiceException ex)
            {
                Log.Write(ex, this);
                Presenter.MessageService.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// The service is initialised with the cash slot gateway before the controller that loads
        /// the saved document is created. Any exception is shown and logged, and
        /// actionDocumentController may then stay null.
        /// </summary>
        void InitActionDocumentService()
        {
            try
            {
                Presenter.SetSplashText(CultureStrings.InitActionDocumentService);
                ActionDocumentService.Init(GetGateway<Gateways.ICashSlotGateway>());
                actionDocumentController = new ActionDocumentController(Session);
                actionDocumentController.LoadSavedDocument();
            }
            catch (Exception ex)
            {
                MessageService.ShowAndLogException(ex);
            }
        }

        void RestoreActionDocuments()
        {
            try
            {
                if (actionDocumentController != null)
                {
                    actionDocumentController.RestoreActionDocuments();
                }
            }
            catch (Exception ex)
            {
                MessageService.ShowAndLogException(ex);
            }
        }
        #endregion

        #region event handlers
        /// <summary>
        /// Raises CashierChanged with the session user's name each time a session opens; with no
        /// listener nothing happens.
        /// </summary>
        void SessionManager_OnSessionOpened(object sender, BaseSessionManagerEventArgs e)
        {
            if (CashierChanged != null)
            {
                CashierChanged(sender, new CashierChangedEventArgs(e.Session.User.Name));
            }
        }
        
        /// <summary>
        /// Shows the message on the splash and holds the raising thread for one second, so each
        /// status stays readable while the service that raised it waits.
        /// </summary>
        void SeviceStatusChanged(object sender, ServiceStatusEventArgs e)
        {
            Presenter.SetSplashText(e.Message);
            System.Threading.Thread.Sleep(1000);
        }

        /// <summary>
        /// Passes data-sync changes on to this controller's subscribers, keeping the original
        /// sender.
        /// </summary>
        void DataSyncService_DataSyncInfoChanged(object sender, DataSyncInfoChangedEventArgs e)
        {
            if (DataSyncInfoChanged != null)
            {
                DataSyncInfoChanged(sender, e);
            }
        }
        #endregion

        #region events decletation
        public event EventHandler<DataSyncInfoChangedEventArgs> DataSyncInfoChanged;
        public event EventHandler<CashierChangedEventArgs> CashierChanged;
        #endregion
       
        /// <summary>
        /// Scans every .dll in the application base directory and creates an instance of each
        /// exported type that has an interface named IDiscount. It keeps the instance whose
        /// DiscountName equals the ImportImplementation parameter. Load and creation errors are
        /// ignored for each file and each type.
        /// </summary>
        void LoadDiscountLib()
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            FileInfo[] dlls = dir.GetFiles("*.dll");
            Assembly assembly;
            Type[] types;
            foreach (FileInfo dll in dlls)
            {
                try
                {
                    assembly = Assembly.LoadFile(dll.FullName);
                    types = assembly.GetExportedTypes();
                    foreach (Type type in types)
                    {
                        if (type.GetInterface("IDiscount") != null)
                        {
                            try
                            {
                                IDiscount disc = (IDiscount)Activator.CreateInstance(type);
                                if (disc.DiscountName == Profile.Parameters[CashSPvg.ImportImplementation])
                                {
                                    discountLib = disc;
                                    // The break ends only the loop over types. Later DLLs are
                                    // still scanned, so a match in a later file replaces an
                                    // earlier one.
                                    break;
                                }
                            }
                            catch (Exception)
                            { }
                        }
                    }
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Alternates the status colours. If the background equals the fourth argument, the second
        /// argument becomes the background and the first the foreground; otherwise the fourth and
        /// third are used. With the values WorkDayStatusString passes, one read switches black text
        /// on the profile colour to yellow text on red, and the next read switches it back.
        /// </summary>
        void SetWorkDayStatusErrorColors(Color errorForeColor, Color errorBackColor, Color normalForeColor, Color normalBackColor)
        {
            if (workDayStatusStringBackColor == normalBackColor)
            {
                workDayStatusStringBackColor = errorBackColor;
                workDayStatusStringColor = errorForeColor;
            }
            else
            {
                workDayStatusStringBackColor = normalBackColor;
                workDayStatusStringColor = normalForeColor;
            }
        }
    }
}
