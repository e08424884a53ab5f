/*
 * Drives the cashier's closed-loop account screen: picking a client by card or from a list,
 * loading that client's basic, bonus and pawning accounts, and opening child windows to open,
 * charge, close or service those accounts or to refund from an invoice. Client choice flows
 * through the CurrentClient setter, which clears cached state, publishes the client into shared
 * application data, sends an event, reloads the accounts and raises ClientChange. Every user
 * action first sends a "begin" event, then checks a cashier permission and sends a "denied" event
 * on failure. Child controllers are built lazily, once each, and their closing is forwarded
 * through ChildFormClosed. Account data comes from a remote account service, and receipt data for
 * invoices comes from the online refund service.
 */
using PrinterType = QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.PrintManager.PrinterType;
using PaymentType = QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint.PaymentType;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using QuaneRen.Devices.Printers;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CommonUnits;
using QuaneRen.MP2003.CommonUnits.ControllerManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Controllers.Passive;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.ReceiptManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.PrintManagement;
using QuaneRen.MP2003.Entities.Filter;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
using static QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.PrintManager;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client;
using QuaneRen.MP2003.ProcessingCashDesk.DocumentPrint;
using QuaneRen.MP2003.ProcessingCashDesk.Entities;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;
using QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement;
using QuaneRen.MP2003.ProcessingCashDesk.WorkDayManagement;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;
using QuaneRen.MP2003.ProcessingCenter.Service;
using QuaneRen.MP2003.Controllers.PassiveClosedLoop;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop
{
	using Client = QuaneRen.MP2003.Entities.Client;

    /// <summary>
    /// Presenter-backed controller whose state is the selected client, that client's card, and the
    /// three accounts matched against the profile's configured account types and base currency.
    /// </summary>
    public class ClosedLoopController : GuiController<IClosedLoopPresenter>
    {
        #region fields

        /// <summary>
        /// Backing field for CurrentClient; write it only through the property so that accounts,
        /// shared data and events stay in step with it.
        /// </summary>
        private Client currentClient;
        private DCard currentCard;
        /// <summary>
        /// Accounts found by LoadCurrentClientAccounts for the current client; each stays null when
        /// the client has no account of the configured type in the base currency.
        /// </summary>
        private Account basicAccount;
        private Account bonusAccount;
        private Account pawningAccount;

        /// <summary>
        /// Child controllers, created on first use by the matching private properties so that each
        /// is subscribed to ControllerHide exactly once.
        /// </summary>
        private FindClientController findClientController;
        private OpenCreditLoopController openCreditLoopController;
        private OpenDepositLoopController openDepositLoopController;
        private ChargeLoopController chargeLoopController;
        private CloseCreditAccountController closeCreditAccountController;
        private CloseDepositAccountController closeDepositAccountController;
        private InvoicesController invoicesController;
        private AdditionalServicesController additionalServicesController;

        /// <summary>
        /// Remote account service, created on first use by the AccountService property and then
        /// reused for the life of this controller.
        /// </summary>
        private IAccountService accountService;

        /// <summary>
        /// Private delegate fields behind the ChildFormClosed and ClientChange events, which use
        /// explicit add and remove accessors.
        /// </summary>
        private EventHandler<FormResultEventArgs> childFormResultEvent;
        private EventHandler<FindClientEventArgs> clientChangeEvent;

        /// <summary>
        /// Cached client order built by PrintInvoiceToScreen; it is cleared whenever the client
        /// changes or a client is reloaded, and IsInvoiceToScreenAccessible reports whether it is
        /// set.
        /// </summary>
        private DocumentForPrint invoiceToScreen;

        #endregion fields

        public ClosedLoopController(ISession session)
            : base(session)
        {
        }

        #region public members

        /// <summary>
        /// Raised through OnControllerHide when any child controller except the client finder
        /// closes, carrying that child's FormResult.
        /// </summary>
        public event EventHandler<FormResultEventArgs> ChildFormClosed
        {
            add { childFormResultEvent += value; }
            remove { childFormResultEvent -= value; }
        }

        /// <summary>
        /// Checks the delegate for null before invoking it, because with no subscribers the field
        /// is null and the call would throw.
        /// </summary>
        protected virtual void OnChildFormClosed(FormResultEventArgs args)
        {
            if (childFormResultEvent != null)
                childFormResultEvent(this, args);
        }

        public event EventHandler<FindClientEventArgs> ClientChange
        {
            add { clientChangeEvent += value; }
            remove { clientChangeEvent -= value; }
        }

        protected virtual void OnClientChange(FindClientEventArgs args)
        {
            if (clientChangeEvent != null)
            {
                clientChangeEvent(this, args);
            }
        }

        /// <summary>
        /// Метод, предназначенный для запуска контроллера.
        /// </summary>
        public override void Show()
        {
            // The same Hashtable is sent with the begin event and then gets the error message
            // added if the permission check fails.
            Hashtable eventInfo = new Hashtable();
            EventCenter.SendEvent(CashDeskEvents.ClosedLoopControllerBeginShow, eventInfo);
            // A cashier without access sees nothing; the refusal is only reported through the
            // event and the controller returns before any state is reset.
            if (!Session.PermissionChecker.Check(
                CashDeskPermissions.GetPermission(CashierPermissions.AccessClosedLoopController)))
            {
                eventInfo.Add(CashDeskEventInfo.ErrorMessage, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.ClosedLoopControllerExitOnPermissionFailed, eventInfo);
                return;
            }

            // Profile configuration is validated before anything else; IsSystemTypesCorrect has
            // already shown a warning when it returns false, so this just stops.
            bool isValidSystemTypes = IsSystemTypesCorrect();
            if (!isValidSystemTypes)
                return;

            try
            {
                // Starts each showing with no client, card or accounts, so nothing from a previous
                // visit is carried over.
                ResetState();
                // With no open work session the cashier is asked whether to open one; declining
                // aborts the showing, agreeing starts the session before the screen opens.
                if (!WorkDayManager.GetUniqueInstance().IsSessionOpen)
                {
                    if (!MessageService.ShowQuestion(CultureStrings.SessNotOpenQuestion))
                        return;
                    new WorkDayManagement.WorkDayController(Session).BeginSession();
                }
                // A missing base currency does not block the screen, but most Is...Accessible
                // checks return false without it, so the cashier is warned about limited mode.
                if (!BaseCurrencyID.HasValue)
                    MessageService.ShowWarning(CultureStrings.LimitedMode + CultureStrings.BaseCurrency + ".",
                        CultureStrings.WarningCaption);

                base.Show();
            }
            catch (Exception e)
            {
                // Any exception from the steps above is shown and logged here instead of
                // propagating to the caller.
                MessageService.ShowAndLogException(e);
            }
        }

        /// <summary>
        /// Метод, предназначенный для закрытия контроллера и всех дочерних контроллеров.
        /// </summary>
        public override void Hide()
        {
            // Clears the customer indicator and puts up the cash-desk-not-working message before
            // the end-of-hide event is sent.
            ProcessingCashDesk.DeviceManagement.DeviceManager.GetUniqueInstance().IndicatorManager.Clear();
            ProcessingCashDesk.DeviceManagement.DeviceManager.GetUniqueInstance().IndicatorManager.ShowMessage(CultureStrings.CashDeskNotWork, IndicatorMessegeType.CashDeskState);
            EventCenter.SendEvent(CashDeskEvents.ClosedLoopControllerEndHide);

            // Removes the client and card that the CurrentClient and CurrentCard setters published
            // under these keys, so other parts of the application stop seeing them.
            ApplicationConroller.SharedData.Delete("Client");
            ApplicationConroller.SharedData.Delete("DCard");
            base.Hide();
        }

        #region properties

        public Client CurrentClient
        {
            get { return currentClient; }
            private set
            {
                // The cached on-screen invoice is dropped when a different client is set and also
                // when null is set; reassigning the same non-null client keeps it.
                if (currentClient != value || value == null)
                    invoiceToScreen = null;

                currentClient = value;

                // Every assignment, null included, is written to shared data and announced, so
                // listeners also learn about resets.
                ApplicationConroller.SharedData.AddOrUpdate("Client", currentClient);

                Hashtable eventInfo = new Hashtable();
                eventInfo.Add(CashDeskEventInfo.Client, currentClient);
                EventCenter.SendEvent(CashDeskEvents.ClosedLoopControllerSelectedClientChanged, eventInfo);

                // Clearing the client also clears the card, whereas choosing a new client leaves
                // the card as it is; callers that switch clients set the card themselves first.
                if (currentClient == null)
                    CurrentCard = null;
                // загрузка счетов клиента
                LoadCurrentClientAccounts();

                // Runs after the accounts are loaded, so handlers see the new accounts. If loading
                // fails, LoadCurrentClientAccounts sets the client to null, which re-enters this
                // setter, so ClientChange is raised twice, both times with null.
                OnClientChange(new FindClientEventArgs(currentClient));
            }
        }

        public Account BasicAccount
        {
            get { return basicAccount; }
            private set
            {
                basicAccount = value;
            }
        }

        public Account BonusAccount
        {
            get { return bonusAccount; }
            private set
            {
                bonusAccount = value;
            }
        }

        public Account PawningAccount
        {
            get { return pawningAccount; }
            private set
            {
                pawningAccount = value;
            }
        }

        /// <summary>
        /// Reads a boolean profile setting; IsSystemTypesCorrect uses it to decide whether the
        /// pawning account type must match the basic one.
        /// </summary>
        public bool IsGettingPawningAccessible
        {
            get { return Profile.Parameters[CashPvg.IsGettingPawningAccessible]; }
        }

        #endregion properties

        #endregion public members

        #region actions controlling

        /// <summary>
        /// Отображение окна работы со списком клиентов.
        /// </summary>
        public void ShowClientList()
        {
            Hashtable eventInfo = new Hashtable();
            EventCenter.SendEvent(CashDeskEvents.ClosedLoopControllerShowClientListBeginEvent, eventInfo);
            if (!Session.PermissionChecker.Check(
                CashDeskPermissions.GetPermission(CashierPermissions.AccessForOpenClientCardForm)))
            {
                eventInfo.Add(CashDeskEventInfo.ErrorMessage, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.ClosedLoopControllerShowClientListDenied, eventInfo);
                return;
            }
            
            FindClientController.Show();
        }

        public void ShowAdditionalServices()
        {
            // Additional services need a card and either charging or closing to be allowed;
            // otherwise the call does nothing and sends no event.
            if (!IsServicesAccessible())
                return;

            Hashtable eventInfo = new Hashtable();
            eventInfo.Add(CashDeskEventInfo.Client, CurrentClient);
            EventCenter.SendEvent(CashDeskEvents.ClosedLoopControllerBeginShowAdditionalServices, eventInfo);

            if (!Session.PermissionChecker.Check(
                CashDeskPermissions.GetPermission(CashierPermissions.AccessAdditinalServiceWindow)))
            {
                eventInfo.Add(CashDeskEventInfo.ErrorMessage, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.ClosedLoopControllerDeniedShowAdditionalServices, eventInfo);
                return;
            }
            
            // The basic account is passed as currently loaded, without the server refresh that the
            // charge and close windows get.
            AdditionalServicesController.Show(CurrentClient, CurrentCard, BasicAccount);
        }

        /// <summary>
        /// Сброс текущего состояния контроллера.
        /// </summary>
        public void ResetState()
        {
            CurrentClient = null;
        }

        public void ShowInvoices()
        {
            Hashtable eventInfo = new Hashtable();
            eventInfo.Add(CashDeskEventInfo.Client, CurrentClient);
            EventCenter.SendEvent(CashDeskEvents.ClosedLoopControllerBeginShowInvoice, eventInfo);
            if (!Session.PermissionChecker.Check(
                CashDeskPermissions.GetPermission(CashierPermissions.AccessInvoiceRefundWindow)))
            {
                eventInfo.Add(CashDeskEventInfo.ErrorMessage, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.ClosedLoopControllerDeniedShowInvoice, eventInfo);
                return;
            }

            // Receipts and the account total are filled inside the wait delegate, so they are read
            // only after ShowWait returns.
            RefundReceiptCaption[] receipts = null;
            Money accountSumma = new Money( 0 );
            // CreateInvoice(true) builds a refund Receipt for each sale caption, and GetReceiptSum
            // asks the server for the account balance to compare against.
            Presenter.ShowWait(CultureStrings.LoadingReceiptData, delegate
                                                                      {
                                                                          receipts = CreateInvoice(true);
                                                                          accountSumma = GetReceiptSum();
                                                                      });

            // No invoice sales in the lookup window means there is nothing to refund, so an error
            // is shown and the invoice window is not opened.
            if (receipts.Length == 0)
            {
                MessageService.ShowError(CultureStrings.InvoiceReceiptNotFound);
                return;
            }
            Money regulerSumma = new Money( 0 );

            // Adds the original sums of all built receipts. For example, receipts of 100 and 50
            // give 150, which is then compared with the server total.
            foreach ( RefundReceiptCaption receiptCaption in receipts )
            {
                regulerSumma += receiptCaption.Receipt.OriginalReceiptSum;
            }
            
            // A mismatch only counts for a local basic account. With 150 from receipts, 200 from
            // the server and a local account, the cashier is warned and the invoice window gets
            // false as its second argument; otherwise it gets true.
            bool skipMistake = ( regulerSumma != accountSumma ) && BasicAccount.IsLocal;

            if ( skipMistake )
                MessageService.ShowWarning(CultureStrings.NotReceiveAllSalesForInvoice);

            InvoicesController.Show(receipts, !skipMistake );
        }

        public void ShowChargeLoopForm()
        {
            // Silently does nothing when charging is not allowed for the current client and
            // account; see IsChargeAccountAccessible.
            if (!IsChargeAccountAccessible())
                return;

            Hashtable eventInfo = new Hashtable();
            eventInfo.Add(CashDeskEventInfo.Client, CurrentClient);
            eventInfo.Add(CashDeskEventInfo.BasicAccount, BasicAccount);
            EventCenter.SendEvent(CashDeskEvents.ClosedLoopControllerBeginShowCharge, eventInfo);
            if (!Session.PermissionChecker.Check(
                CashDeskPermissions.GetPermission(CashierPermissions.AccessChargWindow)))
            {
                eventInfo.Add(CashDeskEventInfo.ErrorMessage, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.ClosedLoopControllerDeniedShowCharge, eventInfo);
                return;
            }

            // Both accounts are refreshed from the server first, so the charge window starts from
            // current balances; RefreshAccountData returns null for a missing bonus account.
            ChargeLoopController.Show(RefreshAccountData(BasicAccount),
                                      RefreshAccountData(BonusAccount),
                                      CurrentClient);
        }

        /// <summary>
        /// Метод, предназначенный для вызова формы открытия счетов.
        /// </summary>
        public void ShowOpenLoopForm()
        {
            if (!IsOpenAccountsAccessible())
                return;

            Hashtable eventInfo = new Hashtable();
            eventInfo.Add(CashDeskEventInfo.Client, CurrentClient);
            EventCenter.SendEvent(CashDeskEvents.ClosedLoopControllerBeginShowOpenAccount, eventInfo);
            if (!Session.PermissionChecker.Check(
                CashDeskPermissions.GetPermission(CashierPermissions.AccessOpenAccountsWindow)))
            {
                eventInfo.Add(CashDeskEventInfo.ErrorMessage, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.ClosedLoopControllerDeniedShowOpenAccount, eventInfo);
                return;
            }

            int mainAccountTypeID;
            AccountType accountType;

            // The main account type must be configured; without it an MPControllerException is
            // thrown to the caller, since this method has no catch.
            int? parameter = Profile.Parameters.GetIntParameter(CashPvg.MainAccountTypeID);

            if (!parameter.HasValue)
            {
                throw new MPControllerException(CultureStrings.MainAccountTypeNotSpecify);
            }

            mainAccountTypeID = Profile.Parameters.GetIntParameter(CashPvg.MainAccountTypeID).Value;

            // The type is loaded by ID to learn whether it is a credit or a deposit type, which
            // decides which opening window is shown.
            accountType = Session.GetGateway<IAccountTypeGateway>().LoadByID(mainAccountTypeID);

            // The two checks are independent: a type flagged as both credit and deposit opens both
            // windows one after another, and a type flagged as neither opens none.
            if (accountType.IsTypeCredit)
            {
                OpenCreditLoopController.Show(CurrentClient);
            }

            if (accountType.IsTypeDeposit)
            {
                OpenDepositLoopController.Show(CurrentClient);
            }
        }

        /// <summary>
        /// Метод, предназначенный для вызова формы закрытия счетов.
        /// </summary>
        public void ShowCloseLoopForm()
        {
            if (!IsCloseAccountsAccessible())
                return;

            Hashtable eventInfo = new Hashtable();
            eventInfo.Add(CashDeskEventInfo.Client, CurrentClient);
            eventInfo.Add(CashDeskEventInfo.BasicAccount, BasicAccount);
            eventInfo.Add(CashDeskEventInfo.BonusAccount, BonusAccount);
            eventInfo.Add(CashDeskEventInfo.PawningAccount, PawningAccount);
            EventCenter.SendEvent(CashDeskEvents.ClosedLoopControllerBeginShowCloseAccount, eventInfo);
            if (!Session.PermissionChecker.Check(
                CashDeskPermissions.GetPermission(CashierPermissions.AccessClosedAccountWindow)))
            {
                eventInfo.Add(CashDeskEventInfo.ErrorMessage, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.ClosedLoopControllerDeniedShowCloseAccount, eventInfo);
                return;
            }

            // A local basic account older than the configured number of days needs an extra,
            // forced-close permission on top of the ordinary one.
            if (IsNotActualBasicAccount() &&
                !Session.PermissionChecker.Check(
                    CashDeskPermissions.GetPermission(CashierPermissions.AccessClosedForcedAccountWindow)))
            {
                eventInfo.Add(CashDeskEventInfo.ErrorMessage, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.ClosedLoopControllerDeniedShowCloseAccount, eventInfo);
                return;
            }

            // Only credit-card and deposit-card accounts have a closing window; any other account
            // type leaves the call without effect.
            if (BasicAccount.AccountTypeValue == AccountTargetType.CreditCard)
            {
                // The reused child is cleared and then given freshly refreshed copies of all three
                // accounts before it is shown, so no data from an earlier closing remains.
                CloseCreditAccountController.Clear();
                CloseCreditAccountController.BasicAccount = RefreshAccountData(BasicAccount);
                CloseCreditAccountController.BonusAccount = RefreshAccountData(BonusAccount);
                CloseCreditAccountController.PawningAccount = RefreshAccountData(PawningAccount);
                CloseCreditAccountController.Show();
            }

            if (BasicAccount.AccountTypeValue == AccountTargetType.DepositCard)
            {
                CloseDepositAccountController.Clear();
                CloseDepositAccountController.BasicAccount = RefreshAccountData(BasicAccount);
                CloseDepositAccountController.BonusAccount = RefreshAccountData(BonusAccount);
                CloseDepositAccountController.PawningAccount = RefreshAccountData(PawningAccount);
                CloseDepositAccountController.Show();
            }
        }

        public DocumentForPrint PrintInvoiceToScreen()
        {
            // Without a client there is nothing to build, so null is returned and no event is
            // sent.
            if (CurrentClient == null)
                return null;

            Hashtable eventInfo = new Hashtable();
            eventInfo.Add(CashDeskEventInfo.Client, CurrentClient);
            EventCenter.SendEvent(CashDeskEvents.ClosedLoopControllerBeginPrintInvoiceToScreen, eventInfo);
            if (!Session.PermissionChecker.Check(
                CashDeskPermissions.GetPermission(CashierPermissions.AccessInfoWindow)))
            {
                eventInfo.Add(CashDeskEventInfo.ErrorMessage, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.ClosedLoopControllerDeniedPrintInvoiceToScreen, eventInfo);
                return null;
            }

            // Clears the cache before the build, so a failed build leaves
            // IsInvoiceToScreenAccessible false.
            invoiceToScreen = null;
            // The order is built inside a wait dialog; on failure the error is logged, reported
            // through the denied event, and rethrown wrapped in an MPControllerException with the
            // server error text appended.
            Presenter.ShowWait(CultureStrings.LoadingReceiptData, delegate
                                                                      {
                                                                          try
                                                                          {
                                                                              invoiceToScreen = CreateClientOrder();
                                                                          }
                                                                          catch (Exception e)
                                                                          {
                                                                              Log.Write(e, this);

                                                                              eventInfo.Add(
                                                                                  CashDeskEventInfo.ErrorMessage,
                                                                                  e.Message);
                                                                              EventCenter.SendEvent(
                                                                                  CashDeskEvents.
                                                                                      ClosedLoopControllerDeniedPrintInvoiceToScreen,
                                                                                  eventInfo);
                                                                              throw new MPControllerException(
                                                                                  CultureStrings.
                                                                                      NotLoadDataFromServer +
                                                                                  Environment.NewLine + e.Message, e);
                                                                          }
                                                                      });
            // Reached with the built order stored both in the cache and in the success event.
            eventInfo.Add(CashDeskEventInfo.DocumentForPrint, invoiceToScreen);
            EventCenter.SendEvent(CashDeskEvents.ClosedLoopControllerSuccessPrintInvoiceToScreen, eventInfo);

            return invoiceToScreen;
        }

        public void PrintInvoice()
        {
            // Like PrintInvoiceToScreen but sends the order to the printer instead of caching it;
            // it needs a client and the print-report permission.
            if (CurrentClient == null)
                return;

            Hashtable eventInfo = new Hashtable();
            eventInfo.Add(CashDeskEventInfo.Client, CurrentClient);
            EventCenter.SendEvent(CashDeskEvents.ClosedLoopControllerBeginPrintInvoice, eventInfo);
            if (!Session.PermissionChecker.Check(
                CashDeskPermissions.GetPermission(CashierPermissions.AccessPrintReportWindow)))
            {
                eventInfo.Add(CashDeskEventInfo.ErrorMessage, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.ClosedLoopControllerDeniedPrintInvoice, eventInfo);
                return;
            }

            Presenter.ShowWait(CultureStrings.LoadingReceiptData, delegate
                                                                      {
                                                                          DocumentForPrint order;
                                                                          try
                                                                          {
                                                                              order = CreateClientOrder();
                                                                          }
                                                                          catch (Exception e)
                                                                          {
                                                                              Log.Write(e, this);

                                                                              eventInfo.Add(
                                                                                  CashDeskEventInfo.ErrorMessage,
                                                                                  e.Message);
                                                                              EventCenter.SendEvent(
                                                                                  CashDeskEvents.
                                                                                      ClosedLoopControllerDeniedPrintInvoice,
                                                                                  eventInfo);
                                                                              throw new MPControllerException(
                                                                                  CultureStrings.
                                                                                      NotLoadDataFromServer +
                                                                                  Environment.NewLine + e.Message, e);
                                                                          }
                                                                          // The client order is printed as a non-fiscal
                                                                          // document, with any payments it had replaced by one
                                                                          // cash payment equal to its receipt sum, so the
                                                                          // printed total matches exactly.
                                                                          order.IsFiscal = false;
                                                                          order.Payments.Clear();
                                                                          order.Payments.Add(
                                                                              new PaymentInfo(PaymentType.Cash,
                                                                                              order.ReceiptSum));

                                                                          Presenter.SetWaitText(
                                                                              CultureStrings.ReceiptClosing);
                                                                          // Printing runs inside the wait delegate; a printing
                                                                          // error is not caught here and leaves through
                                                                          // ShowWait, so the success event is sent only after
                                                                          // the document was handed to the printer.
                                                                          DeviceManager.PrintManager.PrintDocument(
                                                                              order);

                                                                          eventInfo.Add(CashDeskEventInfo.DocumentForPrint, order);
                                                                          EventCenter.SendEvent(
                                                                              CashDeskEvents.
                                                                                  ClosedLoopControllerSuccessPrintInvoice,
                                                                              eventInfo);
                                                                      });
        }

        public void RefundPosition(DocumentForPrint doc, ReceiptItem item)
        {
            Hashtable eventInfo = new Hashtable();
            eventInfo.Add(CashDeskEventInfo.Client, CurrentClient);
            EventCenter.SendEvent(CashDeskEvents.ClosedLoopControllerBeginRefundPosition, eventInfo);
            if (!Session.PermissionChecker.Check(
                CashDeskPermissions.GetPermission(CashierPermissions.AccessRefundFromInvoice)))
            {
                eventInfo.Add(CashDeskEventInfo.ErrorMessage, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.ClosedLoopControllerDeniedRefundPosition, eventInfo);
                return;
            }

            // Always false here, so the invoice window is opened with true as its second argument,
            // unlike ShowInvoices, which compares totals first.
            var skipMistake = false;

            // Collects only the invoice receipts that contain the given article; they are built
            // inside the wait delegate and read after it returns.
            var receipts = new List<RefundReceiptCaption>();
            Presenter.ShowWait(CultureStrings.LoadingReceiptData,
                               delegate
                                   {
                                       OfflineReceiptDataSet offlineDataSet;
                                       // Captions are fetched without receipts, and the offline
                                       // dataset is kept so the SALES rows can be searched for the
                                       // article.
                                       RefundReceiptCaption[] cp = CreateInvoice(false, out offlineDataSet);
                                       Presenter.SetWaitText(CultureStrings.CreatingInvoice);
                                       var controller = new InvoiceReceiptController(Session);

                                       // Scans every sales line; each match links back to a
                                       // caption through the four receipt key fields compared
                                       // below.
                                       foreach (OfflineReceiptDataSet.SALESRow row in offlineDataSet.SALES)
                                       {
                                           // Skips rows whose tag is not zero or whose code
                                           // differs from the item's article code, so only
                                           // zero-tag lines of that article are matched.
                                           if (row.SALESTAG != 0 || row.SALESCODE != item.ArticleCode)
                                               continue;

                                           foreach (RefundReceiptCaption curCaption in cp)
                                           {
                                               // A caption matches when area, cash desk, session
                                               // and receipt number are equal. The null Receipt
                                               // check means a receipt with several lines of the
                                               // article is built and added only once.
                                               if (curCaption.SareaId == row.SAREAID &&
                                                   curCaption.CashDeskId == row.SYSTEMID &&
                                                   curCaption.SessId == row.SESSID &&
                                                   curCaption.SRecNum == row.SRECNUM &&
                                                   curCaption.Receipt == null)
                                               {
                                                   // Uses the invoice-refund action document's slot
                                                   // number both here and when loading offline data,
                                                   // the same way CreateInvoice does for the full
                                                   // invoice.
                                                   var refundReceipt = new Receipt(controller,
                                                                                   Receipt.ReceiptType.Refund,
                                                                                   ActionDocumentService.UniqueInstance.
                                                                                       InvoiceRefundReceiptActionDocument
                                                                                       .SlotNumber,
                                                                                   true,
                                                                                   curCaption.SystemType);
                                                   refundReceipt.LoadOfflineData(offlineDataSet, curCaption,
                                                                                 ActionDocumentService.UniqueInstance.
                                                                                     InvoiceRefundReceiptActionDocument.
                                                                                     SlotNumber);

                                                   curCaption.Receipt = refundReceipt;
                                                   receipts.Add(curCaption);
                                               }
                                           }
                                       }
                                   });

            // If no receipt contains the article, an error is shown and the invoice window stays
            // closed.
            if ( receipts.Count  == 0 )
            {
                MessageService.ShowError( CultureStrings.InvoiceReceiptNotFound );
                return;
            }
           
            InvoicesController.Show(receipts.ToArray(), !skipMistake);
        }

        public void CheckClientLock(Client client)
        {
            if (client == null)
                return;

            // IsClientLocked shows the lock warning itself; this only clears the selection when
            // the client is locked. Null clients are ignored.
            bool cancel = IsClientLocked(client);
            if (cancel)
            {
                ResetState();
            }
        }

        /// <summary>
        /// Метод, предназначенный для выбора карты по её коду.
        /// </summary>
        /// <param name="cardCode">Код карты.</param>
        public bool SearchCard(string cardCode)
        {
            // An empty or null code returns false at once, without any event or change to the
            // current selection.
            if (String.IsNullOrEmpty(cardCode))
                return false;

            Hashtable eventInfo = new Hashtable();
            eventInfo.Add(CashDeskEventInfo.Code, cardCode);
            EventCenter.SendEvent(CashDeskEvents.ClosedLoopControllerBeginSearchCard, eventInfo);
            if (!Session.PermissionChecker.Check(
                CashDeskPermissions.GetPermission(CashierPermissions.AccessClientList)))
            {
                eventInfo.Add(CashDeskEventInfo.ErrorMessage, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.ClosedLoopControllerDeniedSearchCard, eventInfo);
                return false;
            }


            // The card is stored before the checks below, so on failure ResetState clears it again
            // through the CurrentClient setter.
            CurrentCard = LoadCardByCode(cardCode);
            // An unknown card and a locked card each show a warning naming the code and clear the
            // whole selection.
            if (CurrentCard == null)
            {
                string msg = String.Format(CultureStrings.CardNotFound, cardCode);
                MessageService.ShowWarning(msg, CultureStrings.WarningCaption);
                ResetState();
            }
            else if (CurrentCard.Locked)
            {
                string msg = String.Format(CultureStrings.CardIsLocked, cardCode);
                MessageService.ShowWarning(msg, CultureStrings.WarningCaption);
                ResetState();
            }
            else
            {
                // карта найдена
                Client client = LoadClient(CurrentCard.ClientID);

                // The card's owner is loaded by ID; a locked owner clears the selection, otherwise
                // the owner becomes the current client while the found card stays selected.
                if (IsClientLocked(client))
                    ResetState();
                else
                    CurrentClient = client;
            }
            // Reports success by the final client, so it is also false when account loading failed
            // and reset the client inside the setter.
            return CurrentClient != null;
        }

        public bool IsInvoiceToScreenAccessible()
        {
            // True only after PrintInvoiceToScreen has built an order for the current client.
            return invoiceToScreen != null;
        }

        public bool IsOpenAccountsAccessible()
        {
            // Opening accounts is offered only when a base currency is set and the client has no
            // basic account yet.
            if (CurrentClient == null)
                return false;

            return BaseCurrencyID.HasValue && BasicAccount == null;
        }

        public bool IsChargeAccountAccessible()
        {
            if (CurrentClient == null)
                return false;

            // Charging needs a base currency and a basic account that is either a deposit account
            // or non-local. Because IsNotActualBasicAccount is false for non-local accounts, only
            // a local deposit account can be refused here, and only once it is too old.
            if (BaseCurrencyID.HasValue)
                if (BasicAccount != null && (IsDepositAccount(BasicAccount) || (!BasicAccount.IsLocal)))
                    return !IsNotActualBasicAccount();

            return false;
        }

        public bool IsCloseAccountsAccessible()
        {
            if (CurrentClient == null)
                return false;

            // Closing is allowed for any local basic account, and for a non-local one only when it
            // is a deposit account and the IsDepositLifted profile flag is set.
            return BaseCurrencyID.HasValue && BasicAccount != null &&
                   (BasicAccount.IsLocal || (IsDepositAccount(BasicAccount) && Profile.Parameters[CashPvg.IsDepositLifted]));
        }

        public bool IsServicesAccessible()
        {
            if (CurrentClient == null)
                return false;

            // Requires a selected card as well as a client, because the services window is given
            // the card.
            return IsCardSpecified && (IsChargeAccountAccessible() || IsCloseAccountsAccessible());
        }

        public bool IsPrintReportAccessible()
        {
            if (CurrentClient == null)
                return false;

            // Printing a report, printing to screen and showing details all share one rule: a
            // client, a base currency and a basic account.
            return BaseCurrencyID.HasValue && BasicAccount != null;
        }

        public bool IsPrintToScreenAccessible()
        {
            if (CurrentClient == null)
                return false;

            return BaseCurrencyID.HasValue && BasicAccount != null;
        }

        public bool IsDetailsAccessible()
        {
            if (CurrentClient == null)
                return false;

            return BaseCurrencyID.HasValue && BasicAccount != null;
        }

        public bool IsCreditBasicAccount()
        {
            // Any non-deposit basic account counts as credit here; the null check comes first
            // because IsDepositAccount throws on null.
            return BasicAccount != null && !IsDepositAccount(BasicAccount);
        }

        public bool IsLocalBasicAccount()
        {
            if (CurrentClient == null)
                return false;

            return BasicAccount != null && BasicAccount.IsLocal;
        }

        /// <summary>
        /// Tells whether a local basic account has been open at least the configured number of
        /// days; missing and non-local accounts are never counted as stale.
        /// </summary>
        public bool IsNotActualBasicAccount()
        {
            if (BasicAccount == null)
                return false;

            if (!BasicAccount.IsLocal)
                return false;

            // The refund age in days comes from the profile, defaulting to 1 when the setting is
            // missing.
            int days = Profile.Parameters.GetIntParameter(CashPvg.NonActualDaysRefund) ?? 1;
            // Converts the account's age into whole hours by dividing ticks by 36,000,000,000, the
            // number of 100-nanosecond ticks in one hour; the remainder is dropped.
            long hours = (DateTime.Now.Subtract(BasicAccount.OpenTime).Ticks/36000000000);
            // With the default of 1 day the threshold is 24 hours: an account open 23 hours 59
            // minutes gives 23 and is current, while one open 24 hours gives 24 and is stale.
            return hours >= days*24;
        }

        #endregion actions controlling

        #region private members

        /// <summary>
        /// Updates the given account object in place from the server and returns that same
        /// instance, so callers and this controller's fields see the new values.
        /// </summary>
        private Account RefreshAccountData(Account targetAccount)
        {
            // Null in gives null out, so optional bonus and pawning accounts can be passed without
            // checks.
            if (targetAccount == null)
                return null;
            Account accountData = null;
            try
            {
                // The server call runs inside a wait dialog; accountData is assigned inside the
                // delegate and checked after ShowWait returns.
                Presenter.ShowWait(CultureStrings.ProcessingServerWait, delegate { accountData = AccountService.GetAccountData(targetAccount.AccountID); });
                // A missing server record is turned into an exception so that it goes through the
                // same message handling as a communication error.
                if (accountData == null)
                    throw new ArgumentException("Account not found");
                // Copies only the balance, dates, comment, block, closed and credit-limit fields;
                // IDs, type and currency are kept from the local object.
                targetAccount.AccountSum = accountData.AccountSum;
                targetAccount.CloseTime = accountData.CloseTime;
                targetAccount.Comment = accountData.Comment;
                targetAccount.IsBlocked = accountData.IsBlocked;
                targetAccount.IsClosed = accountData.IsClosed;
                targetAccount.MaxCredit = accountData.MaxCredit;
                targetAccount.OpenTime = accountData.OpenTime;
            }
            catch (Exception ex)
            {
                // When the error wraps another, the inner exception is shown, as it usually
                // carries the actual cause.
                if (ex.InnerException == null)
                {
                    MessageService.ShowAndLogException(ex);
                }
                else
                {
                    MessageService.ShowAndLogException(ex.InnerException);
                }
            }
            // Failures do not propagate: the caller receives the account with its previous values
            // after the cashier has seen the error.
            return targetAccount;
        }

        /// <summary>
        /// The selected card, also published to shared data under the "DCard" key on every
        /// assignment, null included.
        /// </summary>
        private DCard CurrentCard
        {
            get { return currentCard; }
            set
            {
                currentCard = value;

                ApplicationConroller.SharedData.AddOrUpdate("DCard", currentCard);
            }
        }

        private bool IsCardSpecified
        {
            get { return CurrentCard != null; }
        }

        /// <summary>
        /// The base currency comes from the profile; when it is missing, accounts are not loaded
        /// and most actions are unavailable.
        /// </summary>
        private int? BaseCurrencyID
        {
            get { return Profile.CurrencyId; }
        }

        /// <summary>
        /// Throws for null, so callers check the account first.
        /// </summary>
        private bool IsDepositAccount(Account account)
        {
            if (account == null)
                throw new ArgumentNullException("Account");

            return account.AccountTypeValue == AccountTargetType.DepositCard;
        }

        /// <summary>
        /// Shows the client-locked warning with the client's name as a side effect of returning
        /// true; null is treated as not locked.
        /// </summary>
        private bool IsClientLocked(Client client)
        {
            if (client != null && client.Locked)
            {
                string msg = string.Format(CultureStrings.ClientIsLocked, client.ClientName);
                MessageService.ShowWarning(msg, CultureStrings.WarningCaption);
                return true;
            }
            return false;
        }

        private DCard LoadCardByCode(string code)
        {
            return Session.GetGateway<IDCardGateway>().LoadByCode(code);
        }

        private Client LoadClient(int ID)
        {
            // Loading a client always drops the cached on-screen invoice, even before the client
            // is assigned.
            invoiceToScreen = null;
            return Session.GetGateway<IClientGateway>().LoadByID(ID);
        }

        /// <summary>
        /// Posts an add document for the given amount to the basic account; a zero amount, a closed
        /// account or a blocked account stops it, the last two with a warning, and a missing
        /// account throws.
        /// </summary>
        private void RefundSum(Money money)
        {
            if (money == new Money(0))
                return;
            if (BasicAccount == null)
                throw new ArgumentNullException("BasicAccount");

            if (BasicAccount.IsClosed)
            {
                MessageService.ShowWarning(CultureStrings.AccountIsClosed);
                return;
            }

            if (BasicAccount.IsBlocked)
            {
                MessageService.ShowWarning(CultureStrings.AccountIsBlocked);
                return;
            }

            try
            {
                // Each document gets a new Guid and is stamped with this cash desk's area and
                // system IDs from the profile; the amount is passed as a decimal.
                var refundDoc = new AddDocument(AccountDocSource.Client, Guid.NewGuid(), BasicAccount.AccountID, money.DecimalAmount) { SAreaID = Profile.SareaId, SystemID = Profile.CashDeskId };

                AccountService.ProcessDocument(refundDoc, false);
            }
            catch (Exception ex)
            {
                MessageService.ShowAndLogException(ex);
            }
        }

        /// <summary>
        /// Posts a payment refund document tied to an earlier document ID; zero amounts are skipped
        /// and any service error is shown and logged, not rethrown.
        /// </summary>
        private void RefundSum(Guid docIDToRefund, Money money)
        {
            if (money == new Money(0))
                return;

            try
            {
                var refundDoc = new PaymentRefundDocument(AccountDocSource.Client, Guid.NewGuid(), docIDToRefund, money.DecimalAmount) { SAreaID = Profile.SareaId, SystemID = Profile.CashDeskId };

                AccountService.ProcessDocument(refundDoc, false);
            }
            catch (Exception ex)
            {
                MessageService.ShowAndLogException(ex);
            }
        }

        private RefundReceiptCaption[] CreateInvoice(bool createReceipts)
        {
            OfflineReceiptDataSet offlineDataSet;
            return CreateInvoice(createReceipts, out offlineDataSet);
        }

        /// <summary>
        /// Gathers the account document IDs of the current client, fetches the receipts behind
        /// them, and turns each matching sale header into a refund caption; receipts are attached
        /// only when asked.
        /// </summary>
        private RefundReceiptCaption[] CreateInvoice(bool createReceipts, out OfflineReceiptDataSet offlineDataSet)
        {
            Presenter.SetWaitText(CultureStrings.LoadingReceiptData);

            var guidList = new List<Guid>();

            var captionList = new List<RefundReceiptCaption>();

            // The lookup depth in hours must be configured; calling Value on a missing setting
            // throws InvalidOperationException.
            int clientDepth = Profile.Parameters.GetIntParameter(CashPvg.ClientDepthByInvoice) .Value;
            DateTime now = DateTime.Now;
            // For example, a depth of 48 gives a window from two days ago up to now.
            DateTime beginDate = now.AddHours( -clientDepth ); 

            // The result is not used directly; the call updates BasicAccount in place before its
            // fields are read below.
            RefreshAccountData(BasicAccount);
            int? parameter = Profile.Parameters.GetIntParameter(CashPvg.MainAccountTypeID);

            if (!parameter.HasValue)
            {
                throw new MPControllerException(CultureStrings.MainAccountTypeNotSpecify);
            }

            int mainAccountTypeID = Profile.Parameters.GetIntParameter(CashPvg.MainAccountTypeID).Value;

            // The time window is applied only to non-local accounts with a positive depth; local
            // accounts, or a depth of zero or less, take the whole document history.
            if ( ! BasicAccount.IsLocal && clientDepth > 0  )
                guidList.AddRange( AccountService.GetAccountDocID(BasicAccount.ClientID, BasicAccount.AccountTypeID, BasicAccount.CurrencyID, beginDate, now) );
            else
                guidList.AddRange(AccountService.GetAccountDocID(BasicAccount.ClientID, BasicAccount.AccountTypeID, BasicAccount.CurrencyID));

            AccountType accountType = Session.GetGateway<IAccountTypeGateway>().LoadByID(mainAccountTypeID);
            // For a deposit main type the bonus account's documents are merged in, using the same
            // window rule decided by the basic account.
            if (accountType.IsTypeDeposit)
            {
                Guid[] bonusGuidList;

                if (!BasicAccount.IsLocal && clientDepth > 0)
                    bonusGuidList = AccountService.GetAccountDocID(BonusAccount.ClientID, BonusAccount.AccountTypeID, BonusAccount.CurrencyID, beginDate, now);
                else
                    bonusGuidList = AccountService.GetAccountDocID(BonusAccount.ClientID, BonusAccount.AccountTypeID, BonusAccount.CurrencyID);

                foreach (Guid id in bonusGuidList)
                {
                    // Contains keeps the list free of duplicates when a document touches both
                    // accounts, so each receipt is requested once.
                    if (!guidList.Contains(id))
                        guidList.Add(id);
                }
            }

            Presenter.SetWaitText(CultureStrings.LoadingReceiptData);
            // A single call fetches receipt data for all collected IDs as an offline dataset.
            offlineDataSet = OnlineServiceManager.RefundRec.GetReceiptData(guidList.ToArray());

            Presenter.SetWaitText(CultureStrings.CreatingInvoice);
            // Keeps only sales rows whose SalesTag is 2, sorted by SalesTime, so captions come out
            // in time order.
            var dataView = new DataView(offlineDataSet.SALES,
                                        string.Format("{0}={1}", SyncConst.Sales.SalesTag, 2),
                                        SyncConst.Sales.SalesTime, DataViewRowState.CurrentRows);


            for (int i = 0; i < dataView.Count; i++)
            {
                captionList.Add(new RefundReceiptCaption((OfflineReceiptDataSet.SALESRow) dataView[i].Row));
            }

            // When asked, each caption gets a refund Receipt loaded from the same offline dataset;
            // RefundPosition asks for none and builds only the ones it needs.
            if (createReceipts)
            {
                var invoiceReceiptController = new InvoiceReceiptController(Session);
                foreach (RefundReceiptCaption cp in captionList)
                {
                    var r = new Receipt(invoiceReceiptController,
                                        Receipt.ReceiptType.Refund,
                                        ActionDocumentService.UniqueInstance.
                                            InvoiceRefundReceiptActionDocument.SlotNumber,
                                        true, cp.SystemType);

                    r.LoadOfflineData(offlineDataSet, cp,
                                      ActionDocumentService.UniqueInstance.
                                          InvoiceRefundReceiptActionDocument.SlotNumber);

                    cp.Receipt = r;
                }
            }

            // Returns an empty array when no tagged sales were found; callers check for that.
            return captionList.ToArray();
        }

        private DocumentForPrint CreateClientOrder()
        {
            // Features of the fiscal printer are passed to the document creator, which formats the
            // order for that printer.
            PrinterFeatures printerFeatures = DeviceManager.PrintManager.GetPrinterFeatures(PrinterType.Fiscal);

            var controller = new PrintController(Session);
            var docCreator = new PrintDocumentCreator(Session.PermissionChecker, controller, controller, Profile);

            DocumentForPrint clientOrder;

            // A deposit-card basic account loads sales through the deposit closing controller;
            // every other type goes through the credit one.
            if (BasicAccount.AccountTypeValue == AccountTargetType.DepositCard)
            {
                var closeController = new CloseDepositAccountController(Session);
                clientOrder = closeController.LoadClientSales(
                    RefreshAccountData(BasicAccount),
                    RefreshAccountData(BonusAccount),
                    RefreshAccountData(PawningAccount));
            }
            else
            {
                var closeController = new CloseCreditAccountController(Session);
                clientOrder = closeController.LoadClientSales(
                    RefreshAccountData(BasicAccount),
                    RefreshAccountData(BonusAccount),
                    RefreshAccountData(PawningAccount));
            }

            // The order is built from the loaded sales together with the current client and basic
            // account.
            return docCreator.CreateClientOrder(clientOrder, printerFeatures, CurrentClient, BasicAccount);
        }

        /// <summary>
        /// Asks the server for the client's account totals and returns the amount the invoice
        /// receipts are expected to add up to, used by ShowInvoices.
        /// </summary>
        private Money GetReceiptSum()
        {
            Money spentBasic;
            Money currencyAmountBasic;
            Money spentBonus;
            Money currencyAmountBonus;
            Money depositCurrencyAmountBasic;
            Money depositSpentBasic;
            Money depositCurrencyAmountBonus;
            Money depositSpentBonus;
            Money accountSumma;

            int? parameter = Profile.Parameters.GetIntParameter(CashPvg.MainAccountTypeID);

            if (!parameter.HasValue)
            {
                throw new MPControllerException(CultureStrings.MainAccountTypeNotSpecify);
            }

            int mainAccountTypeID = Profile.Parameters.GetIntParameter(CashPvg.MainAccountTypeID).Value;

            // Gets the basic account's total amount and amount spent through out parameters.
            AccountService.GetAccountSum(BasicAccount.ClientID, BasicAccount.AccountTypeID, BasicAccount.CurrencyID,
                                         out currencyAmountBasic, out spentBasic);

            AccountType accountType = Session.GetGateway<IAccountTypeGateway>().LoadByID(mainAccountTypeID);
            // For a credit main type the expected total is amount minus spent; for example 500
            // charged and 200 spent gives 300.
            if (accountType.IsTypeCredit)
            {
                accountSumma = currencyAmountBasic - spentBasic;
            }
            else
            {
                // For a deposit type, overall and reservation-only sums are fetched for both the
                // bonus and the basic account.
                AccountService.GetAccountSum(BonusAccount.ClientID, BonusAccount.AccountTypeID, BonusAccount.CurrencyID,
                                             out currencyAmountBonus, out spentBonus);

                AccountService.GetAccountSum(BonusAccount.ClientID, BonusAccount.AccountTypeID, BonusAccount.CurrencyID,
                                             (int)AccountOperationType.Reservation, out depositCurrencyAmountBonus, out depositSpentBonus);

                AccountService.GetAccountSum(BasicAccount.ClientID, BasicAccount.AccountTypeID, BasicAccount.CurrencyID, (int)AccountOperationType.Reservation, 
                    out depositCurrencyAmountBasic, out depositSpentBasic);

                // Reserved spending is taken out of the spent amount before subtracting. Basic:
                // 1000 amount, 400 spent of which 100 reserved gives 1000 - 300 = 700; bonus: 50,
                // 20, 0 gives 30; the total is 730.
                Money basicDiff = currencyAmountBasic - (spentBasic - depositSpentBasic);
                Money bonusDiff = currencyAmountBonus - (spentBonus - depositSpentBonus);
                accountSumma = basicDiff + bonusDiff;
            }

            return accountSumma;
        }

        /// <summary>
        /// Client finder, built on first use and wired to its own hide handler, which takes over
        /// the chosen client.
        /// </summary>
        private FindClientController FindClientController
        {
            get
            {
                if (findClientController == null)
                {
                    findClientController = new FindClientController(Session);
                    // Because subscription happens only at creation, showing the finder again
                    // never adds a second handler.
                    findClientController.ControllerHide += FindClientController_ControllerHide;
                }
                return findClientController;
            }
        }

        /// <summary>
        /// Every other child controller follows the same pattern: one instance per screen, created
        /// with the session and subscribed to OnControllerHide once.
        /// </summary>
        private OpenCreditLoopController OpenCreditLoopController
        {
            get
            {
                if (openCreditLoopController == null)
                {
                    openCreditLoopController = new OpenCreditLoopController(Session);
                    openCreditLoopController.ControllerHide += OnControllerHide;
                }
                return openCreditLoopController;
            }
        }

        private OpenDepositLoopController OpenDepositLoopController
        {
            get
            {
                if (openDepositLoopController == null)
                {
                    openDepositLoopController = new OpenDepositLoopController(Session);
                    openDepositLoopController.ControllerHide += OnControllerHide;
                }
                return openDepositLoopController;
            }
        }

        private ChargeLoopController ChargeLoopController
        {
            get
            {
                if (chargeLoopController == null)
                {
                    chargeLoopController = new ChargeLoopController(Session);
                    chargeLoopController.ControllerHide += OnControllerHide;
                }
                return chargeLoopController;
            }
        }

        private CloseCreditAccountController CloseCreditAccountController
        {
            get
            {
                if (closeCreditAccountController == null)
                {
                    closeCreditAccountController = new CloseCreditAccountController(Session);
                    closeCreditAccountController.ControllerHide += OnControllerHide;
                }
                return closeCreditAccountController;
            }
        }

        private CloseDepositAccountController CloseDepositAccountController
        {
            get
            {
                if (closeDepositAccountController == null)
                {
                    closeDepositAccountController = new CloseDepositAccountController(Session);
                    closeDepositAccountController.ControllerHide += OnControllerHide;
                }
                return closeDepositAccountController;
            }
        }

        private InvoicesController InvoicesController
        {
            get
            {
                if (invoicesController == null)
                {
                    invoicesController = new InvoicesController(Session);
                    invoicesController.ControllerHide += OnControllerHide;
                }
                return invoicesController;
            }
        }

        private AdditionalServicesController AdditionalServicesController
        {
            get
            {
                if (additionalServicesController == null)
                {
                    additionalServicesController = new AdditionalServicesController(Session);
                    additionalServicesController.ControllerHide += OnControllerHide;
                }
                return additionalServicesController;
            }
        }

        /// <summary>
        /// Runs when the client finder closes: a chosen client replaces the current one, while
        /// closing without a choice keeps the current selection.
        /// </summary>
        private void FindClientController_ControllerHide(object sender, EventArgs args)
        {
            FindClientController controller = sender as FindClientController;
            if (controller != null)
                if (controller.SelectedClient != null)
                {
                    // обнуляем, чтобы, при необходимости, не использовали
                    // карту другого клиента
                    CurrentCard = null;
                    // The card is cleared first because the CurrentClient setter clears the card
                    // only for null, and the old card would otherwise stay with the new client.
                    CurrentClient = controller.SelectedClient;
                }
            // The return event is sent whether or not a client was chosen.
            EventCenter.SendEvent(CashDeskEvents.ClosedLoopControllerReturnedFromShowClientList);
        }

        /// <summary>
        /// Forwards a closing child's FormResult to ChildFormClosed subscribers; senders that are
        /// not IGuiController are ignored.
        /// </summary>
        private void OnControllerHide(object sender, EventArgs args)
        {
            IGuiController activeForm = (sender as IGuiController);
            if (activeForm != null)
                OnChildFormClosed(new FormResultEventArgs(activeForm.FormResult));
        }

        /// <summary>
        /// Created once from the profile's host setting and timeout, then reused.
        /// </summary>
        private IAccountService AccountService
        {
            get
            {
                if (accountService == null)
                {
                    int time;
                    int? parameter = Profile.Parameters.GetIntParameter(CashPvg.ProcessingCenterTimeOut);
                    // The timeout defaults to 5 when the profile has no value for it.
                    time = parameter ?? 5;
                    accountService = AccountFactory.CreateRemoteService(Profile.Parameters[CashSPvg.ProcessingCenterHost],
                                                                        time
                                                                        );
                }
                return accountService;
            }
        }

        /// <summary>
        /// Clears all three accounts and then fills them from the server for the current client;
        /// the clearing comes first so an account of a previous client never survives.
        /// </summary>
        private void LoadCurrentClientAccounts()
        {
            // сбрасываем счета
            BasicAccount = null;
            BonusAccount = null;
            PawningAccount = null;

            // если клиент не указан, или не указана валюта
            if (CurrentClient == null || !BaseCurrencyID.HasValue)
                return;

            // The server returns the client's accounts; the true argument is passed unchanged to
            // LoadAccounts.
            try
            {
                Account[] accounts = null;
                Presenter.ShowWait(CultureStrings.ProcessingServerWait,
                                   delegate
                                       {
                                           accounts = AccountService.LoadAccounts(CurrentClient.ClientID, true);
                                       });

                // No accounts at all is a valid state that leaves all three null, which later
                // enables opening accounts.
                if (accounts == null || accounts.Length == 0) // счетов не найдено
                    return;

                // Only base-currency accounts are considered, and each is matched against the
                // three configured type IDs; when several accounts match one type, the last in the
                // array wins.
                for (int i = 0; i < accounts.Length; i++)
                {
                    // текущие ID берем из профиля

                    if (accounts[i].CurrencyID == BaseCurrencyID.Value)
                    {
                        // сопоставление базового типа счёта из профиля и типа счёта текущ
                        // элемента из списка счетов
                        if (accounts[i].AccountTypeID ==
                            Profile.Parameters.GetIntParameter(CashPvg.MainAccountTypeID))
                            BasicAccount = accounts[i];
                        // Comparing with a nullable parameter is false when the setting is
                        // missing, so that account simply stays null.
                        if (accounts[i].AccountTypeID ==
                            Profile.Parameters.GetIntParameter(CashPvg.BonusAccountTypeID))
                            BonusAccount = accounts[i];
                        if (accounts[i].AccountTypeID ==
                            Profile.Parameters.GetIntParameter(CashPvg.PawningAccountTypeID))
                            PawningAccount = accounts[i];
                    }
                }
            }
            catch (Exception ex)
            {
                // A load error is shown and logged, unwrapping an inner exception if present.
                if (ex.InnerException == null)
                {
                    MessageService.ShowAndLogException(ex);
                }
                else
                {
                    MessageService.ShowAndLogException(ex.InnerException);
                }
                // Clears the client through its setter, which re-enters this method; that nested
                // call returns early because the client is now null.
                CurrentClient = null;
            }
        }

        /// <summary>
        /// Checks the profile's account settings in a fixed order and stops at the first problem,
        /// showing a settings warning and returning false; true means all checks passed.
        /// </summary>
        private bool IsSystemTypesCorrect()
        {
            int basicAccountTypeID;
            int bonusAccountTypeID;
            int pawningAccountTypeID;

            int? parameter = Profile.Parameters.GetIntParameter(CashPvg.MainAccountTypeID);

            // The basic, bonus and pawning type IDs must all be present before their types are
            // loaded.
            if (!parameter.HasValue)
            {
                MessageService.ShowWarning(CultureStrings.BasicAccountTypeNotSpecify, CultureStrings.SettingsError);
                return false;
            }

            int? parameter2 = Profile.Parameters.GetIntParameter(CashPvg.BonusAccountTypeID);

            if (!parameter2.HasValue)
            {
                MessageService.ShowWarning(CultureStrings.BonusAccountTypeNotSpecify, CultureStrings.SettingsError);
                return false;
            }

            int? parameter3 = Profile.Parameters.GetIntParameter(CashPvg.PawningAccountTypeID);

            if (!parameter3.HasValue)
            {
                MessageService.ShowWarning(CultureStrings.PawningAccountTypeNotSpecify, CultureStrings.SettingsError);
                return false;
            }

            basicAccountTypeID = Profile.Parameters.GetIntParameter(CashPvg.MainAccountTypeID).Value;
            bonusAccountTypeID = Profile.Parameters.GetIntParameter(CashPvg.BonusAccountTypeID).Value;
            pawningAccountTypeID = Profile.Parameters.GetIntParameter(CashPvg.PawningAccountTypeID).Value;

            AccountType basicAccountType = Session.GetGateway<IAccountTypeGateway>().LoadByID(basicAccountTypeID);

            if (basicAccountType == null) // базовый тип не найден по id
            {
                MessageService.ShowWarning(
                    string.Format(CultureStrings.BasicAccountTypeNotExist, basicAccountTypeID), CultureStrings.SettingsError);
                return false;
            }

            // A deposit basic type needs the charge article setting, checked right after the basic
            // type is found.
            if (basicAccountType.IsTypeDeposit)
            {
                int? parameterNotNull = Profile.Parameters.GetIntParameter(CashPvg.WorkArtForCharge);
                if (parameterNotNull == null)
                {
                    MessageService.ShowWarning(CultureStrings.ChargeAccountArtNotSpecify, CultureStrings.SettingsError);
                    return false;                                   
                }
            }

            AccountType bonusAccountType = Session.GetGateway<IAccountTypeGateway>().LoadByID(bonusAccountTypeID);

            if (bonusAccountType == null) // бонусный тип не найден по id
            {
                MessageService.ShowWarning(
                    string.Format(CultureStrings.BonusAccountTypeNotExist, bonusAccountTypeID), CultureStrings.SettingsError);
                return false;
            }

            // The bonus type must exist and must not be a credit type.
            if (bonusAccountType.IsTypeCredit) // указанный бонусный счет является кредитным?
            {
                MessageService.ShowWarning(CultureStrings.BonusTypeIsCredit, CultureStrings.SettingsError);
                return false;
            }

            AccountType pawningAccountType = Session.GetGateway<IAccountTypeGateway>().LoadByID(pawningAccountTypeID);

            if (pawningAccountType == null) // залоговый тип не найден
            {
                MessageService.ShowWarning(
                    string.Format(CultureStrings.PawningAccountTypeNotExist, pawningAccountTypeID), CultureStrings.SettingsError);
                return false;
            }

            // The three type IDs must be pairwise different, because LoadCurrentClientAccounts
            // sorts accounts into the three fields by type ID.
            if (basicAccountTypeID == bonusAccountTypeID) // базовый тип равен бонусному типу
            {
                MessageService.ShowWarning(CultureStrings.BasicTypeSameBonusType, CultureStrings.SettingsError);
                return false;
            }

            if (basicAccountTypeID == pawningAccountTypeID) // базовый тип равен залоговому типу
            {
                MessageService.ShowWarning(CultureStrings.BasicTypeSamePawningType, CultureStrings.SettingsError);
                return false;
            }

            if (bonusAccountTypeID == pawningAccountTypeID) // бонусный тип равен залоговому типу
            {
                MessageService.ShowWarning(CultureStrings.BonusTypeSamePawningType, CultureStrings.SettingsError);
                return false;
            }


            // When pawning is enabled, the pawning type must match the basic type in both type and
            // kind, and a pawning article must be set.
            if (IsGettingPawningAccessible)
            {
                if (basicAccountType.AccountTypeValue != pawningAccountType.AccountTypeValue) // базовый тип не равен залоговому типу
                {
                    MessageService.ShowWarning(CultureStrings.BasicTypeNotSamePawningType, CultureStrings.SettingsError);
                    return false;
                }

                if (basicAccountType.AccountKindValue != pawningAccountType.AccountKindValue) // вид базового счёта не равен виду залогового
                {
                    MessageService.ShowWarning(CultureStrings.BasicTypeNotSamePawningType2, CultureStrings.SettingsError);
                    return false;
                }

                int? parameterNotNull = Profile.Parameters.GetIntParameter(CashPvg.PawningArticleID);
                if (parameterNotNull == null)
                {
                    MessageService.ShowWarning(CultureStrings.PawningArtNotSpecify, CultureStrings.SettingsError);
                    return false;
                }
            }

            // The not-found article setting is needed in every configuration.
            int? notFoundArticleParameter = Profile.Parameters.GetIntParameter(CashPvg.NotFoundArticleID);

            if (notFoundArticleParameter == null)
            {
                MessageService.ShowWarning(CultureStrings.NotFoundArtNotSpecify, CultureStrings.SettingsError);
                return false;
            }

            // Reached only when every check above has passed.
            return true;
        }

        #endregion private members
    }
}
