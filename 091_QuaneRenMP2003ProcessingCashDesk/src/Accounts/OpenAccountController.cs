/*
 * Drives the form that opens a new account for a client. Show stores the Account object and the
 * client. Currencies, AccountTypes and GetViewParams supply the lookup lists and decide which
 * fields can be edited. Save confirms with the operator, checks the entered AccountParams and
 * copies them onto the current Account. It then opens the account directly through the remote
 * account service, or, when that service is not the root processing server and the account is not
 * local, stores a local request and tells the operator to wait. Success and failure events are
 * raised around the save.
 */
namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Accounts
{
	using CultureStrings = QuaneRen.MP2003.ProcessingCashDesk.Controllers.CultureStrings;
	using QuaneRen.MP2003.CashDesk.CashDeskSys;
	using QuaneRen.MP2003.CommonUnits.SessionManagement;
	using QuaneRen.MP2003.CommonUnits.UserInterface;
	using QuaneRen.MP2003.CommonUnits.DataAccess;
	using QuaneRen.MP2003.Entities;
	using QuaneRen.MP2003.Globals.CashDesk;
	using QuaneRen.MP2003.ProcessingCenter.AccountManagement;
	using QuaneRen.MP2003.ProcessingCenter.Service;
	using QuaneRen.MP2003.Gateways;

	using System;
    using System.Collections;
    /// <summary>
    /// Класс - контроллер для открытия счета.
    /// </summary>
	public class OpenAccountController : GuiController<IOpenAccountPresenter>
	{
		/// <summary>
        /// Конструктор.
		/// </summary>
		public OpenAccountController(ISession session)
			: base(session)
		{
		}

        #region Properties

        /// <summary>
        /// Открываемый счет.
        /// </summary>
        public Account CurrentAccount
        {
            get
            {
                // This is the object passed to Show, and Save writes the entered values onto this
                // same object.
                return this.currentAccount;
            }
        }

        /// <summary>
        /// Все валюты.
        /// </summary>
        public Currency[] Currencies
        {
            get
            {
                // Loaded from the currency gateway on first access and cached for the controller's
                // lifetime, because Show does not reset it.
                if (this.currencies == null)
                {
                    this.currencies = this.LoadAllCurrencies();
                }

                return this.currencies;
            }
        }

        /// <summary>
        /// Все типы счетов.
        /// </summary>
        public AccountType[] AccountTypes
        {
            get
            {
                // Loaded from the account type gateway on first access and cached the same way as
                // Currencies.
                if (this.accountTypes == null)
                {
                    this.accountTypes = this.LoadAllAccountTypes();
                }

                return this.accountTypes;
            }
        }
        
        #endregion

        #region Interface

        /// <summary>
        /// Отобразить данный контроллер.
        /// </summary>
		public void Show(Account account, Client client)
		{
            this.currentAccount = account;
            this.currentClient = client;
            base.Show();
		}

        /// <summary>
        /// Признаки, которые необходимо выводить в GUI.
        /// </summary>
        /// <returns>Признаки.</returns>
        public CheckProperty[] GetCheckProperties()
        {
            return CheckProperty.GetList();
        }

        /// <summary>
        /// Действия при отмене пользователем операции.
        /// </summary>
        public void Cancel()
        {
            // Closes the form without saving anything.
            this.FormResult = FormResult.Cancel;
            base.Hide();
        }

        /// <summary>
        /// Сохранение счета.
        /// </summary>
        public void Save(AccountParams accountParams)
        {
            // The confirmation comes before validation, so the operator confirms first and may
            // then get a warning about a missing field. Answering No leaves the form open and
            // unchanged.
            bool save = this.MessageService.ShowQuestion(string.Format(CultureStrings.IsAccountOpen, this.currentClient.ClientName), CultureStrings.QuestionCaption);
            if (!save)
            {
                return;
            }

            if (!accountParams.CurrencyID.HasValue)
            {
                this.MessageService.ShowWarning(CultureStrings.CurrencyNotSpecified, CultureStrings.WarningCaption);
                return;
            }

            if (!accountParams.AccountTypeID.HasValue)
            {
                this.MessageService.ShowWarning(CultureStrings.AccountTypeNotSpecified, CultureStrings.WarningCaption);
                return;
            }

            // A credit type needs a non-zero limit, so LimitValue 0 is rejected. Any other type
            // may not be blocked with a positive starting sum, so Locked with SumValue 100 is
            // rejected. IsCreditType throws for an unknown type ID.
            if (this.IsCreditType(accountParams.AccountTypeID.Value))
            {
                if (accountParams.LimitValue.Amount == 0)
                {
                    this.MessageService.ShowWarning(CultureStrings.MaxCreditIsZero, CultureStrings.WarningCaption);
                    return;
                }
            }
            else
            {
                if (accountParams.Locked && accountParams.SumValue.Amount > 0)
                {
                    this.MessageService.ShowWarning(CultureStrings.BlockedAccountMustBeZeroBalance, CultureStrings.WarningCaption);
                    return;
                }
            }

            // The entered values are written onto CurrentAccount before the save, so they stay on
            // it even if the save then throws.
            this.CurrentAccount.Currency = this.FindCurrency(accountParams.CurrencyID.Value);
            this.CurrentAccount.AccountType = this.FindAccountType(accountParams.AccountTypeID.Value);
            this.CurrentAccount.AccountSum = accountParams.SumValue;
            this.CurrentAccount.MaxCredit = accountParams.LimitValue;
            this.CurrentAccount.Comment = accountParams.Comment;
            this.CurrentAccount.IsBlocked = accountParams.Locked;

            Hashtable ht = new Hashtable();
            ht.Add(CashDeskEventInfo.Client, this.currentClient);

            try
            {
                bool isRootServer = false;
                // The service's answer on whether it is the root processing server decides which
                // save path runs.
                this.Presenter.ShowWait(
                    CultureStrings.ProcessingServerWait,
                    delegate
                    {
                        isRootServer = this.AccountService.GetIsRootProcessing();
                    });

                // On the root server, or for a local account, the account is opened on the remote
                // service right away.
                if (isRootServer || this.CurrentAccount.IsLocal)
                {
                    this.Presenter.ShowWait(
                        CultureStrings.ProcessingServerWait,
                        delegate
                        {
                            this.SaveAccountDirectly(this.CurrentAccount);
                        });
                }
                else
                {
                    // Otherwise a local request is built from the account's fields and saved
                    // through the gateway, and the operator is told to wait for the account to be
                    // opened. This path opens nothing itself.
                    ILocalRequestGateway requestGateway = this.Session.GetGateway<ILocalRequestGateway>();
                    LocalRequest request = requestGateway.CreateNew(this.Profile.SareaId, this.Profile.CashDeskId);
                    request.TargetSystem = 10; // Закачка в МП 2012
                    request.RequestType = 1; // Открытие счета
                    request.AddRequestItem(new RequestItem(RequestItemType.ClientID, this.CurrentAccount.ClientID));
                    request.AddRequestItem(new RequestItem(RequestItemType.AccountCurrencyID, this.CurrentAccount.CurrencyID));
                    request.AddRequestItem(new RequestItem(RequestItemType.AccountTypeID, this.CurrentAccount.AccountTypeID));
                    request.AddRequestItem(new RequestItem(RequestItemType.AccountComment, this.CurrentAccount.Comment));
                    request.AddRequestItem(new RequestItem(RequestItemType.IsBlocked, DataMapperHelper.BoolToDbData(this.CurrentAccount.IsBlocked)));
                    request.AddRequestItem(new RequestItem(RequestItemType.AccountKind, 2));
                    // A current account sends its sum, or 0 when it is blocked. A credit account
                    // sends its MaxCredit instead, and other types send neither value.
                    if (this.CurrentAccount.AccountTypeValue == AccountTargetType.Current)
                    {
                        if (this.CurrentAccount.IsBlocked)
                            request.AddRequestItem(new RequestItem(RequestItemType.AccountSum, 0));
                        else
                            request.AddRequestItem(new RequestItem(RequestItemType.AccountSum, this.CurrentAccount.AccountSum.Amount));
                    }
                    if (this.CurrentAccount.AccountTypeValue == AccountTargetType.Credit)
                    {
                        request.AddRequestItem(new RequestItem(RequestItemType.AccountMaxCredit, this.CurrentAccount.MaxCredit.Amount));
                    }

                    requestGateway.Save(request);

                    this.MessageService.ShowInfo(CultureStrings.WaitGlobalAccountOpenning);
                }

                // IsNew is cleared on both paths, also when only a request was stored.
                this.CurrentAccount.IsNew = false;
                ht.Add(CashDeskEventInfo.Account, this.CurrentAccount);
                EventCenter.SendEvent(CashDeskEvents.OpenAccountSuccess, ht);
            }
            catch (Exception ex)
            {
                // The failure event gets the message text and the exception is rethrown. Because
                // of that, FormResult and Hide below are skipped and the form stays open.
                ht.Add(CashDeskEventInfo.Error, ex.Message);
                EventCenter.SendEvent(CashDeskEvents.OpenAccountFailure, ht);
                throw;
            }

            this.FormResult = FormResult.Ok;
            base.Hide();
        }

        /// <summary>
        /// Необходимая визуализация для формы.
        /// </summary>
        /// <param name="accountTypeID">ID типа счета.</param>
        public ViewParams GetViewParams(int accountTypeID, QuaneRen.Globals.Units.Money currentSum)
        {
            // Loads the type from the gateway rather than from the cached AccountTypes. An unknown
            // ID throws ArgumentOutOfRangeException.
            IAccountTypeGateway atGateway = this.Session.GetGateway<IAccountTypeGateway>();
            AccountType accType = atGateway.LoadByID(accountTypeID);
            if (accType == null)
            {
                throw new ArgumentOutOfRangeException("AccountTypeID", "Account type not found");
            }

            ViewParams viewParams = new ViewParams();
            viewParams.AccountTypeDescription = accType.AccountTypeDescription;
            viewParams.AccountKindDescription = accType.AccountKindDescription;

            // The sum field is enabled only for types that are neither credit nor cashless, and
            // otherwise it is forced to 0. The limit field is enabled only for credit types and is
            // prefilled with the type's MaxCredit. Example: a credit type gives SumValueEnabled
            // false, SumValue 0 and LimitValueEnabled true.
            viewParams.SumValueEnabled = !accType.IsTypeCredit && !accType.IsKindCashless;
            if (viewParams.SumValueEnabled)
            {
                viewParams.SumValue = currentSum;
            }
            else
            {
                viewParams.SumValue = new QuaneRen.Globals.Units.Money(0);
            }

            viewParams.LimitValueEnabled = accType.IsTypeCredit;
            if (viewParams.LimitValueEnabled)
            {
                viewParams.LimitValue = accType.MaxCredit;
            }
            else
            {
                viewParams.LimitValue = new QuaneRen.Globals.Units.Money(0);
            }

            return viewParams;
        }
        
        #endregion

        #region Private methods

        private AccountType[] LoadAllAccountTypes()
        {
            IAccountTypeGateway atGateway = this.Session.GetGateway<IAccountTypeGateway>();
            return atGateway.LoadAll();
        }

        private AccountType FindAccountType(int accountTypeID)
        {
            // Searches the cached AccountTypes one by one and returns null if no ID matches.
            foreach (AccountType accType in this.AccountTypes)
            {
                if (accType.AccountTypeID == accountTypeID)
                {
                    return accType;
                }
            }

            return null;
        }

        private bool IsCreditType(int accountTypeID)
        {
            // Uses the same gateway lookup as GetViewParams, so an unknown ID throws
            // ArgumentOutOfRangeException before Save changes anything.
            IAccountTypeGateway atGateway = this.Session.GetGateway<IAccountTypeGateway>();
            AccountType accType = atGateway.LoadByID(accountTypeID);
            if (accType == null)
            {
                throw new ArgumentOutOfRangeException("AccountTypeID", "Account type not found");
            }

            return accType.IsTypeCredit;
        }

        private Currency[] LoadAllCurrencies()
        {
            ICurrencyGateway currencyGateway = this.Session.GetGateway<ICurrencyGateway>();
            return currencyGateway.LoadAll();
        }

        private Currency FindCurrency(int currencyID)
        {
            // Searches the cached Currencies one by one and returns null if no ID matches.
            foreach (Currency curr in this.Currencies)
            {
                if (curr.CurrencyID == currencyID)
                {
                    return curr;
                }
            }

            return null;
        }

        private IAccountService AccountService
        {
            get
            {
                // Works like the service property in MovementAccountController: it is created
                // once, on RemoteHostName, using RemotePort or 5 when that parameter is absent.
                if (this.accountService == null)
                {
                    int port = 0;
                    int? localPort = this.Profile.Parameters.GetIntParameter(CashPvg.RemotePort);
                    port = localPort != null ? this.Profile.Parameters.GetIntParameter(CashPvg.RemotePort).Value : 5;
                    this.accountService = AccountFactory.CreateRemoteService(this.Profile.Parameters[CashSPvg.RemoteHostName], port);
                }

                return this.accountService;
            }
        }

        /// <summary>
        /// Opens a credit account with its MaxCredit limit, or any other type without one, and uses
        /// the returned ID for the initial deposit. The AddDocument for the starting sum is
        /// processed only for an unblocked current account with a positive sum, so a credit
        /// account's AccountSum is never deposited here.
        /// </summary>
        private void SaveAccountDirectly(Account account)
        {
            Guid accountID = Guid.Empty;
            if (account.AccountTypeValue == AccountTargetType.Credit)
            {
                accountID = this.AccountService.OpenCreditAccount(account.AccountTypeID, account.CurrencyID, account.ClientID, account.MaxCredit.DecimalAmount, account.Comment, account.IsBlocked);
            }
            else
            {
                accountID = this.AccountService.OpenAccount(account.AccountTypeID, account.CurrencyID, account.ClientID, account.Comment, account.IsBlocked);
            }

            if (account.AccountSum.DecimalAmount > 0 && !account.IsBlocked && account.AccountTypeValue == AccountTargetType.Current)
            {
                AddDocument document = new AddDocument(AccountDocSource.Cashdesk, Guid.NewGuid(), accountID, account.AccountSum.DecimalAmount);
                document.SAreaID = this.Profile.SareaId;
                document.SystemID = this.Profile.CashDeskId;
                this.AccountService.ProcessDocument(document, false);
            }

            // Если сохранение счета удачно отработало и никаких исключений не возникло.
            account.IsNew = false;
        }

        #endregion

        #region Private members

        /// <summary>
        /// Show sets currentAccount and currentClient. The other three fields are caches filled on
        /// first use and never cleared.
        /// </summary>
        private Account currentAccount;
        private Client currentClient;
        private IAccountService accountService;
        private Currency[] currencies;
        private AccountType[] accountTypes;

        #endregion
    }
}
