/*
 * Closes a client's deposit accounts at the cash desk: the basic money account, the bonus account
 * and an optional pawning account. On show or via LoadClientSales it pulls sale, refund and bonus
 * totals from the account service and builds a sales receipt. The bonus amount is spread over the
 * receipt lines as a discount, and the change owed to the client is worked out. CloseAccounts
 * first forms the receipts and checks the cash box, then runs the steps. Each step's progress is
 * saved in a CloseDepositActionDocument, so an interrupted run can be resumed through
 * RestoreActionDocument.
 */
using PrinterType = QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.PrintManager.PrinterType;
using System;
using System.Collections.Generic;
using System.Collections;

using QuaneRen.Globals;
using QuaneRen.Globals.Units;

using QuaneRen.MP2003.Globals.OnlineServices;

using QuaneRen.MP2003.Entities;

using QuaneRen.MP2003.ProcessingGlobals.Processing;
using QuaneRen.MP2003.ProcessingGlobals.PcGlobals;

using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.ControllerManagement;

using QuaneRen.MP2003.ProcessingCenter.AccountManagement;
using QuaneRen.MP2003.ProcessingCenter.Service;

using QuaneRen.MP2003.ProcessingCashDesk.Entities.ActionDocument;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;

using QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement;

using QuaneRen.MP2003.ProcessingCashDesk.Gateways;

using QuaneRen.MP2003.ProcessingCashDesk.DocumentPrint;
using static QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.PrintManager;

using QuaneRen.MP2003.ProcessingCashDesk.Controllers.PrintManagement;

