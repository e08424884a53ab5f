/*
 * Drives a cash-desk form that charges money to one of a client's accounts, withdraws money from
 * it, or moves money onto it from another of the client's accounts. Show stores the account, the
 * client and the MovementType, and every property and ExecuteOperation reads that state, so Show
 * must run first. ExecuteOperation checks the sum, asks the operator to confirm, checks the
 * balance or credit limit, and then calls ChargeAccount, WithdrawAccount or ShiftingAccount. Each
 * of these builds an account document, sends it through a remote account service that is created
 * on first use, and raises a success or failure event. For moves, Accounts loads the client's
 * other accounts once, filters them and caches them as the list to choose from.
 */
namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.Accounts
{
	using CultureStrings = QuaneRen.MP2003.ProcessingCashDesk.Controllers.CultureStrings;
	using QuaneRen.MP2003.CashDesk.CashDeskSys;
	using QuaneRen.MP2003.CommonUnits.SessionManagement;
	using QuaneRen.MP2003.Entities;
	using QuaneRen.MP2003.Globals.CashDesk;
	using QuaneRen.MP2003.ProcessingCenter.AccountManagement;
	using QuaneRen.MP2003.ProcessingCenter.Service;
	using System;
	using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// Класс - контроллер для операций с деньгами на счету.
    /// </summary>
	public class MovementAccountController : GuiController<IMovementAccountPresenter>
	{
		/// <summary>
        /// Конструктор.
        /// </summary>
		public MovementAccountController(ISession session)
			: base(session)
		{
		}

        #region Properties

        /// <summary>
        /// Тип операции над счетом.
        /// </summary>
        public MovementType AccountMovementType
        {
            // Set only by Show, so it keeps the enum's default value until Show has run.
            get
            {
                return this.accountMovementType;
            }
        }
        
        /// <summary>
        /// Заголовок формы.
        /// </summary>
        public string FormCaption
        {
            get
            {
                // Every case reads currentAccount, which Show sets. The Shifting caption passes
                // both the account number and the account type name to the format string.
                switch (this.accountMovementType)
                {
                    case MovementType.Charge:
                        return string.Format(CultureStrings.ChargeFormCaption, this.currentAccount.AccountNumber);
                    case MovementType.Withdraw:
                        return string.Format(CultureStrings.WithdrawFormCaption, this.currentAccount.AccountNumber);
                    case MovementType.Shifting:
                        return string.Format(CultureStrings.ExtShiftingControllerName, this.currentAccount.AccountNumber, this.currentAccount.AccountTypeName);
                    default:
                        // An unrecognised movement type gives an empty caption instead of
                        // throwing.
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Признак, при котором будет отображаться список счетов для переноса.
        /// </summary>
        public bool IsAccountListVisibled
        {
            get
            {
                // True only for Shifting, which matches Accounts returning null for the other
                // movement types.
                return this.accountMovementType == MovementType.Shifting;
            }
        }

        /// <summary>
        /// Лэйбл с описанием суммы над которой проводится операция.
        /// </summary>
        public string SumLabelCaption
        {
            get
            {
                switch (this.accountMovementType)
                {
                    case MovementType.Charge:
                        return CultureStrings.ChargeSum;
                    case MovementType.Withdraw:
                        return CultureStrings.WithdrawSum;
                    case MovementType.Shifting:
                        return CultureStrings.ShiftingSum;
                    default:
                        // Gives an empty label for any movement type outside the three handled
                        // cases.
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Массив доступных для перевода счетов.
        /// </summary>
        public Account[] Accounts
        {
            get
            {
                // Charge and Withdraw get null here, so callers must check for null before using
                // the array.
                if (this.accountMovementType != MovementType.Shifting)
                {
                    return null;
                }

                // LoadClientAccounts returns an empty array rather than null, so a load is done at
                // most once until Show clears the cache, even when it finds nothing.
                if (this.accounts == null)
                {
                    this.accounts = this.LoadClientAccounts();
                }

                return this.accounts;
            }
        }

        #endregion

        #region Interface

        /// <summary>
        /// Отобразить данный контроллер.
        /// </summary>
		public void Show(Account account, Client client, MovementType accountMovementType)
		{
            this.currentAccount = account;
            this.currentClient = client;
            this.accountMovementType = accountMovementType;
            // Clearing the cache makes Accounts reload the list for the new client and account
            // instead of returning the previous call's result.
            this.accounts = null;
            base.Show();
            if (this.accountMovementType == MovementType.Shifting)
            {
                // Reading Accounts here triggers the server load. If no account can be moved from,
                // the operator is told so and the form closes with FormResult.Ok rather than
                // Cancel.
                if (this.Accounts == null || this.Accounts.Length == 0)
                {
                    this.MessageService.ShowInfo(CultureStrings.NotAccountsForMoving, CultureStrings.InfoCaption);
                    this.FormResult = FormResult.Ok;
                    base.Hide();
                }
            }
		}

        /// <summary>
        /// Действия при отмене операции.
        /// </summary>
        public void Cancel()
        {
            // Closes the form without touching any account.
            this.FormResult = FormResult.Cancel;
            base.Hide();
        }

        /// <summary>
        /// Выполнение операции с деньгами.
        /// </summary>
        /// <param name="operationSum">Сумма операции.</param>
        /// <param name="shiftingAccount">Счет, с которого/с которого осуществляется операция.</param>
        public void ExecuteOperation(QuaneRen.Globals.Units.Money operationSum, Account shiftingAccount)
        {
            // isExecuted decides whether the form closes. A declined question, a failed limit
            // check or no selected account sets it to false, and the form stays open so the
            // operator can correct the input.
            bool isExecuted = true;

            // Only a positive sum is accepted here; a zero or negative sum is rejected with a
            // warning and the form stays open.
            if (!(operationSum > new QuaneRen.Globals.Units.Money(0)))
            {
                this.MessageService.ShowWarning(CultureStrings.IncorrectOperationSum, CultureStrings.WarningCaption);
                return;
            }

            // Each type follows the same order: confirm, then check limits, then send the
            // document. Answering No skips the limit warnings entirely.
            switch (this.accountMovementType)
            {
                case MovementType.Charge:
                    string strCharge = string.Format(CultureStrings.IsAccountCharge, operationSum.ToString("F"), this.currentAccount.CurrencyName, this.currentAccount.AccountTypeName, this.currentClient.ClientName);
                    bool resultCharge = this.MessageService.ShowQuestion(strCharge, CultureStrings.QuestionCaption);
                    if (!resultCharge)
                    {
                        isExecuted = false;
                    }
                    else
                    {
                        // For a credit account a charge may not exceed AccountSum. With AccountSum
                        // 500, a charge of 600 is refused, but exactly 500 passes because the
                        // comparison is strict.
                        if (this.currentAccount.AccountTypeValue == AccountTargetType.Credit && this.currentAccount.AccountSum < operationSum)
                        {
                            this.MessageService.ShowWarning(CultureStrings.ChargeSumIsGreaterAccountSum, CultureStrings.WarningCaption);
                            isExecuted = false;
                        }
                        if (isExecuted)
                        {
                            this.ChargeAccount(operationSum);
                        }
                    }

                    break;
                case MovementType.Withdraw:
                    string strWithdraw = string.Format(CultureStrings.IsAccountWithdraw, operationSum.ToString("F"), this.currentAccount.CurrencyName, this.currentAccount.AccountTypeName, this.currentClient.ClientName);
                    bool resultWithdraw = this.MessageService.ShowQuestion(strWithdraw, CultureStrings.QuestionCaption);
                    if (!resultWithdraw)
                    {
                        isExecuted = false;
                    }
                    else
                    {
                        // For a credit account, AccountSum plus the withdrawal must stay within
                        // MaxCredit. With MaxCredit 1000 and AccountSum 800, withdrawing 200 gives
                        // 1000 and passes, while 300 gives 1100 and is rejected. Any other type
                        // needs at least the sum: AccountSum 100 rejects a withdrawal of 150.
                        if (this.currentAccount.AccountTypeValue == AccountTargetType.Credit)
                        {
                            if (this.currentAccount.MaxCredit < operationSum + this.currentAccount.AccountSum)
                            {
                                this.MessageService.ShowWarning(CultureStrings.MaxCreditExceeded, CultureStrings.WarningCaption);
                                isExecuted = false;
                            }
                        }
                        else if (this.currentAccount.AccountSum < operationSum)
                        {
                            this.MessageService.ShowWarning(CultureStrings.WithdrawSumIsGreaterAccountSum, CultureStrings.WarningCaption);
                            isExecuted = false;
                        }

                        if (isExecuted)
                        {
                            this.WithdrawAccount(operationSum);
                        }
                    }

                    break;
                case MovementType.Shifting:
                    // If no account is selected in the list, nothing happens and the form stays
                    // open, with no message shown.
                    if (shiftingAccount == null)
                    {
                        isExecuted = false;
                    }
                    else
                    {
                        // The confirmation text names the selected account's currency and number
                        // before the current account's number.
                        string shiftingStr = string.Format(CultureStrings.IsAccountShift, operationSum.ToString("F"), shiftingAccount.CurrencyName, shiftingAccount.AccountNumber, this.currentAccount.AccountNumber);
                        bool resultShifting = this.MessageService.ShowQuestion(shiftingStr, CultureStrings.QuestionCaption);
                        if (!resultShifting)
                        {
                            isExecuted = false;
                        }
                        else
                        {
                            // The Withdraw rules apply here to the selected account rather than to
                            // currentAccount. A credit account must keep AccountSum plus the sum
                            // within MaxCredit, and any other type must hold at least the sum.
                            if (shiftingAccount.AccountTypeValue == AccountTargetType.Credit)
                            {
                                if (shiftingAccount.AccountSum + operationSum > shiftingAccount.MaxCredit)
                                {
                                    this.MessageService.ShowWarning(CultureStrings.MaxCreditExceeded, CultureStrings.WarningCaption);
                                    isExecuted = false;
                                }
                            }
                            else if (operationSum > shiftingAccount.AccountSum)
                            {
                                this.MessageService.ShowWarning(CultureStrings.NotEnoughMoney, CultureStrings.WarningCaption);
                                isExecuted = false;
                            }
                            if (isExecuted)
                            {
                                this.ShiftingAccount(operationSum, shiftingAccount);
                            }
                        }
                    }

                    break;
            }

            // Exceptions thrown by the three helper methods propagate past this point, so a failed
            // operation leaves the form open and sets no FormResult.
            if (isExecuted)
            {
                this.FormResult = FormResult.Ok;
                base.Hide();
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Builds an AddDocument for currentAccount and the sum, stamps it with the profile's
        /// SareaId and CashDeskId, and processes it on the remote service inside a wait indicator.
        /// The event table is filled before the try, so both the success and the failure event
        /// carry the client and the account.
        /// </summary>
        private void ChargeAccount(QuaneRen.Globals.Units.Money sum)
        {
            Hashtable ht = new Hashtable();
            ht.Add(CashDeskEventInfo.Client, this.currentClient);
            ht.Add(CashDeskEventInfo.Account, this.currentAccount);
            try
            {
                // Repeats the positive-sum guard. A non-positive sum returns silently and raises
                // no event at all.
                if (sum > new QuaneRen.Globals.Units.Money(0))
                {
                    AddDocument document = new AddDocument(AccountDocSource.Cashdesk, Guid.NewGuid(), this.currentAccount.AccountID, sum.DecimalAmount);
                    document.SAreaID = this.Profile.SareaId;
                    document.SystemID = this.Profile.CashDeskId;

                    // If processing fails and the exception comes out of ShowWait, the catch below
                    // raises the failure event.
                    this.Presenter.ShowWait(
                        CultureStrings.ProcessingServerWait,
                        delegate
                        {
                            AccountService.ProcessDocument(document, false);
                        });

                    // Sum is added only after processing has returned, so only the success event
                    // carries the amount.
                    ht.Add(CashDeskEventInfo.Sum, sum);
                    EventCenter.SendEvent(CashDeskEvents.ChargeAccountSuccess, ht);
                }
            }
            catch (Exception ex)
            {
                // The failure event gets only the message text. The exception is then rethrown
                // unchanged, so ExecuteOperation does not close the form.
                ht.Add(CashDeskEventInfo.Error, ex.Message);
                EventCenter.SendEvent(CashDeskEvents.ChargeAccountFailure, ht);
                throw;
            }
        }

        /// <summary>
        /// Works like ChargeAccount but uses a SubDocument and the Withdraw events. The limit
        /// checks are done by ExecuteOperation, not here.
        /// </summary>
        private void WithdrawAccount(QuaneRen.Globals.Units.Money sum)
        {
            Hashtable ht = new Hashtable();
            ht.Add(CashDeskEventInfo.Client, this.currentClient);
            ht.Add(CashDeskEventInfo.Account, this.currentAccount);
            try
            {
                if (sum > new QuaneRen.Globals.Units.Money(0))
                {
                    SubDocument document = new SubDocument(AccountDocSource.Cashdesk, Guid.NewGuid(), this.currentAccount.AccountID, sum.DecimalAmount);
                    document.SAreaID = this.Profile.SareaId;
                    document.SystemID = this.Profile.CashDeskId;

                    this.Presenter.ShowWait(
                        CultureStrings.ProcessingServerWait,
                        delegate
                        {
                            AccountService.ProcessDocument(document, false);
                        });

                    ht.Add(CashDeskEventInfo.Sum, sum);
                    EventCenter.SendEvent(CashDeskEvents.WithdrawAccountSuccess, ht);
                }
            }
            catch (Exception ex)
            {
                ht.Add(CashDeskEventInfo.Error, ex.Message);
                EventCenter.SendEvent(CashDeskEvents.WithdrawAccountFailure, ht);
                throw;
            }
        }

        /// <summary>
        /// Chooses the document by currency: the same CurrencyID gives a MoveDocument, and
        /// different ones give a ConversionDocument. Both take the selected account's ID first and
        /// currentAccount's ID second. A candidate in another currency only reaches this method
        /// when LoadClientAccounts kept it.
        /// </summary>
        private void ShiftingAccount(QuaneRen.Globals.Units.Money sum, Account shiftingAccount)
        {
            Hashtable ht = new Hashtable();
            ht.Add(CashDeskEventInfo.Client, this.currentClient);
            ht.Add(CashDeskEventInfo.ShiftingAccount, this.currentAccount);
            try
            {
                if (sum > new QuaneRen.Globals.Units.Money(0))
                {
                    MoveDocumentBase document = null;
                    if (shiftingAccount.CurrencyID == this.currentAccount.CurrencyID)
                    {
                        document = new MoveDocument(AccountDocSource.Cashdesk, Guid.NewGuid(), shiftingAccount.AccountID, this.currentAccount.AccountID, sum.DecimalAmount);
                    }
                    else
                    {
                        document = new ConversionDocument(AccountDocSource.Cashdesk, Guid.NewGuid(), shiftingAccount.AccountID, this.currentAccount.AccountID, sum.DecimalAmount);
                    }

                    document.SAreaID = this.Profile.SareaId;
                    document.SystemID = this.Profile.CashDeskId;

                    this.Presenter.ShowWait(
                        CultureStrings.ProcessingServerWait,
                        delegate
                        {
                            AccountService.ProcessDocument(document, false);
                        });

                    // FromShiftingAccount is added only on success, so the failure event does not
                    // include the selected account.
                    ht.Add(CashDeskEventInfo.FromShiftingAccount, shiftingAccount);
                    ht.Add(CashDeskEventInfo.Sum, sum);
                    EventCenter.SendEvent(CashDeskEvents.ShiftAccountSuccess, ht);
                }
            }
            catch (Exception ex)
            {
                ht.Add(CashDeskEventInfo.Error, ex.Message);
                EventCenter.SendEvent(CashDeskEvents.ShiftAccountFailure, ht);
                throw;
            }
        }

        /// <summary>
        /// Loads all of the client's accounts from the remote service and keeps only candidates:
        /// not currentAccount itself, not of the Cashless kind, and not of the profile's accum
        /// account type. Unless currency conversion is allowed, only accounts in currentAccount's
        /// currency are kept. Load errors are shown and logged but not thrown, and a failed or
        /// empty load gives an empty array, never null.
        /// </summary>
        private Account[] LoadClientAccounts()
        {
            Account[] searchAccounts = null;

            try
            {
                this.Presenter.ShowWait(
                    CultureStrings.ProcessingServerWait,
                    delegate
                    {
                        searchAccounts = this.AccountService.LoadAccounts(this.currentClient.ClientID, true);
                    });
            }
            catch (Exception ex)
            {
                // If the caught exception wraps another one, the inner exception is the one shown
                // and logged.
                if (ex.InnerException == null)
                {
                    this.MessageService.ShowAndLogException(ex);
                }
                else
                {
                    this.MessageService.ShowAndLogException(ex.InnerException);
                }
            }

            if (searchAccounts == null || searchAccounts.Length == 0)
            {
                return new Account[0];
            }

            List<Account> filterAccounts = new List<Account>(searchAccounts.Length);
            // -1 is used when the profile has no AccumAccountTypeId, so the type test below drops
            // nothing unless an account's AccountTypeID equals -1.
            int accumAccountTypeId = -1;
            if (this.Profile.AccumAccountTypeId != null)
            {
                accumAccountTypeId = this.Profile.AccumAccountTypeId.Value;
            }

            foreach (Account account in searchAccounts)
            {
                if (account.AccountID != this.currentAccount.AccountID && account.AccountKindValue != AccountKind.Cashless && account.AccountTypeID != accumAccountTypeId)
                {
                    // Example: a candidate in a different currency from currentAccount is kept
                    // only when IsCurrencyConvertationAccessible is true.
                    if (this.IsCurrencyConvertationAccessible || this.currentAccount.CurrencyID == account.CurrencyID)
                    {
                        filterAccounts.Add(account);
                    }
                }
            }

            return filterAccounts.ToArray();
        }

        private bool IsCurrencyConvertationAccessible
        {
            get
            {
                // Reads the profile flag on every access; nothing is cached.
                return this.Profile.Parameters[CashPvg.CurrencyConvertationAvailability];
            }
        }

        private IAccountService AccountService
        {
            get
            {
                // Creates the service on first use and reuses it for the controller's lifetime.
                // The port comes from the RemotePort profile parameter, or 5 when that parameter
                // is absent, and the host comes from RemoteHostName.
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

        #endregion

        #region Private members

        /// <summary>
        /// Show sets these fields and the properties and operations read them. accounts holds the
        /// cached candidate list, and accountService holds the remote service created on first use.
        /// </summary>
        private MovementType accountMovementType;
        private Account currentAccount;
        private Client currentClient;
        private IAccountService accountService;
        private Account[] accounts;

        #endregion
    }
}
