/*
 * Drives the cash-desk account screen: it holds the selected client and account, checks cashier
 * permissions before each action, and opens child controllers for client search, account search,
 * account opening and balance movements. Setting CurrentClient publishes the client to shared
 * data, sends an event-center notification, then loads that client's account into CurrentAccount,
 * which sends its own notification and raises FindAccount, so the account follows the client.
 * Account data comes from a remote account service created on first use from profile parameters,
 * and each remote call runs inside the presenter's wait display. Each guarded action first sends
 * its "show" event, then checks the permission; on failure it adds a log entry, sends a
 * "permission denied" event and stops. Errors from remote calls are shown and logged, and the
 * client is then cleared, which also clears the account.
 */
using System;
using System.Collections;

using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.CommonUnits.DataAccess;

using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Entities.Objects;
using QuaneRen.MP2003.Entities.Filters;

using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;
using QuaneRen.MP2003.ProcessingCenter.Gateways;
using QuaneRen.MP2003.ProcessingCenter.Service;

using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.Client;

using QuaneRen.Devices.BankTerminals;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Accounts
{
    using Client = QuaneRen.MP2003.Entities.Client;

    /// <summary>
    /// Account controller for cash desk service
    /// </summary>
    public class AccountsController : GuiController<IAccountsPresenter>
    {
        #region Fields

        /// <summary>
        /// Assigned only inside the CurrentClient setter; other code goes through the property so
        /// shared data, events and the dependent account stay in step.
        /// </summary>
        private Client    currentClient    = null;
        /// <summary>
        /// Assigned only inside the CurrentAccount setter, which sends the account-changed
        /// notification and raises FindAccount.
        /// </summary>
        private Account   currentAccount   = null;

        /// <summary>
        /// Child controllers are created on first use by the matching private properties below,
        /// which subscribe their ControllerHide handlers once; the same instance is reused for
        /// every later show.
        /// </summary>
        private FindClientController    findClientController  = null;
        private FindAccountController   findAccountController = null;
        private OpenAccountController   openAccountController = null;
        private MovementAccountController    movementAccountController = null;

        /// <summary>
        /// Created on first access by the AccountService property and kept for the life of this
        /// controller.
        /// </summary>
        private IAccountService accountService = null;

        /// <summary>
        /// Backing delegates for the public add/remove events; they are raised only through the
        /// protected On... methods.
        /// </summary>
        private event EventHandler<FindClientEventArgs>  findClientEvent;
        private event EventHandler<FindAccountEventArgs> findAccountEvent;
        private event EventHandler<FormResultEventArgs>  childFormResultEvent;

        #endregion

        #region Ctor(s)

        public AccountsController(ISession session) : base(session) { }

        #endregion

        #region Events and EventReceivers

        protected virtual void OnFindClient(FindClientEventArgs args)
        {
            // Copied to a local first, so a handler removed between the null check and the call
            // cannot make the invocation hit null.
            EventHandler<FindClientEventArgs> findClientEvent = this.findClientEvent;
            if (findClientEvent != null)
                findClientEvent(this, args);
        }

        protected virtual void OnFindAccount(FindAccountEventArgs args)
        {
            EventHandler<FindAccountEventArgs> findAccountEvent = this.findAccountEvent;
            if (findAccountEvent != null)
                findAccountEvent(this, args);
        }

        protected virtual void OnChildFormClosed(FormResultEventArgs args)
        {
            EventHandler<FormResultEventArgs> childFormResultEvent = this.childFormResultEvent;
            if (childFormResultEvent != null)
                childFormResultEvent(this, args);
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Raised through OnChildFormClosed when the open-account or movement controller hides,
        /// carrying that controller's FormResult.
        /// </summary>
        public event EventHandler<FormResultEventArgs> ChildFormClosed
        {
            add { childFormResultEvent += value; }
            remove { childFormResultEvent -= value; }
        }

        public event EventHandler<FindClientEventArgs> FindClient
        {
            add { findClientEvent += value; }
            remove { findClientEvent -= value; }
        }

        public event EventHandler<FindAccountEventArgs> FindAccount
        {
            add { findAccountEvent += value; }
            remove { findAccountEvent -= value; }
        }

        /// <summary>
        /// The show event is sent before the permission check, so listeners see every attempt,
        /// including denied ones; the same parameters table is then reused for the denial event
        /// with the log entry added.
        /// </summary>
        public override void Show()
        {
            Hashtable parameters = new Hashtable();
            EventCenter.SendEvent(CashDeskEvents.OnAccountFormShow, parameters);
            if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.AccountAccess)))
            {
                parameters.Add(CashDeskEventInfo.Log, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.OnAccountFormShowPermissionDenied, parameters);
                return;
            }

            //Controller
            base.Show();

            // Alert
            string msg = String.Empty;
            // After the form is shown, a single warning lists what the profile lacks: with both
            // missing the text is LimitedMode + BaseCurrency + "; " + LoyaltyClub + ".", with one
            // missing only that part and the period.
            if (!BaseCurrencyID.HasValue)
            {
                msg = CultureStrings.BaseCurrency;
            }
            if (!LoyaltyClubID.HasValue)
            {
                if (msg != String.Empty)
                    msg += "; ";
                msg += CultureStrings.LoyaltyClub;
            }
            if (msg != String.Empty)
            {
                MessageService.ShowWarning(CultureStrings.LimitedMode + msg + ".", CultureStrings.WarningCaption);
            }
        }

        /// <summary>
        /// Removes the "Client" entry that the CurrentClient setter stored, so other parts of the
        /// application no longer see this client once the form is hidden.
        /// </summary>
        public override void Hide()
        {
            ApplicationConroller.SharedData.Delete("Client");

            base.Hide();
        }

        public void Exit()
        {
            EventCenter.SendEvent(CashDeskEvents.OnAccountFormExit, new Hashtable());
            Hide();
        }

        public Client CurrentClient
        {
            get { return currentClient; }
            // Order matters: field, shared data, event center, dependent account, then FindClient;
            // FindClient fires last, after FindAccount, so its subscribers already see the new
            // account.
            private set
            {
                currentClient = value;

                //Shared data
                ApplicationConroller.SharedData.AddOrUpdate("Client", currentClient);

                // EventCenter
                Hashtable parameters = new Hashtable();
                parameters.Add(CashDeskEventInfo.Client, currentClient);
                EventCenter.SendEvent(CashDeskEvents.OnAccountFormCurrentClientChanged, parameters);

                if (currentClient == null)
                {
                    CurrentAccount = null;
                }
                else
                {
                    // Picks the client's account, preferring the profile's bonus account type; if
                    // the load fails, GetBasicAccount sets CurrentClient to null and re-enters
                    // this setter, so the field is null and the FindClient event below reports
                    // null.
                    CurrentAccount = GetBasicAccount(currentClient.ClientID, Profile.BonusAccountTypeId);
                }

                OnFindClient(new FindClientEventArgs(currentClient));
            }
        }

        /// <summary>
        /// Unlike CurrentClient, this setter does not touch shared data; the notification carries
        /// both the current client and the new account.
        /// </summary>
        public Account CurrentAccount
        {
            get { return currentAccount; }
            private set
            {
                currentAccount = value;

                Hashtable parameters = new Hashtable();
                parameters.Add(CashDeskEventInfo.Client, CurrentClient);
                parameters.Add(CashDeskEventInfo.Account, currentAccount);
                EventCenter.SendEvent(CashDeskEvents.OnAccountFormCurrentAccountChanged, parameters);

                OnFindAccount(new FindAccountEventArgs(currentAccount));
            }
        }

        /// <summary>
        /// The chosen client comes back through FindClientController_ControllerHide when the search
        /// form is hidden.
        /// </summary>
        public void ShowClientList()
        {
            Hashtable parameters = new Hashtable();
            EventCenter.SendEvent(CashDeskEvents.OnAccountFormShowClientList, parameters);
            if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.ClientFind)))
            {
                parameters.Add(CashDeskEventInfo.Log, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.OnAccountFormShowClientListPermissionDenied, parameters);
                return;
            }

            FindClientController.Show();
        }

        /// <summary>
        /// The current client, possibly null, goes both into the event and to the find-account
        /// controller; the selection returns through FindAccountController_ControllerHide.
        /// </summary>
        public void ShowFindAccountForm()
        {
            Hashtable parameters = new Hashtable();
            parameters.Add(CashDeskEventInfo.Client, CurrentClient);
            EventCenter.SendEvent(CashDeskEvents.OnAccountFormShowAccountList, parameters);
            if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.AccountFind)))
            {
                parameters.Add(CashDeskEventInfo.Log, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.OnAccountFormShowAccountListPermissionDenied, parameters);
                return;
            }

            FindAccountController.Show(CurrentClient);
        }

        /// <summary>
        /// Without a current client nothing happens, not even the show event.
        /// </summary>
        public void ShowOpenAccountForm()
        {
            if (CurrentClient == null)
            {
                return;
            }

            Hashtable parameters = new Hashtable();
            parameters.Add(CashDeskEventInfo.Client, CurrentClient);
            EventCenter.SendEvent(CashDeskEvents.OnOpenAccountShow, parameters);
            if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.AccountOpen)))
            {
                parameters.Add(CashDeskEventInfo.Log, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.OnOpenAccountShowPermissionDenied, parameters);
                return;
            }

            IAccountGateway accountGateway = Session.GetGateway<IAccountGateway>();
            // Local clients get a local account; the gateway builds a new account object for the
            // client, marked IsNew before the open-account form receives it.
            bool isLocal = CurrentClient.ClientTypeValue == ClientGrpType.LocalGroup;
            Account account = accountGateway.CreateNew(CurrentClient.ClientID, isLocal);
            account.IsNew = true;

            OpenAccountController.Show(account, CurrentClient);
        }

        /// <summary>
        /// Reloads the current account from the service before opening the movement form, so it
        /// shows current balances; assigning the result re-sends the account-changed notification.
        /// On a failed reload the client and account are cleared first.
        /// </summary>
        public void ShowChargeAccountForm()
        {
            Hashtable parameters = new Hashtable();
            parameters.Add(CashDeskEventInfo.Client, CurrentClient);
            parameters.Add(CashDeskEventInfo.Account, CurrentAccount);
            EventCenter.SendEvent(CashDeskEvents.OnChargeAccountShow, parameters);
            if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.AccountCharge)))
            {
                parameters.Add(CashDeskEventInfo.Log, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.OnChargeAccountShowPermissionDenied, parameters);
                return;
            }

            CurrentAccount = RefreshAccountData(CurrentAccount);
            // One movement controller serves charge, withdraw and shifting; the MovementType
            // argument selects the operation.
            CommonMovementAccountController.Show(CurrentAccount, CurrentClient, MovementType.Charge);
        }

        public void ShowWithdrawAccountForm()
        {
            Hashtable parameters = new Hashtable();
            parameters.Add(CashDeskEventInfo.Client, CurrentClient);
            parameters.Add(CashDeskEventInfo.Account, CurrentAccount);
            EventCenter.SendEvent(CashDeskEvents.OnWithdrawAccountShow, parameters);
            if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.AccountWithdraw)))
            {
                parameters.Add(CashDeskEventInfo.Log, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.OnWithdrawAccountShowPermissionDenied, parameters);
                return;
            }

            CurrentAccount = RefreshAccountData(CurrentAccount);
            CommonMovementAccountController.Show(CurrentAccount, CurrentClient, MovementType.Withdraw);
        }

        /// <summary>
        /// Shifting reports the account under SrcAccount rather than Account, since it is the
        /// source of the transfer.
        /// </summary>
        public void ShowShiftingAccountForm()
        {
            Hashtable parameters = new Hashtable();
            parameters.Add(CashDeskEventInfo.Client, CurrentClient);
            parameters.Add(CashDeskEventInfo.SrcAccount, CurrentAccount);
            EventCenter.SendEvent(CashDeskEvents.OnShiftAccountShow, parameters);
            if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.AccountShift)))
            {
                parameters.Add(CashDeskEventInfo.Log, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.OnShiftAccountShowPermissionDenied, parameters);
                return;
            }

            CurrentAccount = RefreshAccountData(CurrentAccount);
            CommonMovementAccountController.Show(CurrentAccount, CurrentClient, MovementType.Shifting);
        }

        /// <summary>
        /// Steps run in order: null check, show event and permission, user confirmation,
        /// zero-balance check, root-server query, then a direct close or a queued local request.
        /// </summary>
        public void CloseAccount(Account account)
        {
            if (account == null)
            {
                return;
            }

            Hashtable parameters = new Hashtable();

            parameters.Add(CashDeskEventInfo.Client, CurrentClient);
            parameters.Add(CashDeskEventInfo.Account, CurrentAccount);
            EventCenter.SendEvent(CashDeskEvents.OnCloseAccountShow, parameters);
            if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.AccountClose)))
            {
                parameters.Add(CashDeskEventInfo.Log, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.OnCloseAccountShowPermissionDenied, parameters);
                return;
            }

            // msg: (ru) "Закрыть лицевой счет №" + account.AccountNumber + "?"
            bool ok = MessageService.ShowQuestion(String.Format(CultureStrings.IsAccountClose, account.AccountNumber), CultureStrings.QuestionCaption);
            // Declining the confirmation returns without sending any further event.
            if (!ok)
            {
                return;
            }

            try
            {
                // Проверить равенство нулю балансовых сумм на всех суммарных счетах
                bool isZeroSum = CheckIsZeroSum(account);
                // Closing proceeds only when the freshly loaded balance is exactly zero; otherwise
                // a warning is shown and nothing else changes. A missing account throws from
                // CheckIsZeroSum and lands in the catch below.
                if (!isZeroSum)
                {
                    MessageService.ShowWarning(CultureStrings.AccountSumIsZero, CultureStrings.WarningCaption);
                    return;
                }

                // isRootServer is read right after ShowWait, so the code relies on ShowWait having
                // run the delegate before it returns; the same holds for every ShowWait call in
                // this class.
                bool isRootServer = false;
                Presenter.ShowWait(CultureStrings.ProcessingServerWait,
                    delegate
                    {
                        isRootServer = AccountService.GetIsRootProcessing();
                    });

                // Закрыть лицевой счет
                if (isRootServer || account.IsLocal)
                {
                    // On the root processing server, or for a local account, the service closes
                    // the account at once.
                    Presenter.ShowWait(CultureStrings.ProcessingServerWait,
                    delegate
                    {
                        this.AccountService.CloseAccount(account.AccountID, true);
                    });
                }
                else
                {
                    // Otherwise a confirmation request aimed at the Op target system is saved,
                    // tagged with Profile.SareaId and Profile.CashDeskId and holding the account
                    // ID plus a close flag converted by BoolToDbData.
                    ILocalRequestGateway requestGateway = Session.GetGateway<ILocalRequestGateway>();
                    LocalRequest localReguest = requestGateway.CreateNew(Profile.SareaId, Profile.CashDeskId);
                    localReguest.TargetSystem = LrqTargetSystem.Op;

                    localReguest.RequestType = LRQ_State.Confirmation;
                    localReguest.AddRequestItem(new RequestItem(LRQ_Code.ID, account.AccountID));
                    localReguest.AddRequestItem(new RequestItem(LRQ_Code.Close, DataMapperHelper.BoolToDbData(true)));
                    requestGateway.Save(localReguest);
                }


                // After either path the completion event goes out with the same parameters, and
                // ResetState clears the client and account.
                account.IsNew = false;
                EventCenter.SendEvent(CashDeskEvents.OnCloseAccountComplete, parameters);
                ResetState();
            }
            catch (Exception e)
            {
                // When the exception wraps another, the inner one is shown and logged instead, so
                // the user sees the cause; its message becomes the log entry of the event sent
                // next, and the client is cleared.
                if (e.InnerException == null)
                {
                    MessageService.ShowAndLogException(e);
                    parameters.Add(CashDeskEventInfo.Log, e.Message);
                }
                else
                {
                    MessageService.ShowAndLogException(e.InnerException);
                    parameters.Add(CashDeskEventInfo.Log, e.InnerException.Message);
                }
                EventCenter.SendEvent(CashDeskEvents.OnCloseAccountShowPermissionDenied, parameters);
                CurrentClient = null;
            }
        }

        /// <summary>
        /// Clearing through the setter also clears the account and the shared "Client" entry and
        /// raises all change notifications.
        /// </summary>
        public void ResetState()
        {
            CurrentClient = null;
        }

        /// <summary>
        /// A null client is ignored; a locked one gets a warning from IsClientLocked and the state
        /// is reset.
        /// </summary>
        public void CheckClientLock(Client client)
        {
            if (client == null)
            {
                return;
            }

            bool isLocked = IsClientLocked(client);

            if (isLocked)
            {
                ResetState();
            }
        }

        /// <summary>
        /// Returns true only when the code leads to an unlocked card whose client loads and is
        /// unlocked, leaving that client current; empty input returns false before any event is
        /// sent.
        /// </summary>
        public bool SearchCard(string cardCode)
        {
            if (string.IsNullOrEmpty(cardCode))
            {
                return false;
            }

            Hashtable parameters = new Hashtable();
            parameters.Add(CashDeskEventInfo.Code, cardCode);
            EventCenter.SendEvent(CashDeskEvents.OnSearchCard, parameters);
            if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.DCardSearch)))
            {
                parameters.Add(CashDeskEventInfo.Log, CultureStrings.LogPermissionsDenied);
                EventCenter.SendEvent(CashDeskEvents.OnSearchCardPermissionDenied, parameters);
                return false;
            }

            // Each failure branch below resets the state, so the final CurrentClient check yields
            // false; e.g. a locked card shows its warning, clears the client and returns false.
            DCard card = LoadCardByCode(cardCode);

            if (card == null)
            {
                // msg: (ru) "КДС " + cardCode + " не найдена."
                string msg = String.Format(CultureStrings.CardNotFound, cardCode);
                MessageService.ShowWarning(msg, CultureStrings.WarningCaption);
                ResetState();
            }
            else if (card.Locked)
            {
                // msg: (ru) "КДС " + cardCode + "- заблокирована"
                string msg = String.Format(CultureStrings.CardIsLocked, cardCode);
                MessageService.ShowWarning(msg, CultureStrings.WarningCaption);
                ResetState();
            }
            else
            {
                // IsClientLocked treats a null client as unlocked, so a client that fails to load
                // becomes a null CurrentClient and the method returns false.
                Client client = LoadClient(card.ClientID);
                if (IsClientLocked(client))
                {
                    ResetState();
                }
                else
                {
                    CurrentClient = client;
                }
            }

            return CurrentClient != null;
        }

        /// <summary>
        /// Requires a current client; the base checks come from the profile and the FEA_CAARD
        /// parameter, then the client group narrows the result.
        /// </summary>
        public bool IsOpenAccountAccessible()
        {
            if (CurrentClient == null)
            {
                return false;
            }

            // 1. Поддержка валюты базового сервера
            // 2. Поддержка клуба базового сервера
            // 3. Возможность проведения операции открытия ОС для валюты базового сервера
            bool isBasesAvailable = BaseCurrencyID.HasValue && LoyaltyClubID.HasValue && IsOCOperationAccessible;

            // Example: with base currency and loyalty club set and FEA_CAARD on, a local client
            // gets the ALLOW_LACC flag and a global client the ALLOW_GACC flag.
            return GetPrivilegeAvailability(isBasesAvailable);
        }

        /// <summary>
        /// The account helpers below dereference CurrentAccount, hence the null check first;
        /// GetPrivilegeAvailability also returns false when there is no client.
        /// </summary>
        public bool IsCloseAccountAccessible()
        {
            if (CurrentAccount == null)
            {
                return false;
            }
            //          1. Счет не является счетом типа "Накопительный"
            //          2. Счет не является счетом типа "Бонусный"
            //          3. Поддержка сервером валюты счета при возможности проведения операции закрытия счетов
            bool isAvailable = !HaveAccountAccumType && !HaveAccountBonusType && IsOCOperationAccessible;

            return GetPrivilegeAvailability(isAvailable);
        }

        /// <summary>
        /// Needs only a current account; no profile or client-group check applies.
        /// </summary>
        public bool IsChangeAccountAccessible()
        {
            // 1. Текущий ЛС задан
            return (CurrentAccount != null);
        }

        /// <summary>
        /// Adding and subtracting share the same four conditions; moving drops only the
        /// base-currency requirement.
        /// </summary>
        public bool IsAddToAccountAccessible()
        {
            if (CurrentAccount == null)
            {
                return false;
            }

            // 1. Счет не заблокирован
            // 2. Счет не является счетом "Наличный"
            // 3. Счет является счетом в валюте базового сервера
            // 4. Счет не является накопительным
            bool isAvailable = IsAccountNotBlocked &&
                               IsAccountNotCashless &&
                               HaveAccountBaseCurrency &&
                               !HaveAccountAccumType;

            return GetPrivilegeAvailability(isAvailable);
        }

        public bool IsSubFromAccountAccessible()
        {
            if (CurrentAccount == null)
            {
                return false;
            }

            //          1. Счет не заблокирован
            //          2. Счет не является счетом "Наличный"
            //          3. Счет является счетом в валюте базового сервера
            //          4. Счет не является накопительным
            bool isAvailable = IsAccountNotBlocked &&
                               IsAccountNotCashless &&
                               HaveAccountBaseCurrency &&
                               !HaveAccountAccumType;

            return GetPrivilegeAvailability(isAvailable);
        } 

        /// <summary>
        /// Unlike add and subtract, accounts in other currencies may be moved, as long as they are
        /// unblocked, not cashless and not accumulative.
        /// </summary>
        public bool IsMoveToAccountAccessible()
        {
            if (CurrentAccount == null)
            {
                return false;
            }

            //          1. Счет не заблокирован
            //          2. Счет не является счетом "Наличный"
            //          3. Счет не является накопительным
            bool isAvailable = IsAccountNotBlocked &&
                               IsAccountNotCashless &&
                               !HaveAccountAccumType;

            return GetPrivilegeAvailability(isAvailable);
        }

        #endregion

        #region Service Members

        #region Availability

        #region Session Helpers

        /// <summary>
        /// These helpers read the profile on every access, so they follow any change to its values.
        /// </summary>
        private int? BaseCurrencyID
        {
            get
            {
                return Profile.CurrencyId;
            }
        }

        private int? LoyaltyClubID
        {
            get
            {
                return Profile.LoyaltyClubId;
            }
        }

        /// <summary>
        /// Profile.Parameters indexed by a CashPvg key yields a bool flag.
        /// </summary>
        private bool IsGlobalAccountAccessible
        {
            get
            {
                return Profile.Parameters[CashPvg.ALLOW_GACC];
            }
        }

        private bool IsLocalAccountAccessible
        {
            get
            {
                return Profile.Parameters[CashPvg.ALLOW_LACC];
            }
        }

        private bool IsCashlessAccount(Account account)
        {
            return account.AccountKindValue == AccountKind.Cashless;
        }

        /// <summary>
        /// This and the following account helpers dereference CurrentAccount, so callers must check
        /// it for null first, as the public Is...Accessible methods do.
        /// </summary>
        private bool HaveAccountAccumType
        {
            get
            {
                // When the profile defines no accumulative type, no account counts as
                // accumulative.
                if (Profile.AccumAccountTypeId.HasValue)
                {
                    return CurrentAccount.AccountTypeID == Profile.AccumAccountTypeId.Value;
                }
                return false;
            }
        }

        private bool HaveAccountBonusType
        {
            get
            {
                if (Profile.BonusAccountTypeId.HasValue)
                {
                    return CurrentAccount.AccountTypeID == Profile.BonusAccountTypeId.Value;
                }
                return false;
            }
        }

        /// <summary>
        /// Without a base currency in the profile no account matches, so adding and subtracting are
        /// unavailable.
        /// </summary>
        private bool HaveAccountBaseCurrency
        {
            get
            {
                if (BaseCurrencyID.HasValue)
                {
                    return CurrentAccount.CurrencyID == BaseCurrencyID.Value;
                }
                return false;
            }
        }

        private bool IsAccountNotBlocked
        {
            get
            {
                return !CurrentAccount.IsBlocked;
            }
        }

        private bool IsAccountNotCashless
        {
            get
            {
                return !(IsCashlessAccount(CurrentAccount));
            }
        }

        private bool IsOCOperationAccessible
        {
            get
            {
                return Profile.Parameters[CashPvg.FEA_CAARD];
            }
        }

        #endregion

        #region Utils

        /// <summary>
        /// Narrows an already positive result by the client group: local clients need the
        /// local-account flag and global clients the global-account flag. For other groups, or a
        /// false input, the input is returned unchanged. Without a client the result is false.
        /// </summary>
        private bool GetPrivilegeAvailability(bool currentAvailability)
        {
            if (CurrentClient == null)
            {
                return false;
            }

            if (currentAvailability)
            {
                // E.g. true for a global client with ALLOW_GACC off gives false; a client of
                // another group keeps the true input.
                if (CurrentClient.ClientTypeValue == ClientGrpType.LocalGroup)
                {
                    return currentAvailability && IsLocalAccountAccessible;
                }
                else if (CurrentClient.ClientTypeValue == ClientGrpType.GlobalGroup)
                {
                    return currentAvailability && IsGlobalAccountAccessible;
                }
            }

            return currentAvailability;
        }

        #endregion

        #region Client

        /// <summary>
        /// Shows the warning as a side effect, so a caller that checks the same client twice will
        /// warn twice.
        /// </summary>
        private bool IsClientLocked(Client client)
        {
            if (client != null && client.Locked)
            {
                string msg = String.Format(CultureStrings.ClientIsLocked, client.ClientName);
                MessageService.ShowWarning(msg, CultureStrings.WarningCaption);
                return true;
            }
            return false;
        }

        #endregion

        #region ZeroSumCheck

        /// <summary>
        /// Reloads the account from the service rather than trusting the passed object's balance;
        /// ArgumentException is thrown when the service returns nothing.
        /// </summary>
        private bool CheckIsZeroSum(Account account)
        {
            Account searchAccount = null;
            Presenter.ShowWait(CultureStrings.ProcessingServerWait,
                delegate
                {
                    searchAccount = AccountService.GetAccountData(account.AccountID);
                });
            
            if (searchAccount == null)
            {
                throw new ArgumentException("Account not found");
            }
            
            // Exact comparison: any nonzero amount, positive or negative, blocks closing.
            return searchAccount.AccountSum.DecimalAmount == 0;
        }

        #endregion

        #region loaders

        /// <summary>
        /// The gateway is fetched from the session on each call.
        /// </summary>
        private DCard LoadCardByCode(string code)
        {
            return Session.GetGateway<IDCardGateway>().LoadByCode(code);
        }

        private Client LoadClient(int ID)
        {
            return Session.GetGateway<IClientGateway>().LoadByID(ID);
        }

        /// <summary>
        /// Returns the first account whose type equals the bonus type, otherwise the first account;
        /// e.g. types [A, Bonus, Bonus] give index 1, and no bonus type or no match gives index 0.
        /// </summary>
        private Account GetBasicAccount(int clientID, int? bonusAccountTypeID)
        {
            try
            {
                // Получить лицевой счет
                Account[] accounts = null;
                Presenter.ShowWait(CultureStrings.ProcessingServerWait,
                    delegate
                    {
                        accounts = AccountService.LoadAccounts(clientID, false);
                    });
                
                // A client without accounts is not an error, so null is returned without a
                // message.
                if (accounts == null || accounts.Length == 0)
                {
                    // считаем, что нет ЛС, ошибки нет, поэтому возвращаем null
                    return null;
                }

                // Получить бонусный счет
                int index = 0;
                if (bonusAccountTypeID.HasValue)
                {
                    for (int i = 0; i < accounts.Length; ++i)
                    {
                        if (accounts[i].AccountTypeID == bonusAccountTypeID.Value)
                        {
                            index = i;
                            break;
                        }
                    }
                }

                return accounts[index];
            }
            catch (Exception e)
            {
                if (e.InnerException == null)
                {
                    MessageService.ShowAndLogException(e);
                }
                else
                {
                    MessageService.ShowAndLogException(e.InnerException);
                }
                // Runs while the CurrentClient setter that called this method is still in
                // progress, re-entering it with null before this method returns null.
                CurrentClient = null;
            }

            return null;
        }

        #endregion

        #endregion

        #region Controllers Propetry

        /// <summary>
        /// The ControllerHide handler is subscribed only when the instance is created, so it is
        /// never attached twice.
        /// </summary>
        private FindClientController FindClientController
        {
            get
            {
                if (findClientController == null)
                {
                    findClientController = new FindClientController(Session);
                    findClientController.ControllerHide += FindClientController_ControllerHide;
                }
                return findClientController;
            }
        }

        private FindAccountController FindAccountController
        {
            get
            {
                if (findAccountController == null)
                {
                    findAccountController = new FindAccountController(Session);
                    findAccountController.ControllerHide += FindAccountController_ControllerHide;
                }
                return findAccountController;
            }
        }

        private OpenAccountController OpenAccountController
        {
            get
            {
                if (openAccountController == null)
                {
                    openAccountController = new OpenAccountController(Session);
                    // Open-account and movement controllers share OnControllerHide, which forwards
                    // their FormResult through ChildFormClosed.
                    openAccountController.ControllerHide += OnControllerHide;
                }
                return openAccountController;
            }
        }

        private MovementAccountController CommonMovementAccountController
        {
            get
            {
                if (movementAccountController == null)
                {
                    movementAccountController = new MovementAccountController(Session);
                    movementAccountController.ControllerHide += OnControllerHide;
                }
                return movementAccountController;
            }
        }

        #endregion

        #region Reseivers

        /// <summary>
        /// A non-null selection replaces CurrentClient; a cancelled search keeps the previous
        /// client. The close event is sent in both cases.
        /// </summary>
        private void FindClientController_ControllerHide(object sender, EventArgs args)
        {
            FindClientController controller = sender as FindClientController;
            if (controller != null)
            {
                if (controller.SelectedClient != null)
                {
                    CurrentClient = controller.SelectedClient;
                }
            }

            EventCenter.SendEvent(CashDeskEvents.OnAccountFormCloseClientList, new Hashtable());
        }

        /// <summary>
        /// Replaces only the account and leaves CurrentClient unchanged, so the selected account
        /// need not be the one GetBasicAccount chose.
        /// </summary>
        private void FindAccountController_ControllerHide(object sender, EventArgs args)
        {
            FindAccountController controller = sender as FindAccountController;
            if (controller != null)
            {
                if (controller.SelectedAccount != null)
                {
                    CurrentAccount = controller.SelectedAccount;
                }
            }

            EventCenter.SendEvent(CashDeskEvents.OnAccountFormCloseAccountList, new Hashtable());
        }

        /// <summary>
        /// Any sender that is not an IGuiController is ignored and no event is raised.
        /// </summary>
        private void OnControllerHide(object sender, EventArgs args)
        {
            IGuiController controller = sender as IGuiController;
            if (controller != null)
            {
                OnChildFormClosed(new FormResultEventArgs(controller.FormResult));
            }
        }

        #endregion

        #region Service Properties

        /// <summary>
        /// The timeout comes from the ARMSrvFindAccTO parameter, or 5 when it is absent; the
        /// service is created once, so later changes to that parameter or to ITSMNETPPTRSEA are not
        /// picked up.
        /// </summary>
        private IAccountService AccountService
        {
            get
            {
                if (accountService == null)
                {
                    int timeout =  (Profile.Parameters.GetIntParameter(CashPvg.ARMSrvFindAccTO) ?? 5);
                    accountService = AccountFactory.CreateRemoteService(
                        Profile.Parameters[CashSPvg.ITSMNETPPTRSEA], timeout);
                }

                return accountService;
            }
        }

        #endregion

        #region Service Methods

        /// <summary>
        /// Null passes through as null; a missing or failed reload is shown and logged, the client
        /// is cleared and null is returned.
        /// </summary>
        private Account RefreshAccountData(Account targetAccount)
        {
            if (targetAccount == null)
            {
                return null;
            }

            Account searchAccount = null;
            try
            {
                Presenter.ShowWait(CultureStrings.ProcessingServerWait,
                    delegate
                    {
                        searchAccount = AccountService.GetAccountData(targetAccount.AccountID);
                    });
                if (searchAccount == null)
                {
                    throw new ArgumentException("Account not found");
                }
            }
            catch (Exception e)
            {
                if (e.InnerException == null)
                {
                    MessageService.ShowAndLogException(e);
                }
                else
                {
                    MessageService.ShowAndLogException(e.InnerException);
                }
                // Clearing the client also clears CurrentAccount, and the caller then assigns this
                // null result to it again.
                CurrentClient = null;
            }

            return searchAccount;
        }

        #endregion

        #endregion
    }
}
