using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Threading;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
    /// <summary>
    /// Routes every account operation through worker threads. A caller enqueues an action and
    /// blocks until a worker finishes it, fails it or the wait times out.
    /// </summary>
    internal class AccountService : IAccountService
    {
        #region Static Part
        private static AccountService accountService;
        private static readonly object instanceGuard = new object();
        #endregion


        #region Member Vars
        private readonly object startStopGuard = new object();
        private bool isServiceRegistered;
        private bool isStopping;
        private bool isRoot;
        private List<AccountThread> poolList = new List<AccountThread>();
        /// <summary>
        /// Zero-capacity placeholders keep the fields non-null before Start; Start replaces them
        /// with queues sized from the pool.
        /// </summary>
        private ActionQueue<AccountAction> commonActionQueue = new ActionQueue<AccountAction>(0);
        private ActionQueue<AccountAction> primaryActionQueue = new ActionQueue<AccountAction>(0);
        #endregion


        #region Constructor
        /// <summary>
        /// Private so instances come only from Instance.
        /// </summary>
        AccountService()
        {
        }
        #endregion


        #region IAccountService Member

        /// <summary>
        /// Глобальный доступ к сервису, реализующему IAccountService для локального использования.
        /// </summary>
        public static AccountService Instance
        {
            get
            {
                // The lock makes concurrent first calls create exactly one instance.
                lock (instanceGuard)
                {
                    if (accountService == null)
                        accountService = new AccountService();
                    return accountService;
                }
            }
        }

        /// <summary>
        /// Старт работы сервиса.
        /// </summary>
        /// <param name="isRoot">Обработка осуществляется в привилегированном режиме или нет.</param>
        public void Start(bool isRoot, int poolSize)
        {
            lock (startStopGuard)
            {
                // Running is judged by live pool threads, so a second Start is refused while any
                // worker is still alive.
                if (IsRunning)
                    throw new ProcessingException(CultureStrings.AccountServiceAlreadyRunning);

                try
                {
                    Log.Write(
                        CultureStrings.AccountServiceStarting,
                        Log.MessageType.Info,
                        MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.AccountingServerEventCode));

                    // isRoot is captured here and passed into every action created later, so it
                    // stays fixed until the next Start.
                    this.isRoot = isRoot;
                    isStopping = false;
                    // Remoting registration happens at most once per process, guarded by
                    // isServiceRegistered, so a restart after Stop does not register again.
                    RegisterRemoteService();
                    // Queue sizes scale with the pool. With poolSize 4, the primary queue gets 4
                    // and the common queue gets 60 (4 * 15).
                    primaryActionQueue = new ActionQueue<AccountAction>(poolSize);
                    commonActionQueue = new ActionQueue<AccountAction>(poolSize * 15);
                    // A poolSize of zero or less starts no threads, so IsRunning stays false and
                    // every later call fails with "not running".
                    for (int i = 0; i < poolSize; i++)
                    {
                        AccountThread thr = new AccountThread();
                        poolList.Add(thr);
                        thr.Start(primaryActionQueue, commonActionQueue);
                    }

                    Log.Write(
                        CultureStrings.AccountServiceStarted, 
                        Log.MessageType.Info,
                        MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.AccountingServerEventCode));
                }
                catch (Exception)
                {
                    // Any failure part-way through start tears down the threads already started
                    // and drains the queues before rethrowing.
                    Stop();
                    throw;
                }
            }
        }

        /// <summary>
        /// Остановка работы сервиса.
        /// </summary>
        public void Stop()
        {
            // Stop is unconditional. It runs even when nothing is running, for example from a
            // failed Start.
            lock (startStopGuard)
            {
                Log.Write(
                    CultureStrings.AccountServiceStopping, 
                    Log.MessageType.Info,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.AccountingServerEventCode));

                // Set first so callers entering ProcessAction are refused while the workers are
                // being stopped.
                isStopping = true;
                // AccountThread.Stop blocks until each thread exits, so after this loop no worker
                // will dequeue again.
                foreach (AccountThread thr in poolList)
                    thr.Stop();
                poolList.Clear();
                // Drained only after the workers are gone. Any item still queued is failed here so
                // its waiting caller wakes at once instead of timing out.
                ClearActionQueue();
            
                Log.Write(
                    CultureStrings.AccountServiceStopped,
                    Log.MessageType.Info,
                    MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.AccountingServerEventCode));
            }
        }

        /// <summary>
        /// Работает ли в данный момент сервис.
        /// </summary>
        public bool IsRunning
        {
            // Taking startStopGuard means this blocks while Start or Stop holds the lock, so it
            // never sees a half-built pool.
            get
            {
                lock (startStopGuard)
                {
                    foreach (AccountThread thr in poolList)
                    {
                        if (thr.IsRunning)
                            return true;
                    }

                    return false;
                }
            }
        }

        /// <summary>
        /// Returns the mode set by the last Start; before any Start it is false.
        /// </summary>
        public bool GetIsRootProcessing()
        {
            return isRoot;
        }

        /// <summary>
        /// Обработать документ, содержащий учетные операции.
        /// </summary>
        /// <param name="document">Документ, содержащий учетные операции.</param>
        public void ProcessDocument(AccountDocument document, bool isPrimary)
        {
            CheckIsRunning();
            CheckIsStopping();
            // Documents are the only action that may go to the common (lower-priority) queue,
            // chosen by isPrimary; all other operations use the primary queue.
            AccountAction action = AccountServiceHelper.CreateAccountAction(document, this.isRoot);
            ProcessAction(action, isPrimary);
        }

        /// <summary>
        /// Открыть счет.
        /// </summary>
        /// <param name="accountTypeID">Вид счета.</param>
        /// <param name="currencyID">Валюта счета.</param>
        /// <param name="clientID">Код личности, которой принадлежит открываемый счет.</param>
        /// <param name="comment">Коментарий счета.</param>
        /// <param name="isBlocked">Блокирован счет или нет.</param>
        /// <returns>Код открытого счета.</returns>
        public Guid OpenAccount(int accountTypeID, int currencyID, int clientID, string comment, bool isBlocked)
        {
            CheckIsRunning();
            CheckIsStopping();
            OpenAccountAction action = new OpenAccountAction(accountTypeID, currencyID, 
                clientID, comment, isBlocked, isRoot);
            ProcessAction(action, true);
            // Result is read as a nullable. If the action completed without setting it, .Value
            // throws InvalidOperationException.
            return action.Result.Value;
        }

        /// <summary>
        /// Открыть кредитный счет.
        /// </summary>
        /// <param name="accountTypeID">Вид счета.</param>
        /// <param name="currencyID">Валюта счета.</param>
        /// <param name="clientID">Код личности, которой принадлежит открываемый счет.</param>
        /// <param name="maxCredit">Максимальный кредит.</param>
        /// <param name="comment">Коментарий счета.</param>
        /// <param name="isBlocked">Блокирован счет или нет.</param>
        /// <returns>Код открытого кредитного счета.</returns>
        public Guid OpenCreditAccount(int accountTypeID, int currencyID, int clientID, 
            decimal maxCredit, string comment, bool isBlocked)
        {
            CheckIsRunning();
            CheckIsStopping();
            OpenAccountAction action = new OpenAccountAction(accountTypeID, currencyID, clientID, 
                maxCredit, comment, isBlocked, isRoot);
            ProcessAction(action, true);
            return action.Result.Value;
        }

        /// <summary>
        /// Закрыть счет.
        /// </summary>
        /// <param name="accountID">Код закрываемого счета.</param>
        /// <param name="checkIsZeroSum">Нужно ли проверять счет не ноль(нужно в случае закрытия счета из документа).</param>
        public void CloseAccount(Guid accountID, bool checkIsZeroSum)
        {
            CheckIsRunning();
            CheckIsStopping();
            CloseAccountAction action = new CloseAccountAction(accountID, checkIsZeroSum, isRoot);
            ProcessAction(action, true);
        }

        /// <summary>
        /// Установить максимальный кредит на кредитный счет.
        /// </summary>
        /// <param name="accountID">Код кредитного счета.</param>
        /// <param name="sum">Максимальный кредит.</param>
        public void SetMaxCredit(Guid accountID, decimal sum)
        {
            CheckIsRunning();
            CheckIsStopping();
            SetMaxCreditAction action = new SetMaxCreditAction(accountID, sum, isRoot);
            ProcessAction(action, true);
        }

        /// <summary>
        /// Заблокировать счет.
        /// </summary>
        /// <param name="accountID">Код счета, который необходимо заблокировать.</param>
        public void LockAccount(Guid accountID)
        {
            CheckIsRunning();
            CheckIsStopping();
            LockAccountAction action = new LockAccountAction(accountID, true, isRoot);
            ProcessAction(action, true);
        }

        /// <summary>
        /// Разблокировать счет.
        /// </summary>
        /// <param name="accountID">Код счета, который необходимо разблокировать.</param>
        public void UnlockAccount(Guid accountID)
        {
            CheckIsRunning();
            CheckIsStopping();
            LockAccountAction action = new LockAccountAction(accountID, false, isRoot);
            ProcessAction(action, true);
        }

        /// <summary>
        /// Получить информацию о счете.
        /// </summary>
        /// <param name="accountID">Идентификатор счета.</param>
        /// <returns>Информация о счете.</returns>
        public Account GetAccountData(Guid accountID)
        {
            CheckIsRunning();
            CheckIsStopping();
            AccountDataAction action = new AccountDataAction(accountID, isRoot);
            ProcessAction(action, true);
            // The null check returns the same value either way; a missing account comes back as
            // null.
            if (action.Result == null)
                return null;

            return action.Result;
        }

        /// <summary>
        /// Загрузить все счета, принадлежащие личности.
        /// </summary>
        /// <param name="clientID">Код личности.</param>
        /// <param name="onlyUnlocked">Следует ли загружать только не заблокированные счета</param>
        /// <returns>Массив всех активных счетов, принадлежащих личности.</returns>
        public Account[] LoadAccounts(int clientID, bool onlyUnlocked)
        {
            CheckIsRunning();
            CheckIsStopping();
            LoadAccountsAction action = new LoadAccountsAction(clientID, onlyUnlocked, isRoot);
            ProcessAction(action, true);
            return action.Result;
        }

        /// <summary>
        /// Загрузить все счета, принадлежащие дистрибьютору, работающих по определенной платежной схеме.
        /// </summary>
        /// <param name="dcardCode">Код членской карты дистрибьютора.</param>
        /// <param name="paymentSchemeID">Код платежной схемы.</param>
        /// <param name="onlyUnlocked">Следует ли загружать только не заблокированные счета</param>
        /// <returns>Массив счетов, принадлежащих дистрибьютору и работающих по определенной плоатежной схеме.</returns>
        public Account[] LoadAccounts(string dcardCode, int paymentSchemeID, bool onlyUnlocked)
        {
            CheckIsRunning();
            CheckIsStopping();
            LoadAccountsByPaymentSchemeAction action = new LoadAccountsByPaymentSchemeAction(
                dcardCode, paymentSchemeID, onlyUnlocked, isRoot);
            ProcessAction(action, true);
            return action.Result;
        }

        /// <summary>
        /// Получить идентификаторы документов, соответствующие реквизитам счета.
        /// </summary>
        /// <param name="clientID">Код личности.</param>
        /// <param name="accountTypeID">Вид счета.</param>
        /// <param name="currencyID">Код валюты счета.</param>
        /// <returns>Массив идентификаторов документов, соответствующих реквизитам счета.</returns>
        public Guid[] GetAccountDocID(int clientID, int accountTypeID, int currencyID)
        {
            CheckIsRunning();
            CheckIsStopping();
            AccountDocIDAction action = new AccountDocIDAction(clientID, accountTypeID, currencyID, 
                this.isRoot);
            ProcessAction(action, true);
            return action.Result;
        }

        /// <summary>
        /// Получить идентификаторы документов, соответствующие реквизитам счета в указанном временном интервале.
        /// </summary>
        /// <param name="clientID">Код личности.</param>
        /// <param name="accountTypeID">Вид счета.</param>
        /// <param name="currencyID">Код валюты счета.</param>
        /// <param name="dateFrom">Начальная дата.</param>
        /// <param name="dateTo">Конечная дата.</param>
        /// <returns>Массив идентификаторов документов.</returns>
        public Guid[] GetAccountDocID(int clientID, int accountTypeID, int currencyID, 
            DateTime dateFrom, DateTime dateTo)
        {
            CheckIsRunning();
            CheckIsStopping();
            AccountDocIDAction action = new AccountDocIDAction(clientID, 
                accountTypeID, currencyID, dateFrom, dateTo, isRoot);
            ProcessAction(action, true);
            return action.Result;
        }

        /// <summary>
        /// Получить обороты для счета.
        /// </summary>
        /// <param name="clientID">Код личности.</param>
        /// <param name="accountTypeID">Вид счета.</param>
        /// <param name="currencyID">Код валюты счета.</param>
        /// <param name="debit">Дебетовый оборот.</param>
        /// <param name="credit">Кредитовый оборот.</param>
        public void GetAccountSum(int clientID, int accountTypeID, int currencyID, 
            out Money debit, out Money credit)
        {
            CheckIsRunning();
            CheckIsStopping();
            AccountTurnoverAction action = new AccountTurnoverAction(clientID, 
                accountTypeID, currencyID, isRoot);
            ProcessAction(action, true);
            // A turnover action that completes without a result makes .Value throw here.
            debit = action.Result.Value.Debet;
            credit = action.Result.Value.Credit;
        }

        /// <summary>
        /// Получить обороты для счета за указанный промежуток времени.
        /// </summary>
        /// <param name="clientID">Код личности.</param>
        /// <param name="accountTypeID">Вид счета.</param>
        /// <param name="currencyID">Код валюты счета.</param>
        /// <param name="dateFrom">Начальная дата.</param>
        /// <param name="dateTo">Конечная дата.</param>
        /// <param name="debit">Дебетовый оборот.</param>
        /// <param name="credit">Кредитовый оборот.</param>
        public void GetAccountSum(int clientID, int accountTypeID, 
            int currencyID, DateTime dateFrom, DateTime dateTo, out Money debit, out Money credit)
        {
            CheckIsRunning();
            CheckIsStopping();
            AccountTurnoverAction action = new AccountTurnoverAction(clientID, 
                accountTypeID, currencyID, dateFrom, dateTo, isRoot);
            ProcessAction(action, true);
            debit = action.Result.Value.Debet;
            credit = action.Result.Value.Credit;
        }

        /// <summary>
        /// Метод позволяет вычислить обороты для одного счета касательного указанного типа документа.
        /// </summary>
        /// <param name="clientID">Personalitiy ID</param>
        /// <param name="accountTypeID">Account type ID</param>
        /// <param name="currencyID">Account currency ID</param>
        /// <param name="docType">Document type ID</param>
        /// <param name="debit">Debit Turnover</param>
        /// <param name="credit">Credit Turnover</param>
        public void GetAccountSum(int clientID, int accountTypeID, int currencyID, int docType, out Money debit, out Money credit)
        {
            CheckIsRunning();
            CheckIsStopping();
            AccountDocTurnoverAction action = new AccountDocTurnoverAction(clientID, accountTypeID, currencyID, docType, isRoot);
            ProcessAction(action, true);
            debit = action.Result.Value.Debet;
            credit = action.Result.Value.Credit;
        }

        /// <summary>
        /// Метод позволяет вычислить обороты для једного счета в указанном вемменном интервале касательного указанного типа документа.
        /// </summary>
        /// <param name="clientID">Personalitiy ID</param>
        /// <param name="accountTypeID">Account type ID</param>
        /// <param name="currencyID">Account currency ID</param>
        /// <param name="docType">Document type ID</param>
        /// <param name="dateFrom">Start date</param>
        /// <param name="dateTo">End date</param>
        /// <param name="debit">Debit Turnover</param>
        /// <param name="credit">Credit Turnover</param>
        public void GetAccountSum(int clientID, int accountTypeID, int currencyID, int docType, DateTime dateFrom, DateTime dateTo, out Money debit, out Money credit)
        {
            CheckIsRunning();
            CheckIsStopping();
            AccountDocTurnoverAction action = new AccountDocTurnoverAction(clientID, accountTypeID, currencyID, docType, dateFrom, dateTo, isRoot);
            ProcessAction(action, true);
            debit = action.Result.Value.Debet;
            credit = action.Result.Value.Credit;
        }

        /// <summary>
        /// Обнаружены ли счета, использующие указанный комментарий.
        /// </summary>
        /// <param name="accountComment">Комментарий, который проверяется.</param>
        /// <returns>Массив кодов личностей, найденных по счетам с таким комментарием.</returns>
        public int[] FindClient(string accountComment, bool isLocal)
        {
            CheckIsRunning();
            CheckIsStopping();
            FindClientByCommentAction action = new FindClientByCommentAction(accountComment, isLocal, isRoot);
            ProcessAction(action, true);
            return action.Result;                           
        }

        /// <summary>
        /// Загрузить информацию о валюте.
        /// </summary>
        /// <param name="currencyID">Код валюты.</param>
        /// <returns>Данные о валюте.</returns>
        public Currency LoadCurrency(int currencyID)
        {
            this.CheckIsRunning();
            this.CheckIsStopping();
            LoadCurrencyAction action = new LoadCurrencyAction(currencyID, isRoot);
            ProcessAction(action, true);
            return action.Result;
        }
        #endregion


        #region Methods
        /// <summary>
        /// Blocks the calling thread until a worker finishes the action. Exceptions the worker
        /// records are rethrown on the caller's thread.
        /// </summary>
        internal void ProcessAction(AccountAction action, bool isPrimaryAction)
        {
            AutoResetEvent resetEvent = new AutoResetEvent(false);
            ActionQueue<AccountAction>.ActionItem actionItem = 
                new ActionQueue<AccountAction>.ActionItem(action, resetEvent);
            // The checks are repeated under the lock because Stop may have run since the public
            // method checked. This makes enqueueing atomic with the running/stopping state, so
            // nothing is enqueued after Stop has drained the queues.
            lock (startStopGuard)
            {
                CheckIsRunning();
                CheckIsStopping();
                if (isPrimaryAction)
                    primaryActionQueue.Enqueue(actionItem);
                else
                    commonActionQueue.Enqueue(actionItem);
            }

            try
            {
                // Waits at most Timeout.ActionWaitTimeout. On timeout the item may still be queued
                // or running, and the action can still complete later with no one waiting.
                if (!resetEvent.WaitOne(Timeout.ActionWaitTimeout, true))
                {
                    Log.Write(CultureStrings.AccountActionTimeout, Log.MessageType.Error);
                    throw new TimeoutException(CultureStrings.AccountActionTimeout);
                }

                if (actionItem.RuntimeException != null)
                    throw actionItem.RuntimeException;
            }
            finally
            {
                // Closes the wait handle on every path, including timeout.
                actionItem.CloseNotifier();
            }
        }

        /// <summary>
        /// Takes startStopGuard through IsRunning. The lock is re-entrant, so calling this from
        /// ProcessAction under the same lock is allowed.
        /// </summary>
        private void CheckIsRunning()
        {
            if (!IsRunning)
                throw new ProcessingException(CultureStrings.AccountServiceNotRunning);
        }

        private void CheckIsStopping()
        {
            if (isStopping)
                throw new ProcessingException(CultureStrings.AccountServiceIsStopping);
        }

        /// <summary>
        /// Called only from Stop with startStopGuard held. Each leftover item is failed with an "is
        /// stopping" error so blocked callers get a ProcessingException rather than a timeout.
        /// </summary>
        void ClearActionQueue()
        {
            while (true)
            {
                ActionQueue<AccountAction>.ActionItem actionItem = commonActionQueue.Dequeue();
                if (actionItem == null)
                    break;

                ProcessingException e = new ProcessingException(CultureStrings.AccountServiceIsStopping);
                actionItem.RuntimeException = e;
                actionItem.NotifyActionFinished();
            }

            while (true)
            {
                ActionQueue<AccountAction>.ActionItem actionItem = primaryActionQueue.Dequeue();
                if (actionItem == null)
                    break;

                ProcessingException e = new ProcessingException(CultureStrings.AccountServiceIsStopping);
                actionItem.RuntimeException = e;
                actionItem.NotifyActionFinished();
            }
        }

        
        /// <summary>
        /// Exposes RemoteAccountService as a well-known singleton under
        /// ServiceConst.RemoteAccountServiceName.
        /// </summary>
        private void RegisterRemoteService()
        {
            if (this.isServiceRegistered)
                return;


            // Registration is process-wide and is never undone by Stop.
            RemotingConfiguration.RegisterWellKnownServiceType(
                typeof(RemoteAccountService),
                ServiceConst.RemoteAccountServiceName, 
                WellKnownObjectMode.Singleton);

            isServiceRegistered = true;
        }

        #endregion

    }
}