using QuaneRen.MP2003.CashDesk.CashDeskSys;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop
{
    /// <summary>
    /// Контроллер формы закрытия счетов открытой петли
    /// </summary>
    public class CloseDepositAccountController :
        GuiController<ICloseDepositAccountPresenter>
    {
        /// <summary>
        /// Конструктор класса CloseDepositAccountController
        /// </summary>
        /// <param name="session">Объект, обеспечивающий доступ к
        /// открытой сессии</param>
        public CloseDepositAccountController(ISession session)
            : base(session)
        { }

        #region поля

        /// <summary>
        /// Created lazily by the AccountService property from profile parameters, then reused for
        /// every later call.
        /// </summary>
        private IAccountService accountService;

        /// <summary>
        /// Created lazily by the CommonOpenLoopController property; it supplies the pawning article
        /// for the pawning receipt line.
        /// </summary>
        private CommonOpenLoopController commonOpenLoopController;

        /// <summary>
        /// Объект акта совершения действий
        /// </summary>
        private CloseDepositActionDocument actionDocument =
            new CloseDepositActionDocument();

        #endregion

        #region свойства - представления полей

        /// <summary>
        /// Признак закрытия закладки
        /// </summary>
        public bool PawningReturned
        {
            // True means the pawning line is kept out of the sales receipt. Clear sets this to
            // true, and SetPawningReturned toggles it.
            get
            {
                return pawningReturned;
            }
        }

        /// <summary>
        /// Сумма, находящаяся на счете Клиента
        /// </summary>
        public Money ClientDebit
        {
            // Local accounts get this from net refunds plus PawningSum in
            // LoadReceiptDataForLocalAccount. Global accounts get the whole basic account sum in
            // LoadReceiptDataForGlobalAccount.
            get
            {
                return clientDebit;
            }
        }

        /// <summary>
        /// Сумма чека, который необходимо оплатить
        /// </summary>
        public Money ClientCredit
        {
            get
            {
                // В случае глобального счета списание происходит автоматически
                if (!BasicAccount.IsLocal)
                {
                    return new Money(0);
                }

                // For a local account this is the full receipt sum. That includes the pawning line
                // while PawningReturned is false.
                return Receipt.ReceiptSum;
            }
        }

        /// <summary>
        /// Сдача
        /// </summary>
        public Money ChangeSum
        {
            get
            {
                // Example: debit 100 and local receipt sum 60 give change 40. For a global account
                // ClientCredit is 0, so the whole debit is change. CreateRefundChargeReceipt adds
                // CashInSum to this value.
                return ClientDebit - ClientCredit;
            }
        }

        #endregion

        #region свойства

        /// <summary>
        /// Признак существования закладки
        /// </summary>
        public bool IsPawningExist
        {
            get
            {
                // Depends only on the pawning account balance; with no pawning account, PawningSum
                // is 0 and this is false.
                return PawningSum > new Money(0);
            }
        }

        #endregion

        #region методы, реализующие функциональность формы

        /// <summary>
        /// Завершение работы контроллера
        /// </summary>
        /// <param name="formResult"></param>
        private void Hide(FormResult formResult)
        {
            // Sets the result before calling base.Hide directly, so the throwing public Hide
            // override is not reached from here.
            FormResult = formResult;
            base.Hide();
        }

        /// <summary>
        /// Обработчик нажатия кнопки Отмена
        /// </summary>
        public void Cancel()
        {
            if (actionDocumentFormed)
            {
                // After the steps are formed, leaving is only possible in two ways. The cashier
                // confirms the warning, and the remaining steps are run. Or the cashier agrees to
                // clear them, which deletes the stored action document and cancels. Declining both
                // questions repeats the loop.
                while (!MessageService.ShowWarningConfirm(
                    CultureStrings.ActionDocumentNotClosed))
                {
                    if (MessageService.ShowWarningConfirm(
                        CultureStrings.ClearActionDocumenQuestion))
                    {
                        DeleteActionDocument();
                        Hide(FormResult.Cancel);
                        return;
                    }
                }

                // Runs the remaining steps under the wait indicator; each step skips itself if its
                // flag in actionDocument is already set.
                Presenter.ShowWait(String.Empty, delegate()
                {
                    RunActionDocument();
                });
            }
            else
            {
                // Nothing has been formed or persisted yet, so the form can simply close.
                Hide(FormResult.Cancel);
            }
        }

        /// <summary>
        /// Метод, не реализованный в CloseDepositAccountController
        /// </summary>
        public override void Hide()
        {
            throw new Exception("The method is not implemented.");
        }

        /// <summary>
        /// Открытие формы
        /// </summary>
        public override void Show()
        {
            // With no basic account loaded there is nothing to close, and the form is not shown at
            // all.
            if (BasicAccount == null)
            {
                return;
            }

            // The receipt data must be loaded before the form is shown, because the displayed sums
            // read Receipt and clientDebit.
            Presenter.ShowWait(QuaneRen.Globals.CultureStrings.LoadingReceiptData, delegate()
                { LoadReceiptData(); });

            base.Show();
        }

        #endregion

        #region закладка

        /// <summary>
        /// Установить признак возврата закладки
        /// </summary>
        public void SetPawningReturned()
        {
            // Toggling is refused after the action document is formed, because the pawning receipt
            // and payments are fixed at that point.
            if (!IsPawningExist || actionDocumentFormed)
            {
                return;
            }

            if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(
                MP2003.Globals.CashDesk.CashierPermissions.AccountClosingPawningReturn)))
            {
                return;
            }

            // A cashier without the pawning-return permission leaves the flag unchanged.
            pawningReturned = !pawningReturned;

            // The pawning line is built on the first toggle and then reused, so add and remove act
            // on the same object.
            if (pawningReciptItem == null)
            {
                CreatePawningReceiptItem();
            }

            // Returned pawning removes the line from the receipt. Otherwise the line is added
            // once, and FormActionDocument then builds a separate PawningReceipt from it.
            if (pawningReturned)
            {
                if (Receipt.ReceiptItems.Contains(pawningReciptItem))
                {
                    Receipt.ReceiptItems.Remove(pawningReciptItem);
                }
            }
            else
            {
                if (!Receipt.ReceiptItems.Contains(pawningReciptItem))
                {
                    Receipt.ReceiptItems.Add(pawningReciptItem);
                }
            }
        }

        /// <summary>
        /// Создать строку чека, соответствующую закладке
        /// </summary>
        private void CreatePawningReceiptItem()
        {
            var printController =
                new PrintController(Session);

            var printDocumentCreator = new PrintDocumentCreator(
                Session.PermissionChecker, printController, printController, Profile);

            // The line is priced at the current pawning account balance.
            var pawningArticle = CommonOpenLoopController.PawningArticle;

            pawningReciptItem = printDocumentCreator.CreatePawningReceiptItem(
                pawningArticle, PawningSum);
        }

        #endregion

        #region методы, используемые формой

        /// <summary>
        /// Закрыть счета
        /// </summary>
        public void CloseAccounts()
        {
            // Forming and running happen inside one wait block; FormActionDocument returns early
            // if a restored or earlier document is already formed.
            Presenter.ShowWait(String.Empty, delegate()
                {
                    FormActionDocument();
                    RunActionDocument();
                });

            // Reached after the wait block, so the form closes with Ok once the steps have been
            // run.
            Hide(FormResult.Ok);
        }

        /// <summary>
        /// Восстановление акта совершения действий
        /// </summary>
        /// <param name="actionDocument">Восстанавливаемый АСД</param>
        /// <remarks>
        /// Метод необходим для возможности закрытия счетов перепроведением,
        /// т.е. если акт совершения действий находится в статусе
        /// "Перепровести при входе"
        /// </remarks>
        public void RestoreActionDocument(
                                CloseDepositActionDocument actionDocument)
        {
            // Replaces the whole state, including the accounts, receipts and step flags. Marking
            // it as formed skips FormActionDocument and blocks the pawning toggle, so only the
            // remaining steps run.
            this.actionDocument = actionDocument;
            actionDocumentFormed = true;

            Presenter.ShowWait(String.Empty, delegate()
                { RunActionDocument(); });
        }

        #endregion

        #region свойства для доступа к полям actionDocument

        /// <summary>
        /// Счет с основными денежными средствами
        /// </summary>
        internal Account BasicAccount
        {
            get
            {
                // This and the other account and receipt properties store their values in
                // actionDocument. Saving or restoring that one object keeps all of them together.
                return actionDocument.BasicAccount;
            }
            set
            {
                actionDocument.BasicAccount = value;
            }
        }

        /// <summary>
        /// Счет с бонусами Клиента
        /// </summary>
        internal Account BonusAccount
        {
            get
            {
                return actionDocument.BonusAccount;
            }
            set
            {
                actionDocument.BonusAccount = value;
            }
        }

        /// <summary>
        /// Счет, на котором находятся деньги за закладку
        /// </summary>
        internal Account PawningAccount
        {
            get
            {
                return actionDocument.PawningAccount;
            }
            set
            {
                actionDocument.PawningAccount = value;
            }
        }

        #endregion

        internal void Clear()
        {
            // A fresh action document drops the step flags, receipts and CashInSum from any
            // previous client.
            actionDocument = new CloseDepositActionDocument();
            clientDebit = new Money(0);
            pawningReciptItem = null;
            // Pawning starts as returned, so the pawning line is absent until the cashier toggles
            // it.
            pawningReturned = true;
            actionDocumentFormed = false;
        }

        /// <summary>
        /// Загружает продажи клиента (возвращает чек продажи)
        /// </summary>
        /// <param name="basicAccount"></param>
        /// <param name="bonusAccount"></param>
        /// <param name="pawningAccount"></param>
        /// <returns></returns>
        internal DocumentForPrint LoadClientSales(
            Account basicAccount, Account bonusAccount, Account pawningAccount)
        {
            Clear();

            BasicAccount = basicAccount;
            BonusAccount = bonusAccount;
            PawningAccount = pawningAccount;

            // The parameter gives a window in hours; .Value throws InvalidOperationException if
            // the profile has no value for it.
            int depth = Profile.Parameters.GetIntParameter(
                MP2003.Globals.CashDesk.CashPvg.KlosingGlobalAccountReaditDepth).Value;

            // A global account with a positive depth reads only documents from the last depth
            // hours. Example: depth 24 reads from now minus 24 h to now. Every other case reads
            // the full history.
            if (!BasicAccount.IsLocal && depth > 0)
            {
                DateTime dt = DateTime.Now;
                LoadReceiptDataForLocalAccount(dt.AddHours(-depth), dt);
            }
            else
            {
                LoadReceiptDataForLocalAccount();
            }

            // Returns the receipt held in actionDocument, so later changes to it are seen by both
            // the caller and this controller.
            return Receipt;
        }

        #region вспомогательные методы

        /// <summary>
        /// Загрузка данных чека о продаже
        /// </summary>
        private void LoadReceiptData()
        {
            // The account type picks the path. Local accounts rebuild the receipt from the sale
            // history, while global accounts charge the whole balance.
            if (BasicAccount.IsLocal)
            {
                LoadReceiptDataForLocalAccount();
                return;
            }

            LoadReceiptDataForGlobalAccount();
        }

        /// <summary>
        /// Сервис счетов
        /// </summary>
        private IAccountService AccountService
        {
            get
            {
                if (accountService == null)
                {
                    // The service address comes from the profile; the category type id falls back
                    // to 5 when the parameter is absent.
                    accountService = AccountFactory.CreateRemoteService(
                        Profile.Parameters[MP2003.Globals.CashDesk.CashSPvg.AccountingService],
                            (Profile.Parameters.GetIntParameter(
                            MP2003.Globals.CashDesk.CashPvg.AccountingServiceCatTypeID) ?? 5));
                }
                return accountService;
            }
        }

        /// <summary>
        /// Закрытие закладочного счета
        /// </summary>
        /// <param name="account">Закладочный счет</param>
        private void CloseDepositAccount(Account account)
        {
            if (account == null)
            {
                return;
            }

            // A positive balance is first written off by a sub-document for the full amount,
            // tagged with this sales area and cash desk. A zero or negative balance posts nothing.
            if (account.AccountSum.DecimalAmount > 0)
            {
                // The new Guid gives each write-off its own document id.
                SubDocument doc = new SubDocument(AccountDocSource.ActionDocument,
                    Guid.NewGuid(), account.AccountID, account.AccountSum.DecimalAmount);
                doc.SAreaID = Profile.SareaId;
                doc.SystemID = Profile.CashDeskId;
                AccountService.ProcessDocument(doc, false);
            }

            // Закрытие локального счета
            if (BasicAccount.IsLocal)
                AccountService.CloseAccount(account.AccountID, true);

            account = null;
        }

        /// <summary>
        /// Печать чека
        /// </summary>
        private void PrintReceipt()
        {
            // Печать чека о продаже
            if (Receipt.ReceiptSum != new Money(0) && BasicAccount.IsLocal)
            {
                // The sale is paid by one cash payment equal to the receipt sum; clearing first
                // keeps earlier payments from doubling it.
                Receipt.Payments.Clear();
                Receipt.Payments.Add(
                    new PaymentInfo(PaymentType.Cash, Receipt.ReceiptSum));

                DeviceManager.PrintManager.PrintDocument(Receipt);
            }

            // Печать чека о разменной сдаче
            if (RefundChargeReceipt.ReceiptSum != new Money(0))
            {
                RefundChargeReceipt.Payments.Clear();
                RefundChargeReceipt.Payments.Add(new PaymentInfo(
                    PaymentType.Cash, RefundChargeReceipt.ReceiptSum));

                // The change receipt is printed only when exchange to refund charge is enabled in
                // the profile or the basic account is global. RunActionDocument and
                // CheckCashBoxSum use the same rule.
                if (Profile.Parameters[MP2003.Globals.CashDesk.CashPvg.ExchangeToRefundCharge] ||
                    !BasicAccount.IsLocal)
                {
                    DeviceManager.PrintManager.PrintDocument(RefundChargeReceipt);
                }
            }
        }

        /// <summary>
        /// Создание чека возврата разменной суммы
        /// </summary>
        private void CreateRefundChargeReceipt()
        {
            var printController =
                new PrintController(Session);

            var printDocumentCreator =
                new PrintDocumentCreator(Session.PermissionChecker,
                printController, printController, Profile);

            // The amount is the change owed plus the cash-in total of items not yet printed.
            // Example: change 40 and cash-in 25 give a receipt of 65.
            RefundChargeReceipt = printDocumentCreator
                .CreateRefundChargeAccountDocument(ChangeSum + CashInSum);

            RefundChargeReceipt.Type = PrintDocType.RefundCharge;
            RefundChargeReceipt.IsFiscal = true;
        }

       /// <summary>
        /// Загрузка данных чека о продаже для глобального счета
        /// </summary>
        private void LoadReceiptDataForGlobalAccount()
        {
            // The global path takes the full balance as both the debit and the receipt amount,
            // with no sale history lookup.
            clientDebit = BasicAccount.AccountSum;

            var printController = new PrintController(Session);

            var printDocumentCreator = new PrintDocumentCreator(
                Session.PermissionChecker, printController, printController, Profile);

            // The receipt is non-fiscal, and since ClientCredit is 0 for global accounts it is not
            // printed as a sale in RunActionDocument.
            Receipt = printDocumentCreator.CreateChargeAccountDocument(
                BasicAccount.AccountSum);
            Receipt.Type = PrintDocType.Sales;
            Receipt.IsFiscal = false;
        }

        /// <summary>
        /// Загрузка данных чека о продаже для локального счета
        /// </summary>
        private void LoadReceiptDataForLocalAccount()
        {
            // Null bounds select the unbounded branch of the overload below.
            LoadReceiptDataForLocalAccount(null, null);
        }

        private void LoadReceiptDataForLocalAccount(DateTime? dateFrom, DateTime? dateTo)
        {
            Money moneyAcIn, moneyAcOut, bonusAcIn, bonusAcOut;
            Money bonusRefundIn, bonusRefundOut, cashRefundIn, cashRefundOut;
            Guid[] basicArray, bonusArray;

            // Both branches make the same six service calls. The dated branch only limits them to
            // the given time window.
            if (dateFrom == null || dateTo == null)
            {

                // Получение данных о суммах совершенных продаж
                AccountService.GetAccountSum(BasicAccount.ClientID,
                    BasicAccount.AccountTypeID, BasicAccount.CurrencyID,
                    out moneyAcIn, out moneyAcOut);
                AccountService.GetAccountSum(BonusAccount.ClientID,
                    BonusAccount.AccountTypeID, BonusAccount.CurrencyID,
                    out bonusAcIn, out bonusAcOut);

                // Получение данных о суммах совершенных возвратов
                AccountService.GetAccountSum(BonusAccount.ClientID,
                    BonusAccount.AccountTypeID, BonusAccount.CurrencyID,
                    ((int)AccountDocSource.Refund), out bonusRefundIn, out bonusRefundOut);
                AccountService.GetAccountSum(BasicAccount.ClientID,
                    BasicAccount.AccountTypeID, BasicAccount.CurrencyID,
                    ((int)AccountDocSource.Refund), out cashRefundIn, out cashRefundOut);

                // Получение данных о совершенных документах
                basicArray = AccountService.GetAccountDocID(BasicAccount.ClientID,
                    BasicAccount.AccountTypeID, BasicAccount.CurrencyID);
                bonusArray = AccountService.GetAccountDocID(BonusAccount.ClientID,
                    BonusAccount.AccountTypeID, BonusAccount.CurrencyID);
            }
            else
            {
                // Получение данных о суммах совершенных продаж
                AccountService.GetAccountSum(BasicAccount.ClientID,
                    BasicAccount.AccountTypeID, BasicAccount.CurrencyID,
                    dateFrom.Value, dateTo.Value, out moneyAcIn, out moneyAcOut);
                AccountService.GetAccountSum(BonusAccount.ClientID,
                    BonusAccount.AccountTypeID, BonusAccount.CurrencyID,
                    dateFrom.Value, dateTo.Value, out bonusAcIn, out bonusAcOut);

                // Получение данных о суммах совершенных возвратов
                AccountService.GetAccountSum(BonusAccount.ClientID,
                    BonusAccount.AccountTypeID, BonusAccount.CurrencyID,
                    ((int)AccountDocSource.Refund), dateFrom.Value, dateTo.Value,
                    out bonusRefundIn, out bonusRefundOut);
                AccountService.GetAccountSum(BasicAccount.ClientID,
                    BasicAccount.AccountTypeID, BasicAccount.CurrencyID,
                    ((int)AccountDocSource.Refund), dateFrom.Value, dateTo.Value,
                    out cashRefundIn, out cashRefundOut);

                // Получение данных о совершенных документах
                basicArray = AccountService.GetAccountDocID(BasicAccount.ClientID,
                    BasicAccount.AccountTypeID, BasicAccount.CurrencyID,
                    dateFrom.Value, dateTo.Value);
                bonusArray = AccountService.GetAccountDocID(BonusAccount.ClientID,
                    BonusAccount.AccountTypeID, BonusAccount.CurrencyID,
                    dateFrom.Value, dateTo.Value);
            }

            // The document ids of both accounts are merged without duplicates, keeping the basic
            // account's ids first.
            var docIdArray = new List<Guid>(basicArray);

            foreach (Guid docId in bonusArray)
            {
                if (!docIdArray.Contains(docId))
                {
                    docIdArray.Add(docId);
                }
            }

            // Сумма, на которую были совершены покупки
            Money ecrSumm = (moneyAcIn - moneyAcOut) - (cashRefundIn - cashRefundOut);
            // Сумма, которая была списана бонусов
            Money bonusSumm = (bonusAcIn - bonusAcOut) - (bonusRefundIn - bonusRefundOut);

            // Client debit is the net refund movement on the basic account plus the pawning
            // balance.
            clientDebit = cashRefundIn - cashRefundOut + PawningSum;

            var printController =
                new PrintController(Session);

            var printDocumentCreator =
                    new PrintDocumentCreator(Session.PermissionChecker,
                        printController, printController, Profile);

            #region загрузка данных чека

            RefundServiceDataSet saleData;

            // Receipt lines come from the online refund service by document id, priced against
            // ecrSumm. Example: money in 500, out 300, refund in 50, out 20 gives ecrSumm = 200 -
            // 30 = 170.
            try
            {
                // Получение данных о чеке
                saleData = OnlineServiceManager.RefundRec.GetReceiptDataExt((docIdArray.ToArray()));

                // Загрузка данных о чеке
                Receipt = printDocumentCreator.CreateReceipt(saleData,
                    docIdArray, ecrSumm);
            }
            catch (Exception e)
            {
                // The failure is logged before the cashier is asked whether to continue without
                // server data.
                Log.Write(e, this);

                if (MessageService.ShowWarningConfirm(
                    CultureStrings.NotLoadDataFromServerQuestion))
                {
                    // Continuing without server data needs a separate permission. Without it the
                    // operation stops with NoSaleDataForDocPrint.
                    if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(
                        MP2003.Globals.CashDesk.CashierPermissions.SalesAccountClosingFillWithoutCenter)))
                    {
                        throw new MPControllerException(
                            CultureStrings.NoSaleDataForDocPrint);
                    }
                    
                    // The fallback receipt is built from the total amount alone, without the
                    // individual sale lines.
                    Receipt = printDocumentCreator.CreateReceipt(ecrSumm);
                }
                else
                {
                    throw new MPControllerException(
                        CultureStrings.NoSaleDataForDocPrint, e);
                }
            }
            
            // The sales receipt stays non-fiscal; only the refund charge receipt is marked fiscal.
            Receipt.Type = PrintDocType.Sales;

            Receipt.IsFiscal = false;

            #endregion

            #region распределение бонусной скидки по строкам чека

            // The bonus spent on the account is shown as a receipt discount spread over the lines.
            AddBonus(Receipt, bonusSumm);

            #endregion

            #region печать чека и разменной сдачи

            // Items not yet printed are added to CashInSum, which later feeds the change receipt
            // amount and the cash-in step.
            foreach (ReceiptItem item in Receipt.ReceiptItems)
            {
                if (!item.PrintedPrimary)
                    CashInSum += item.TotalCost;
            }

            #endregion
        }

        private void AddBonus(DocumentForPrint receipt, Money bonusSum)
        {
            // With a zero receipt or zero bonus nothing is spread; this also avoids dividing by a
            // zero receipt sum.
            if (receipt.ReceiptSum == new Money(0) || bonusSum == new Money(0))
            {
                return;
            }

            Money curBonusForAdd = bonusSum;
            // The first pass gives each line its share by this ratio. Example: bonus 40 on receipt
            // 200 gives 0.2, so lines of 150 and 50 get 30 and 10.
            Quantity koeff = bonusSum / receipt.ReceiptSum;

            //сначала распределяем бонусы пропорционально стоимости строк
            foreach (ReceiptItem receiptItem in receipt.ReceiptItems)
            {
                //выходим, если бонусы закончились
                if (curBonusForAdd == new Money(0))
                {
                    break;
                }

                // Each share is capped at the bonus still left, so the total discount never
                // exceeds bonusSum.
                var curReceiptSum = receiptItem.TotalCost * koeff;

                if (!receiptItem.IsCancel && curReceiptSum > new Money(0))
                {
                    // Cancelled lines and lines with no positive cost get no discount.
                    if (curBonusForAdd < curReceiptSum)
                    {
                        curReceiptSum = curBonusForAdd;
                    }

                    receiptItem.ReceiptDiscountSum += curReceiptSum;
                    curBonusForAdd -= curReceiptSum;
                }
            }

            //затем начисляем бонусы остальным товарам
            foreach (ReceiptItem receiptItem in receipt.ReceiptItems)
            {
                //выходим, если бонусы закончились
                if (curBonusForAdd == new Money(0))
                {
                    break;
                }

                // The second pass places any remainder left by the proportional shares. It goes to
                // lines in order, each up to its full TotalCost, until nothing is left.
                Money curReceiptSum = receiptItem.TotalCost;
                if (!receiptItem.IsCancel && curReceiptSum > new Money(0))
                {
                    if (curBonusForAdd < curReceiptSum)
                    {
                        curReceiptSum = curBonusForAdd;
                    }

                    receiptItem.ReceiptDiscountSum += curReceiptSum;
                    curBonusForAdd -= curReceiptSum;
                }
            }
        }

        #endregion

        #region определение и установка свойств

        /// <summary>
        /// Сумма, находящаяся на закладочном счете
        /// </summary>
        private Money PawningSum
        {
            get
            {
                // Without a pawning account the sum is 0; this feeds clientDebit, IsPawningExist
                // and the pawning line price.
                if (PawningAccount != null)
                {
                    return (PawningAccount.AccountSum);
                }

                return (new Money(0));
            }
        }

        /// <summary>
        /// Поле Сумма разменной сдачи
        /// </summary>
        private Money CashInSum
        {
            get
            {
                // Kept in actionDocument, so a resumed run uses the same cash-in amount in
                // RunActionDocument.
                return (actionDocument.CashInSum);
            }
            set
            {
                actionDocument.CashInSum = value;
            }
        }

        /// <summary>
        /// Сбор сумм закладки
        /// </summary>
        private CommonOpenLoopController CommonOpenLoopController
        {
            get
            {
                // Created on first use with the current session and kept for the life of this
                // controller.
                if (commonOpenLoopController == null)
                {
                    commonOpenLoopController =
                        new CommonOpenLoopController(Session);
                }

                return commonOpenLoopController;
            }
        }

        #region DocumentForPrint

        /// <summary>
        /// Чек о продаже
        /// </summary>
        private DocumentForPrint Receipt
        {
            get
            {
                // Reads and writes go to actionDocument, so RestoreActionDocument switches to the
                // saved receipt at once.
                return actionDocument.Receipt;
            }
            set
            {
                actionDocument.Receipt = value;
            }
        }

        /// <summary>
        /// Чек возврата разменной суммы
        /// </summary>
        private DocumentForPrint RefundChargeReceipt
        {
            get
            {
                return actionDocument.RefundChargeReceipt;
            }
            set
            {
                actionDocument.RefundChargeReceipt = value;
            }
        }

        /// <summary>
        /// Чек на закладку
        /// </summary>
        private DocumentForPrint PawningReceipt
        {
            get
            {
                return actionDocument.PawningReceipt;
            }
            set
            {
                actionDocument.PawningReceipt = value;
            }
        }

        #endregion

        #endregion

        #region методы для работы с актом действия

        /// <summary>
        /// Сохранение акта совершения действий
        /// </summary>
        private void SaveActionDocument()
        {
            // Persists the whole action document with its current step flags; RunActionDocument
            // calls this after each completed step.
            ActionDocumentService.UniqueInstance.CloseDepositActionDocument
                    .Save(actionDocument);
        }

        /// <summary>
        /// Удаление акта совершения действий
        /// </summary>
        private void DeleteActionDocument()
        {
            // Removes the stored document and clears the formed flag. The next Cancel then closes
            // the form directly, and the pawning toggle works again.
            ActionDocumentService.UniqueInstance.CloseDepositActionDocument
                .Delete();

            actionDocumentFormed = false;
        }

        /// <summary>
        /// Set by FormActionDocument or RestoreActionDocument. While true, Cancel insists on
        /// running or clearing the stored steps.
        /// </summary>
        private bool actionDocumentFormed = false;

        /// <summary>
        /// Формирование акта совершения действий
        /// </summary>
        private void FormActionDocument()
        {
            // An already formed document is left as it is, so a restored or repeated call does not
            // rebuild its receipts.
            if (actionDocumentFormed)
            {
                return;
            }

            Presenter.SetWaitText(CultureStrings.FromActionDocument);

            // Создаем чек возврата разменной
            CreateRefundChargeReceipt();

            // Задаем значения у чеков, которые собираются печатать
            if (Receipt.ReceiptSum != new Money(0) && BasicAccount.IsLocal)
            {
                Receipt.Payments.Clear();
                Receipt.Payments.Add(new PaymentInfo(
                    PaymentType.Cash, Receipt.ReceiptSum));
            }

            if (RefundChargeReceipt.ReceiptSum != new Money(0))
            {
                RefundChargeReceipt.Payments.Clear();
                RefundChargeReceipt.Payments.Add(new PaymentInfo(
                    PaymentType.Cash, RefundChargeReceipt.ReceiptSum));
            }

            // A pawning receipt is formed only when the pawning line is still in the sales
            // receipt, that is, when pawning was not returned.
            if ((pawningReciptItem != null) &&
                (Receipt.ReceiptItems.Contains(pawningReciptItem)))
            {
                var printController =
                    new PrintController(Session);

                var printDocumentCreator =
                    new PrintDocumentCreator(Session.PermissionChecker,
                            printController, printController, Profile);

                PawningReceipt = printDocumentCreator.CreateReceipt(pawningReciptItem);
                PawningReceipt.Type = PrintDocType.Sales;
                PawningReceipt.IsFiscal = false;
                PawningReceipt.Payments.Clear();
                PawningReceipt.Payments.Add(new PaymentInfo(PaymentType.Cash,
                    PawningReceipt.ReceiptSum));
            }

            // A cash shortfall throws here, before the flag is set, so the document is not marked
            // formed and no step has run.
            CheckCashBoxSum();

            // Only reached after the cash box check passes.
            actionDocumentFormed = true;
        }

        /// <summary>
        /// Проверка суммы в кассе
        /// </summary>
        private void CheckCashBoxSum()
        {
            // The check applies only while the change receipt is still unprinted and its sum is
            // not zero.
            if (!actionDocument.RefundChargeReceiptPrinted &&
                RefundChargeReceipt.ReceiptSum != new Money(0))
            {
                if (Profile.Parameters[MP2003.Globals.CashDesk.CashPvg.ExchangeToRefundCharge] ||
                    !BasicAccount.IsLocal)
                {
                    // The check needs both conditions: the fiscal register reports cash box
                    // control and holds less cash than the change to be paid out.
                    if (DeviceManager.PrintManager.GetPrinterFeatures(
                        PrinterType.FiscalRegister).CashBoxControl &&
                            DeviceManager.PrintManager.CashSum < RefundChargeReceipt.ReceiptSum)
                    {
                        throw new MPControllerException(
                            CultureStrings.NotEnoughMoneyInCashBoxForCloseAccount);
                    }
                }
            }
        }

        #endregion

        #region RunActionDocument

        /// <summary>
        /// Индикатор закрытия закладочного счета
        /// </summary>
        private bool pawningReturned = true;

        /// <summary>
        /// Money available to the client, set by the receipt loading methods and reset to 0 by
        /// Clear.
        /// </summary>
        private Money clientDebit;

        /// <summary>
        /// Built on the first pawning toggle and reused; Clear drops it.
        /// </summary>
        private ReceiptItem pawningReciptItem;

        /// <summary>
        /// Выполнение акта совершения действий
        /// </summary>
        private void RunActionDocument()
        {
            // The accounts are captured here, before the closing steps, and sent with the
            // OnAccountClosed event at the end.
            Hashtable paramHashtable =
                new Hashtable();

            paramHashtable.Add(MP2003.Globals.CashDesk.CashDeskEventInfo.BasicAccount,
                BasicAccount);
            paramHashtable.Add(MP2003.Globals.CashDesk.CashDeskEventInfo.BonusAccount,
                BonusAccount);
            paramHashtable.Add(MP2003.Globals.CashDesk.CashDeskEventInfo.PawningAccount,
                PawningAccount);

            // Закрытие счета
            Presenter.SetWaitText(Globals.CultureStrings.AccountClosing);

            // The steps run in a fixed order: close the pawning, bonus and basic accounts, print,
            // cash in, then save the receipts. Each step sets its flag and saves the document, so
            // a resumed run skips whatever has already finished.
            if (!actionDocument.PawningAccountClosed)
            {
                CloseDepositAccount(PawningAccount);
                actionDocument.PawningAccountClosed = true;
                SaveActionDocument();
            }
            if (!actionDocument.BonusAccountClosed)
            {
                CloseDepositAccount(BonusAccount);
                actionDocument.BonusAccountClosed = true;
                SaveActionDocument();
            }
            if (!actionDocument.BasicAccountClosed)
            {
                CloseDepositAccount(BasicAccount);
                actionDocument.BasicAccountClosed = true;
                SaveActionDocument();
            }

            // Печать документов
            Presenter.SetWaitText(Globals.CultureStrings.ReceiptClosing);

            // Печать чека о продаже
            if (!actionDocument.ReceiptPrinted &&
                Receipt.ReceiptSum != new Money(0) && BasicAccount.IsLocal)
            {
                // The sale receipt is printed only for local accounts with a non-zero sum,
                // matching the payment set in FormActionDocument.
                DeviceManager.PrintManager.PrintDocument(Receipt);
                actionDocument.ReceiptPrinted = true;
                SaveActionDocument();
            }

            // Печать чека о разменной сдаче
            if (!actionDocument.RefundChargeReceiptPrinted &&
                RefundChargeReceipt.ReceiptSum != new Money(0))
            {
                // If neither condition holds, the change receipt is left unprinted and its flag
                // stays false.
                if (Profile.Parameters[MP2003.Globals.CashDesk.CashPvg.ExchangeToRefundCharge] ||
                    !BasicAccount.IsLocal)
                {
                    DeviceManager.PrintManager.PrintDocument(RefundChargeReceipt);
                    actionDocument.RefundChargeReceiptPrinted = true;
                    SaveActionDocument();
                }
            }

            // В случае, если начинается копление на атм.кассе
            if (!actionDocument.CashInPrinted && CashInSum > new Money(0))
            {
                // Cash-in is done once, for the positive CashInSum kept in actionDocument.
                DeviceManager.PrintManager.CashIn(CashInSum);
                actionDocument.CashInPrinted = true;
                SaveActionDocument();
            }

            #region Сохранение чеков

            // The refund charge receipt is stored through the sales gateway whether or not it was
            // printed.
            if (RefundChargeReceipt != null &&
                !actionDocument.RefundChargeReceiptSaved)
            {
                GetGateway<ISalesGateway>().Save(RefundChargeReceipt);
                actionDocument.RefundChargeReceiptSaved = true;
                SaveActionDocument();
            }

            if (PawningReceipt != null &&
                !actionDocument.PawningReceiptSaved)
            {
                GetGateway<ISalesGateway>().Save(PawningReceipt);
                actionDocument.PawningReceiptSaved = true;
                SaveActionDocument();
            }

            #endregion

            // When every step is done, the stored document is deleted and the formed flag cleared,
            // so nothing is left to resume.
            DeleteActionDocument();

            // Listeners are told the accounts were closed, receiving the three accounts captured
            // at the start.
            EventCenter.SendEvent(
                MP2003.Globals.CashDesk.CashDeskEvents.OnAccountClosed, paramHashtable);
        }

        #endregion
    }
}
