/*
 * Opens the accounts a closed-loop client needs, works out the pawning deposit from a configured
 * article, and prints charge-account receipts. OpenAccounts creates the main, bonus and pawning
 * accounts in that order, each only if the action document does not yet mark it opened. After each
 * account it sets the flag and saves the document, so a rerun after a failure skips accounts
 * already opened. An account is opened directly through the processing service when this is the
 * root processing server or the account is local; otherwise it becomes a local request for another
 * system. Any request makes OpenAccounts finish with a message that the global account opening is
 * pending. The processing service client is created on first use and shared by all later calls.
 */
using System;
using System.Collections;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.EntityBase;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.PrintManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.ActionDocument;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;
using QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;
using QuaneRen.MP2003.ProcessingCenter.Service;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.ProcessingCashDesk.DocumentPrint;
using QuaneRen.MP2003.CommonUnits.ControllerManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop
{
	using Client = QuaneRen.MP2003.Entities.Client;

    internal class CommonOpenLoopController : CommonController
    {
        #region Variables

        /// <summary>
        /// Null until the AccountService property first builds it; after that the same client is
        /// reused.
        /// </summary>
        private IAccountService accountService;

        #endregion

        #region Constructor

        public CommonOpenLoopController(ISession session)
            : base(session)
        {
        }

        #endregion

        #region Pawning

        /// <summary>
        /// Получить значение доступности получения залоговой суммы
        /// </summary>
        internal bool IsGettingPawningAccessible
        {
            get
            {
                // This profile flag gates both PawningSum and PawningArticle; when it is off
                // neither touches the database.
                return Profile.Parameters[CashPvg.AllowGetPawningSum];
            }
        }

        /// <summary>
        /// Получить сумму залога
        /// </summary>
        internal Money PawningSum
        {
            get
            {
                // With pawning disabled the sum is zero and no article or price is loaded.
                if (!IsGettingPawningAccessible)
                {
                    return new Money(0);
                }

                // Can throw a controller exception when the pawning article parameter is missing
                // or the article is not found or fails validation.
                Article article = PawningArticle;

                ISAreaGateway sareaGateway = base.GetGateway<ISAreaGateway>();
                SArea sarea = sareaGateway.Load(Profile.SareaId);
                // Unlike the price lookup for additional services, a missing sales area, price
                // level or pack price is an error here rather than a zero price.
                if (sarea == null)
                {
                    throw new MPControllerException(CultureStrings.SAreaNotFound);
                }
                if (sarea.PriceLevel == null)
                {
                    throw new MPControllerException(CultureStrings.SAreaPriceLevelNotFound);
                }

                IPackPrcGareway packPriceGateway = base.GetGateway<IPackPrcGareway>();
                PackPrc packPrice = packPriceGateway.Load(article.CurrentPack, sarea.PriceLevel);
                if (packPrice == null)
                {
                    throw new MPControllerException(CultureStrings.PackPrcNotFound);
                }

                return packPrice.PackPrice;
            }
        }

        /// <summary>
        /// Получить артикул для расчёта залоговой суммы
        /// </summary>
        internal Article PawningArticle
        {
            get
            {
                if (!IsGettingPawningAccessible)
                {
                    return null;
                }

                IArticleGateway articleGateway = base.GetGateway<IArticleGateway>();
                Article article;
                #region Получим id артикула
                // The parameter is read once for the null check and again below; the check is what
                // makes the later Value safe.
                int? pawningArtID = Profile.Parameters.GetIntParameter(CashPvg.PawningArt);
                if (pawningArtID == null)
                {
                    throw new MPControllerException(CultureStrings.PawningArtNotSpecify);
                }
                #endregion Получим id артикула
                article = articleGateway.LoadFullArticle(Profile.Parameters.GetIntParameter(CashPvg.PawningArt).Value);
                if (article == null)
                {
                    throw new MPControllerException(CultureStrings.PawningArtNotFound);
                }
                // A validation failure from CheckFillData is logged and wrapped, so callers see a
                // controller exception carrying both the not-found text and the entity message.
                try
                {
                    #region Проверяем артикул
                    article.CheckFillData();
                    #endregion Проверяем артикул
                }
                catch (MPEntityException ex)
                {
                    Log.Write(ex, this);
                    throw new MPControllerException(CultureStrings.PawningArtNotFound + Environment.NewLine + ex.Message, ex);
                }
                return article;
            }
        }

        #endregion
        
        #region Open Accounts methods

        /// <summary>
        /// Открытие необходимых счетов
        /// </summary>
        /// <param name="actionDocument">Документ для открытия счетов</param>
        public void OpenAccounts(OpenClosedLoopActionDocument actionDocument)
        {
            // Only the client is checked; the document itself must not be null.
            if (actionDocument.Client == null)
                throw new ArgumentNullException("Client");

            #region Определим 3 обязательных типа счетов и статус балк. системы

            // The base currency is needed because CreateAccount reads Profile.CurrencyId.Value for
            // every account.
            if (Profile.CurrencyId == null)
                throw new ArgumentNullException("BaseCurrencyID");

            // All three account type parameters are checked before anything is created, so missing
            // configuration fails with nothing opened.
            int? mainAccountType = Profile.Parameters.GetIntParameter(CashPvg.MainClosedLoopAccountType);
            if (mainAccountType == null)
            {
                throw new MPControllerException(CultureStrings.MainAccountTypeNotSpecify);
            }

            int? bonusAccountType = Profile.Parameters.GetIntParameter(CashPvg.BonusClosedLoopAccountType);
            if (bonusAccountType == null)
            {
                throw new MPControllerException(CultureStrings.BonusAccountTypeNotSpecify);
            }

            int? pawningAccountType = Profile.Parameters.GetIntParameter(CashPvg.PawningAccountType);
            if (pawningAccountType == null)
            {
                throw new MPControllerException(CultureStrings.PawningAccountTypeNotSpecify);
            }

            #endregion

            // Becomes true when any account goes through the queued request path instead of a
            // direct open.
            bool showMassage = false;
            // An account skipped because the document already marks it opened stays null and is
            // sent as null in the event.
            Account basicAccount = null;
            Account bonusAccount = null;
            Account pawningAccount = null;

            //открываем необходимые счета
            Presenter.ShowWait(CultureStrings.ProcessingServerWait, delegate()
            {
                // Asked once and used for all three accounts.
                bool isRootServer = AccountService.GetIsRootProcessing();

                //обрабатывем сохранёность счетов (если не сохранён - сохраняем, если только они приявязан и счёт локальный - сохраняем на серверее)

                //если не сохранён основной счёт
                Presenter.SetWaitText(CultureStrings.ActionDocumentRuning);
                // Setting the flag and saving right after each account means a failure on a later
                // account leaves the earlier ones recorded, so a retry does not open them twice.
                if (!actionDocument.BasicAccountOpened)
                {
                    #region Создаём основной счёт
                    basicAccount = CreateAccount((int)mainAccountType, actionDocument.Summa, actionDocument.Comment, actionDocument.Client);
                    #endregion

                    #region Сохраняем основной счёт
                    showMassage |= OpenAccount(isRootServer, basicAccount);

                    #region Сохраняем признак сохранения документа выполняемых действий
                    actionDocument.BasicAccountOpened = true;

                    //сохраняем состояние себя
                    SaveOpenClosedLoopActionDocument(actionDocument);
                    #endregion
                    #endregion
                }

                #region Обрабатываем сохранёность бонусного счёта

                if (!actionDocument.BonusAccountOpened)
                {
                    #region Создаём бонусный счёт
                    // The bonus account gets the bonus sum and no comment.
                    bonusAccount = CreateAccount((int)bonusAccountType, actionDocument.BonusSum, string.Empty, actionDocument.Client);
                    #endregion

                    #region Сохраняем бонусный счёт
                    showMassage |= OpenAccount(isRootServer, bonusAccount);

                    #region Сохраняем признак сохранения документа выполняемых действий
                    actionDocument.BonusAccountOpened = true;

                    //сохраняем состояние себя
                    SaveOpenClosedLoopActionDocument(actionDocument);
                    #endregion
                    #endregion
                }

                #endregion

                #region Обрабатываем сохранёность залогового счёта

                if (!actionDocument.PawningAccountOpened)
                {
                    #region Создаём залоговый счёт
                    // The pawning sum is zeroed by CreateAccount for non-local accounts, so only
                    // local pawning accounts keep it.
                    pawningAccount = CreateAccount((int)pawningAccountType, actionDocument.PawningSum, string.Empty, actionDocument.Client);
                    #endregion

                    #region Сохраняем залоговый счёт
                    showMassage |= OpenAccount(isRootServer, pawningAccount);

                    #region Сохраняем признак сохранения документа выполняемых действий
                    actionDocument.PawningAccountOpened = true;

                    //сохраняем состояние себя
                    SaveOpenClosedLoopActionDocument(actionDocument);
                    #endregion
                    #endregion
                }

                #endregion

            });

            // Sent after the wait block returns, once all three accounts have been handled.
            Hashtable hash = new Hashtable();
            hash.Add(CashDeskEventInfo.Client, actionDocument.Client);
            hash.Add(CashDeskEventInfo.BasicAccount, basicAccount);
            hash.Add(CashDeskEventInfo.BonusAccount, bonusAccount);
            hash.Add(CashDeskEventInfo.PawningAccount, pawningAccount);
            EventCenter.SendEvent(CashDeskEvents.ClosedLoopAccountsOpenned, hash);

            // Only shown when at least one account was queued as a request.
            if (showMassage)
                MessageService.ShowInfo(CultureStrings.WaitGlobalAccountOpenning);
        }

        #endregion

        #region Печать

        public void PrintChargeAccountDocument(Money sum, PaymentInfo payment, bool isDeposit)
        {
            Presenter.ShowWait(CultureStrings.ReceiptClosing, delegate()
            {
                PrintController printController = new PrintController(Session);
                PrintDocumentCreator creator = new PrintDocumentCreator(Session.PermissionChecker, printController, printController, Profile);
                DocumentForPrint doc = creator.CreateChargeAccountDocument(sum);
                doc.Type = PrintDocType.Receipt;
                doc.IsFiscal = true;
                doc.Payments.Add(payment);

                #region Если в кассу переходят наличные - надо открыть ящик

                // The drawer opens for money, purchase card and Sberbank payments; other payment
                // types print without opening it.
                if (payment.PaymentType == PaymentType.Money ||
                    payment.PaymentType == PaymentType.PurchaseCard ||
                    payment.PaymentType == PaymentType.Sberbank)
                {
                    OpenCashBoxController drawerController = new OpenCashBoxController(Session);
                    drawerController.OpenDrawer();
                }

                #endregion

                #region Если была оплата подарочной карточкой или картой Сбербанк - помечаем чек, как нефискальный

                // Purchase card and Sberbank payments make the receipt non-fiscal, so of the
                // drawer-opening types only money stays fiscal.
                if (payment.PaymentType == PaymentType.PurchaseCard ||
                    payment.PaymentType == PaymentType.Sberbank)
                    doc.IsFiscal = false;

                #endregion

                // Printing comes before saving, so if printing throws the document is not saved.
                DeviceManager.PrintManager.PrintDocument(doc);

                base.GetGateway<ISalesGateway>().Save(doc);
            }
            );
        }

        #endregion

        #region private functions

        #region SaveOpenClosedLoopActionDocument

        /// <summary>
        /// Сохранение документа выполняемых действий.
        /// </summary>
        /// <param name="actionDocument">Документ выполняемых действий.</param>
        private void SaveOpenClosedLoopActionDocument(OpenClosedLoopActionDocument actionDocument)
        {
            // Only credit and deposit documents are passed to a store; any other subtype still
            // gets the flags set below.
            if (actionDocument is OpenCreditActionDocument)
            {
                OpenCreditActionDocument doc = actionDocument as OpenCreditActionDocument;
                ActionDocumentService.UniqueInstance.OpenCreditActionDocument.Save(doc);
            }
            else if (actionDocument is OpenDepositActionDocument)
            {
                OpenDepositActionDocument doc = actionDocument as OpenDepositActionDocument;
                ActionDocumentService.UniqueInstance.OpenDepositActionDocument.Save(doc);
            }

            //проставляем признак сохранения документа в базу
            actionDocument.DocumentSaved = true;
            // After the first save the document can no longer be cancelled, because at least one
            // account has been recorded.
            actionDocument.IsCanCancel = false;
        }

        #endregion

        #region OpenAccount

        /// <summary>
        /// Returns true only when the account was queued as a request, which drives the pending
        /// message in OpenAccounts.
        /// </summary>
        private bool OpenAccount(bool isRootServer, Account account)
        {
            // Root servers and local accounts are opened at once; the wait text changes to the
            // processing-server message first.
            if (isRootServer || account.IsLocal)
            {
                Presenter.SetWaitText(CultureStrings.ProcessingServerWait);
                SaveAccountDirectly(account);
                return false;
            }
            else
            {
                SaveAccountRequest(account);
                return true;
            }
        }

        #endregion

        #region CreateAccount

        private Account CreateAccount(int accountTypeID, Money balance, string comment, Client client)
        {
            IAccountGateway accountGateway = Session.GetGateway<IAccountGateway>();

            // The second argument is true only for clients of the Person type.
            Account account = accountGateway.CreateNew(client.ClientID, client.ClientTypeValue == ClientGrpType.Person);
            account.AccountSum = balance;
            account.Comment = comment;
            account.IsBlocked = false;
            account.IsClosed = false;
            // Max credit is zero unless the loaded type is a credit type; when the type is not
            // found it stays zero.
            account.MaxCredit = new Money(0);
            account.OpenTime = DateTime.Now;
            account.Currency = Session.GetGateway<ICurrencyGateway>().LoadByID(Profile.CurrencyId.Value);
            account.AccountType = Session.GetGateway<IAccountTypeGateway>().LoadByID(accountTypeID);
            if (account.AccountType != null && account.AccountTypeValue == AccountTargetType.Credit)
            {
                account.MaxCredit = account.AccountType.MaxCredit;
            }
            // Relies on OpenAccounts having checked the pawning type parameter, since Value is
            // read here without a null check.
            if (Profile.Parameters.GetIntParameter(CashPvg.PawningAccountType).Value == account.AccountTypeID
                && !account.IsLocal)
            {
                account.AccountSum = new Money(0);
            }
            return account;
        }

        #endregion

        #region SaveAccountRequest

        private void SaveAccountRequest(Account account)
        {
            ILocalRequestGateway accountRequestGateway = Session.GetGateway<ILocalRequestGateway>();

            LocalRequest request = accountRequestGateway.CreateNew(Profile.SareaId, Profile.CashDeskId);
            request.TargetSystem = 10;
            request.RequestType = (int)RequestType.CreateAccount;

            // Each account field is sent as a request item keyed by its parameter name; the sum
            // goes only for debit types and max credit only for credit types, so other types carry
            // neither.
            request.AddRequestItem(new RequestItem((int)SyncConst.AccParamName.ClientID, account.ClientID));
            request.AddRequestItem(new RequestItem((int)SyncConst.AccParamName.CurrencyID, account.CurrencyID));
            request.AddRequestItem(new RequestItem((int)SyncConst.AccParamName.AccountTypeId, account.AccountTypeID));
            request.AddRequestItem(new RequestItem((int)SyncConst.AccParamName.Comment, account.Comment));
            request.AddRequestItem(new RequestItem((int)SyncConst.AccParamName.IsBlocked, DataMapperHelper.BoolToDbData(account.IsBlocked)));
            request.AddRequestItem(new RequestItem((int)SyncConst.AccParamName.EntityType, ((int)RequestEntityType.Account)));
            if (account.AccountTypeValue == AccountTargetType.Debet)
            {
                request.AddRequestItem(new RequestItem((int)SyncConst.AccParamName.AccountSum, account.AccountSum.Amount));
            }
            if (account.AccountTypeValue == AccountTargetType.Credit)
            {
                request.AddRequestItem(new RequestItem((int)SyncConst.AccParamName.MaxCredit, account.MaxCredit.Amount));
            }

            accountRequestGateway.Save(request);
        }

        #endregion

        #region SaveAccountDirectly

        /// <summary>
        /// Opens the account on the processing service and then, if it has a positive sum and is
        /// not blocked, posts that sum to the new account id.
        /// </summary>
        private void SaveAccountDirectly(Account account)
        {
            Guid accountID = Guid.Empty;
            //открытие счёта
            if (account.AccountTypeValue == AccountTargetType.Credit)
            {
                accountID = AccountService.OpenCreditAccount(account.AccountTypeID,
                                                             account.CurrencyID,
                                                             account.ClientID,
                                                             account.MaxCredit.DecimalAmount,
                                                             account.Comment,
                                                             account.IsBlocked);
            }
            else
            {
                accountID = AccountService.OpenAccount(account.AccountTypeID,
                                                       account.CurrencyID,
                                                       account.ClientID,
                                                       account.Comment,
                                                       account.IsBlocked);
            }

            //если счёт является залоговым - больше ничего не делаем
            if (Profile.Parameters.GetIntParameter(CashPvg.PawningAccountType).Value == account.AccountTypeID
                && !account.IsLocal)
            {
                return;
            }

            //если у счёта есть сумма - переходим на неё

            Money sum = account.AccountSum;
            // A sum is posted only when it is positive and the account is unblocked. For example,
            // a sum of 500 produces an AddDocument of 500 on a debit account and a SubDocument of
            // 500 on a credit account.
            if (sum.DecimalAmount > 0 && !account.IsBlocked)
            {
                SimpleActionDocument accDoc = null;

                #region вносим сумму

                if (account.AccountTypeValue == AccountTargetType.Credit)
                {
                    accDoc = new SubDocument(AccountDocSource.Cashdesk, Guid.NewGuid(), accountID, account.AccountSum.DecimalAmount);
                }
                else
                {
                    accDoc = new AddDocument(AccountDocSource.Cashdesk, Guid.NewGuid(), accountID, account.AccountSum.DecimalAmount);
                }

                // The posting document is tagged with this cash desk's sales area and system id
                // before processing.
                accDoc.SAreaID = Profile.SareaId;
                accDoc.SystemID = Profile.CashDeskId;
                AccountService.ProcessDocument(accDoc, false);

                #endregion
            }
        }

        #endregion

        #region AccountService

        private IAccountService AccountService
        {
            get
            {
                if (accountService == null)
                {
                    // The endpoint id defaults to 5 when the profile has no processing-center
                    // endpoint parameter.
                    int endpointId = Profile.Parameters.GetIntParameter(CashPvg.PCenterEndpointID) != null
                                        ? Profile.Parameters.GetIntParameter(CashPvg.PCenterEndpointID).Value
                                        : 5;
                    // The processing server address is read only here, so later changes to the
                    // profile do not reach an already created service.
                    accountService = AccountFactory.CreateRemoteService(Profile.Parameters[CashSPvg.ProcessingServer], endpointId);
                }
                return accountService;
            }
        }

        #endregion

        #endregion
    }
}
