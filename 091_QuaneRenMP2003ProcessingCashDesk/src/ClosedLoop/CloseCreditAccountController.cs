/*
 * Runs the cash-desk screen that pays off and closes a client's credit accounts. It loads the
 * receipt built from the basic account's documents and takes payments of each allowed type. Once
 * nothing is left to pay, it closes the pawning, bonus and basic accounts, prints the primary and
 * secondary receipts and a cash-in, and saves the sale. All progress sits in one
 * CloseCreditActionDocument, which is saved after each step. A document restored through
 * RestoreActionDocument therefore skips steps already done. Cancelling either reverses the
 * payments or, once an account has been closed, lets the cashier finish or discard the document.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using QuaneRen.Globals;
using QuaneRen.Devices.Printers;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CommonUnits.ControllerManagement;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Globals.OnlineServices;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.PaymentManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.PrintManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement;
using QuaneRen.MP2003.ProcessingCashDesk.DocumentPrint;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.ActionDocument;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;
using QuaneRen.MP2003.ProcessingCashDesk.Gateways;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;
using QuaneRen.MP2003.ProcessingCenter.Service;
using QuaneRen.MP2003.ProcessingCashDesk.Services.ActionDocumentServiceManagement;
using PaymentType = QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint.PaymentType;
using PrinterPaymentType = QuaneRen.Devices.Printers.PaymentType;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.ClosedLoop
{
    /// <summary>
    /// Reads and writes the receipt, the three accounts and the step flags through the action
    /// document, so replacing that document in Clear or RestoreActionDocument switches all of this
    /// state at once.
    /// </summary>
    public class CloseCreditAccountController : GuiController<ICloseCreditAccountPresenter>
    {
        #region Fields

        /// <summary>
        /// Holds the receipt, the accounts and the flags that record which closing steps have
        /// finished; it is what SaveActionDocument persists.
        /// </summary>
        private CloseCreditActionDocument actionDocument = new CloseCreditActionDocument();
        private IAccountService accountService;
        private CommonOpenLoopController commonOpenLoopController;
        private PaymentController paymentController;
        private Hashtable enabledPaymentList;
        private PaymentType paymentMode;
        /// <summary>
        /// Becomes true after any save or a restore, and false after Clear or a full cancel; Cancel
        /// and SetPawningReturned branch on it.
        /// </summary>
        private bool isNeedCancel;
        /// <summary>
        /// Built lazily on the first pawning toggle and kept, so the same instance is removed from
        /// and re-added to the receipt items.
        /// </summary>
        private ReceiptItem pawningReciptItem;

        #endregion

        #region Constructors

        /// <summary>
        /// The payment controller is created once per controller and shared by Payment and
        /// CancelActionDocument.
        /// </summary>
        public CloseCreditAccountController(ISession session) : base(session) 
        {
            paymentController = new PaymentController(session);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Built on first read from the profile switches; only the keys matter, and they act as a
        /// set of enabled payment types.
        /// </summary>
        public Hashtable EnabledPaymentList
        {
            get
            {
                if (enabledPaymentList == null)
                {
                    InitPaymentList();
                }
                return enabledPaymentList;
            }
        }

        public bool PawningReturned
        {
            get { return actionDocument.PawningReturned; }
            private set { actionDocument.PawningReturned = value; }
        }

        /// <summary>
        /// True only when a pawning account exists and its sum is above zero.
        /// </summary>
        public bool IsPawningExist
        {
            get { return PawningSum > new Money(0); }
        }

        /// <summary>
        /// Follows the document's IsCanCancel flag, which CloseAccounts clears once the pawning
        /// account has been closed.
        /// </summary>
        public bool IsSumEnterEnabled
        {
            get { return actionDocument.IsCanCancel; }
        }

        /// <summary>
        /// Zero when no pawning account is attached.
        /// </summary>
        public Money PawningSum
        {
            get
            {
                if (PawningAccount != null)
                {
                    return PawningAccount.AccountSum;
                }
                return new Money(0);
            }
        }

        #endregion

        public override void Hide()
        {
            throw new Exception("The method is not implemented.");
        }

        /// <summary>
        /// Loads the receipt behind a wait screen before the form is shown, so the sum properties
        /// have a receipt to read.
        /// </summary>
        public override void Show()
        {
            Presenter.ShowWait(CultureStrings.LoadingReceiptData, delegate() { LoadReceiptData(); });
            base.Show();
        }

        #region Methods

        #region Main

        /// <summary>
        /// When nothing is saved yet, it just closes. Before any account is closed, it cancels the
        /// payments after a question. After one is closed it loops until the cashier either
        /// confirms finishing the closing (result Ok) or confirms discarding the document (result
        /// Cancel); declining both asks again.
        /// </summary>
        public void Cancel()
        {
            if (isNeedCancel)
            {
                if (actionDocument.IsCanCancel)
                {
                    if (MessageService.ShowQuestion(CultureStrings.CancelActionDocumentQuestion))
                    {
                        CancelActionDocument();
                        Hide(FormResult.Cancel);
                    }
                }
                else
                {
                    while (true)
                    {
                        if (MessageService.ShowWarningConfirm(CultureStrings.ActionDocumentNotClosed))
                        {
                            Presenter.ShowWait(string.Empty, delegate() { CloseCard(); });
                            DeleteActionDocument();
                            Hide(FormResult.Ok);
                            break;
                        }
                        if (MessageService.ShowWarningConfirm(CultureStrings.ClearActionDocumenQuestion))
                        {
                            DeleteActionDocument();
                            Hide(FormResult.Cancel);
                            break;
                        }
                    }
                }
            }
            else
            {
                Hide(FormResult.Cancel);
            }
        }

        public void Exit()
        {
            Hide(FormResult.Ok);
        }

        public PaymentType PaymentMode
        {
            get { return paymentMode; }
            internal set { paymentMode = value; }
        }

        /// <summary>
        /// Checks the amount against the rules for its type, which throw to reject it before
        /// anything is recorded. It then records the payment and saves the document. Once the rest
        /// sum reaches exactly zero, it closes the accounts, prints and saves, deletes the document
        /// and closes the form with Ok, returning true; otherwise it returns false so more payments
        /// can be taken.
        /// </summary>
        public bool Payment(PaymentType paymentType, Money summa)
        {
            switch (paymentType)
            {
                case PaymentType.Undefined:
                    throw new MPControllerException(CultureStrings.NotPaymentType);
                case PaymentType.Cash:
                    PaymentCash(summa);
                    break;
                case PaymentType.Card:
                    PaymentCard(summa);
                    break;
                case PaymentType.Bonus:
                    PaymentBonus(summa);
                    break;
                case PaymentType.Credit:
                    PaymentCredit(summa);
                    break;
                case PaymentType.NoFiscal:
                    PaymentNoFiscal(summa);
                    break;
                default:
                    throw new MPControllerException(CultureStrings.UnknownPaymentType);
            }

            // The payment is recorded before the rest-sum check, so a full payment ends the
            // receipt in the same call.
            Receipt.Payments.Add(paymentController.Payment(summa, paymentType, PrintDocType.Sale));
            SaveActionDocument();

            if (Receipt.RestSum == new Money(0))
            {
                Presenter.ShowWait(string.Empty, delegate { CloseCard(); });
                DeleteActionDocument();
                Hide(FormResult.Ok);
                return true;
            }
            else
            {
                return false;
            }
        }

        public Money RestSum
        {
            get { return Receipt.RestSum; }
        }

        public Money ChangeSum
        {
            get { return Receipt.ChangeSum; }
        }

        public Money PaymentedSum
        {
            get { return Receipt.PaymentedSum; }
        }

        public Money ReceiptSum
        {
            get { return Receipt.ReceiptSum; }
        }

        public Money FiscalSum
        {
            get { return Receipt.ReceiptSumForPrimary; }
        }

        /// <summary>
        /// The part of the receipt not covered by the primary sum; for example a receipt of 100
        /// with 70 for primary gives 30.
        /// </summary>
        public Money NoFiscalSum
        {
            get { return Receipt.ReceiptSum - Receipt.ReceiptSumForPrimary; }
        }

        public bool FiscalNoFiscalSumVisible
        {
            get
            {
                return Profile.Parameters[CashPvg.SupportPlainReceipt];
            }
        }

        #endregion

        #region Pawning

        /// <summary>
        /// Toggles whether the pawning is returned, allowed only while a pawning exists, nothing
        /// has been saved yet and the cashier has the permission. Returned removes the pawning line
        /// from the receipt, not returned adds it back, and the Contains checks keep it from being
        /// removed or added twice.
        /// </summary>
        public void SetPawningReturned()
        {
            if (IsPawningExist && !isNeedCancel)
            {
                if (Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.PawningReturnedAllowed)))
                {
                    PawningReturned = !PawningReturned;
                    if (pawningReciptItem == null)
                    {
                        CreatePawningReceiptItem();
                    }
                    if (PawningReturned)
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
            }
        }

        #endregion

        #region Open loop

        /// <summary>
        /// Takes over a saved document; isNeedCancel is set so Cancel asks before leaving, and the
        /// cached pawning item is dropped because it belonged to the previous receipt.
        /// </summary>
        public void RestoreActionDocument(CloseCreditActionDocument actionDocument)
        {
            this.actionDocument = actionDocument;
            isNeedCancel = true;
            pawningReciptItem = null;
            ShowModal();
        }

        public bool IsPaymentTypeChangeEnabled()
        {
            return this.Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.ChangePaymentTypeInReceipt));
        }

        #endregion

        #endregion

        #region Implementation

        #region Main methods

        /// <summary>
        /// Stores the result before hiding so the caller can read how the form ended.
        /// </summary>
        private void Hide(FormResult formResult)
        {
            FormResult = formResult;
            base.Hide();
        }

        #endregion

        #region Pawning

        /// <summary>
        /// Prices the pawning line with the pawning article and the current pawning sum.
        /// </summary>
        private void CreatePawningReceiptItem()
        {
            PrintController printController = new PrintController(Session);
            PrintDocumentCreator printDocumentCreator = new PrintDocumentCreator(Session.PermissionChecker, printController, printController, Profile);
            Article pawningArticle = CommonOpenLoopController.PawningArticle;
            pawningReciptItem = printDocumentCreator.CreatePawningReceiptItem(pawningArticle, PawningSum);
        }

        #endregion

        #region Control payment

        /// <summary>
        /// A non-fiscal payment must cover at least the whole rest sum, and every payment already
        /// on the receipt must also be non-fiscal, so the receipt cannot mix types.
        /// </summary>
        private void PaymentNoFiscal(Money summa)
        {
            if (summa < RestSum)
            {
                throw new MPControllerException(CultureStrings.TooSmallPaymentSum);
            }

            foreach (PaymentInfo payment in Receipt.Payments)
            {
                if (payment.PaymentType != PaymentType.NoFiscal)
                {
                    throw new MPControllerException(CultureStrings.NoFiscalPaymentType);
                }
            }
        }

        /// <summary>
        /// Rejects an amount above the rest sum, and also one below it unless partial payment is
        /// allowed by the AllowBonusPartialPayment switch.
        /// </summary>
        private void PaymentCredit(Money summa)
        {
            if (!Profile.Parameters[CashPvg.AllowBonusPartialPayment] && summa < RestSum)
            {
                throw new MPControllerException(CultureStrings.TooSmallPaymentSum);
            }
            if (summa > RestSum)
            {
                throw new MPControllerException(CultureStrings.TooMuchPaymentSum);
            }
        }

        /// <summary>
        /// Bonus is always rejected here, even when it is enabled in EnabledPaymentList.
        /// </summary>
        private void PaymentBonus(Money summa)
        {
            throw new MPControllerException(CultureStrings.NotPaymentType);
        }

        /// <summary>
        /// Same limits as credit: never above the rest sum, below it only when partial payment is
        /// allowed.
        /// </summary>
        private void PaymentCard(Money summa)
        {
            if (!Profile.Parameters[CashPvg.AllowBonusPartialPayment] && summa < RestSum)
            {
                throw new MPControllerException(CultureStrings.TooSmallPaymentSum);
            }
            if (summa > RestSum)
            {
                throw new MPControllerException(CultureStrings.TooMuchPaymentSum);
            }
        }

        /// <summary>
        /// Only the lower limit is checked, so cash may exceed the rest sum.
        /// </summary>
        private void PaymentCash(Money summa)
        {
            if (!Profile.Parameters[CashPvg.AllowBonusPartialPayment] && summa < RestSum)
            {
                throw new MPControllerException(CultureStrings.TooSmallPaymentSum);
            }
        }

        #endregion
        
        #region Close credit account

        /// <summary>
        /// Closes the accounts first, then, for a receipt above zero, prints the primary, secondary
        /// and cash-in documents and saves the sale. Each step sets its flag and saves the document
        /// straight after, so a restored document resumes after the last finished step rather than
        /// printing or saving again.
        /// </summary>
        private void CloseCard()
        {
            Presenter.SetWaitText(CultureStrings.AccountClosing);
            CloseAccounts();

            Presenter.SetWaitText(CultureStrings.ReceiptClosing);
            if (Receipt.ReceiptSum > new Money(0))
            {
                if (!actionDocument.PrimaryReceiptPrinted)
                {
                    // The primary receipt goes first because it stores FiscalPrintInfo, whose
                    // number the secondary receipt may print.
                    PrintPrimaryReceipt();
                    actionDocument.PrimaryReceiptPrinted = true;
                    SaveActionDocument();
                }

                if (!actionDocument.SecondaryReceiptPrinted)
                {
                    PrintSecondaryReceipt();
                    actionDocument.SecondaryReceiptPrinted = true;
                    SaveActionDocument();
                }

                if (!actionDocument.СashInPrinted)
                {
                    PrintCashIn();
                    actionDocument.СashInPrinted = true;
                    SaveActionDocument();
                }

                if (!actionDocument.ReceiptSaved)
                {
                    GetGateway<ISalesGateway>().Save(Receipt);
                    actionDocument.ReceiptSaved = true;
                    SaveActionDocument();
                }
            }
        }

        /// <summary>
        /// Only when the profile asks for it, this sums TotalCost of items printed on the secondary
        /// but not the primary receipt and registers that amount as cash-in. For example,
        /// secondary-only items of 20 and 15 give a cash-in of 35; a zero total prints nothing.
        /// </summary>
        private void PrintCashIn()
        {
            if (!Profile.Parameters[CashPvg.PrintCashInAfterPlainReceipt])
                return;

            Money cashInSum = new Money(0);
            foreach (ReceiptItem receiptItem in Receipt.ReceiptItems)
            {
                if (receiptItem.PrintedSecondary && !receiptItem.PrintedPrimary)
                {
                    cashInSum += receiptItem.TotalCost;
                }
            }
            if (cashInSum > new Money(0))
            {
                DeviceManager.PrintManager.CashIn(cashInSum);
            }
        }

        /// <summary>
        /// Builds a full secondary receipt just to test whether its sum is above zero.
        /// </summary>
        private bool NeedPrintSecondaryReceipt
        {
            get
            {
                DocumentForPrint document = CreateSecondaryReceipt(Receipt);
                return document.ReceiptSum > new Money(0);
            }
        }

        /// <summary>
        /// Skipped for a non-fiscal receipt and when the secondary receipt sums to zero.
        /// </summary>
        private void PrintSecondaryReceipt()
        {
            if (!Receipt.IsFiscal)
            {
                return;
            }
            DocumentForPrint forPrimary = CreateSecondaryReceipt(Receipt);
            if (forPrimary.ReceiptSum == new Money(0))
                return;
            DeviceManager.PrintManager.PrintDocument(forPrimary);
        }

        /// <summary>
        /// Marks the receipt as a fiscal sale, then turns it non-fiscal if any payment is NoFiscal.
        /// A zero-sum primary document returns before the drawer opens; otherwise a cash payment
        /// opens the drawer before printing. The print's fiscal info is copied back onto the
        /// receipt.
        /// </summary>
        private void PrintPrimaryReceipt()
        {
            Receipt.Type = PrintDocType.Sale;
            Receipt.IsFiscal = true;
            bool cashFlag = false;
            foreach (PaymentInfo payment in Receipt.Payments)
            {
                if (payment.PaymentType == PaymentType.NoFiscal)
                {
                    Receipt.IsFiscal = false;
                }

                if (payment.PaymentType == PaymentType.Cash)
                {
                    cashFlag = true;
                }
            }
            {
                DocumentForPrint forPrimary = CreatePrimaryReceipt(Receipt);
                if (forPrimary.ReceiptSum == new Money(0))
                {
                    return;
                }
                if (cashFlag)
                {
                    new OpenCashBoxController(Session).OpenDrawer();
                }
                DeviceManager.PrintManager.PrintDocument(forPrimary);
                Receipt.FiscalPrintInfo = forPrimary.FiscalPrintInfo;
            }
        }

        /// <summary>
        /// Works on a clone, so the receipt itself keeps its items. It keeps items marked for
        /// secondary printing, or all items when fiscal printing is forced, but drops
        /// primary-printed ones when plain receipts are disabled. With plain receipts disabled it
        /// also adds one summary line with the cost, offer and discount totals of the primary
        /// items. Example: item A primary-only cost 50, item B secondary-only cost 30, neither
        /// switch set: B is kept and a line of 50 labelled with the fiscal number is added.
        /// </summary>
        private DocumentForPrint CreateSecondaryReceipt(DocumentForPrint receipt)
        {
            Money totalCostForSecondary = new Money(0);
            Money onUserOfferTotalSecondary = new Money(0);
            Money receiptDiscountTotalSum = new Money(0);
            DocumentForPrint secondaryReceipt = (DocumentForPrint)receipt.Clone();
            bool printPlain = !Profile.Parameters[CashPvg.DisablePlainReceipt];
            bool printFiscalAlways = Profile.Parameters[CashPvg.PrintFiscalAlways];
            
            List<ReceiptItem> receiptItemsForSecondary = new List<ReceiptItem>();
            foreach (ReceiptItem receiptItem in secondaryReceipt.ReceiptItems)
            {
                if (receiptItem.PrintedSecondary || printFiscalAlways) 
                { 
                    if (printPlain || !receiptItem.PrintedPrimary) 
                    { 
                        receiptItemsForSecondary.Add(receiptItem); 
                    }
                }
                // Totals are gathered from every primary item, whether or not it stays on the
                // secondary receipt.
                if (receiptItem.PrintedPrimary)
                {
                    totalCostForSecondary += receiptItem.Cost;
                    onUserOfferTotalSecondary += receiptItem.OfferSum;
                    receiptDiscountTotalSum += receiptItem.ReceiptDiscountSum;
                }
            }

            if (!printPlain && (totalCostForSecondary > new Money(0)))
            {
                // The summary line is added only when some item remains or fiscal printing is
                // forced, so a secondary receipt with nothing else on it stays empty.
                if (printFiscalAlways || receiptItemsForSecondary.Count > 0)
                {
                    string fiscalInfo = CultureStrings.FiscalReceiptNum;
                    if (Receipt.FiscalPrintInfo != null && !string.IsNullOrEmpty(Receipt.FiscalPrintInfo.FiscalNumber))
                    {
                        fiscalInfo += Receipt.FiscalPrintInfo.FiscalNumber;
                    }
                    receiptItemsForSecondary.Add(
                        new ReceiptItem(0, fiscalInfo, totalCostForSecondary, 
                        new Quantity(1, Quantity.QuantityTypes.Undefined), "", "", onUserOfferTotalSecondary, receiptDiscountTotalSum, TaxGrp.Undefined, false));   
                }
            }

            secondaryReceipt.ReceiptItems.Clear();
            secondaryReceipt.ReceiptItems.AddRange(receiptItemsForSecondary);

            // The secondary receipt is always printed as non-fiscal.
            secondaryReceipt.IsFiscal = false;
            return secondaryReceipt;
        }
        
        /// <summary>
        /// Returns a clone. Only when it is fiscal and a secondary receipt will also print, it
        /// keeps only primary items and cuts the printer payments down to their sum; otherwise the
        /// whole receipt is kept.
        /// </summary>
        private DocumentForPrint CreatePrimaryReceipt(DocumentForPrint receipt)
        {
            DocumentForPrint primaryReceipt = (DocumentForPrint)receipt.Clone();
            if (primaryReceipt.IsFiscal && NeedPrintSecondaryReceipt)
            {
                List<ReceiptItem> receiptItemsForFiscal = new List<ReceiptItem>();
                foreach (ReceiptItem receiptItem in primaryReceipt.ReceiptItems)
                {
                    if (receiptItem.PrintedPrimary)
                    {
                        receiptItemsForFiscal.Add(receiptItem);
                    }
                }
                primaryReceipt.ReceiptItems.Clear();
                primaryReceipt.ReceiptItems.AddRange(receiptItemsForFiscal);
                SetPrinterPaymentForPrimary(primaryReceipt);
            }
            return primaryReceipt;
        }

        /// <summary>
        /// Spreads the primary sum over printer payments in the order card, bonus, credit, cash,
        /// capping the first type that exceeds what remains. Example: sum 100, card 30, cash 120:
        /// card leaves 70, bonus and credit leave 70, cash is capped to 70.
        /// </summary>
        private void SetPrinterPaymentForPrimary(DocumentForPrint primaryReceipt)
        {
            PrinterPayment printerPayment = primaryReceipt.PrinterPayment;
            Money forPrimarySum = primaryReceipt.ReceiptSum;
            forPrimarySum = SetPrinterPaymentForPrimarySum(printerPayment, PrinterPaymentType.Card, forPrimarySum);
            forPrimarySum = SetPrinterPaymentForPrimarySum(printerPayment, PrinterPaymentType.Bonus, forPrimarySum);
            forPrimarySum = SetPrinterPaymentForPrimarySum(printerPayment, PrinterPaymentType.Credit, forPrimarySum);
            forPrimarySum = SetPrinterPaymentForPrimarySum(printerPayment, PrinterPaymentType.Cash, forPrimarySum);
            primaryReceipt.SetPrinterPayment(printerPayment);
        }

        /// <summary>
        /// If this type's amount exceeds the remaining sum, it is set to that sum and zero is
        /// returned; otherwise the amount is taken off and the rest returned. Types after a capped
        /// one are not reduced.
        /// </summary>
        private Money SetPrinterPaymentForPrimarySum(PrinterPayment printerPayment, PrinterPaymentType paymentType, Money sum)
        {
            if (printerPayment.GetSum(paymentType) > sum)
            {
                printerPayment.SetSum(sum, paymentType, 0, -1);
                sum = new Money(0);
            }
            else
            {
                sum -= printerPayment.GetSum(paymentType);
            }
            return sum;
        }

        /// <summary>
        /// Closes pawning, then bonus, then basic, each guarded by its flag and saved so a restore
        /// does not close it twice. Closing pawning also clears IsCanCancel, which sends Cancel
        /// into its finish-or-discard loop. The event is sent on every call, with all three
        /// accounts, even when they were closed before.
        /// </summary>
        private void CloseAccounts()
        {
            Hashtable accountList = new Hashtable();
            accountList.Add(CashDeskEventInfo.BasicAccount, BasicAccount);
            accountList.Add(CashDeskEventInfo.BonusAccount, BonusAccount);
            accountList.Add(CashDeskEventInfo.PawningAccount, PawningAccount);

            //close pawning
            if (!actionDocument.PawningAccountClosed)
            {
                CloseCreditAccount(PawningAccount);
                actionDocument.PawningAccountClosed = true;
                actionDocument.IsCanCancel = false;
                SaveActionDocument();
            }

            //close bonus
            if (!actionDocument.BonusAccountClosed)
            {
                CloseCreditAccount(BonusAccount);
                actionDocument.BonusAccountClosed = true;
                SaveActionDocument();
            }

            //close basic
            if (!actionDocument.BasicAccountClosed)
            {
                CloseCreditAccount(BasicAccount);
                actionDocument.BasicAccountClosed = true;
                SaveActionDocument();
            }
            
            EventCenter.SendEvent(CashDeskEvents.OnCloseAccounts, accountList);
        }

        #endregion

        #region Load receipt

        /// <summary>
        /// Loads all of the basic account's documents without date limits and without ignoring the
        /// basic account sum.
        /// </summary>
        private void LoadReceiptData()
        {
            LoadReceiptData(null, null, false);
        }

        private void LoadReceiptData(bool ignoreBasicAccountSum)
        {
            LoadReceiptData(null, null, ignoreBasicAccountSum);
        }

        /// <summary>
        /// Reads the basic account's sums and document IDs, limited to the date range only when
        /// both ends are given. The document sum is the after-sum minus the before-sum, so 200
        /// before and 350 after gives 150. If the refund service fails and the cashier agrees and
        /// has the permission, it builds a receipt holding only that sum. Otherwise it throws.
        /// </summary>
        private void LoadReceiptData(DateTime? dateFrom, DateTime? dateTo, bool ignoreBasicAccountSum)
        {
            Money sumBeforeAction, sumAfterAction;
            Guid[] docIDs;
            if (dateFrom == null || dateTo == null)
            {
                AccountService.GetAccountSum(BasicAccount.ClientID, BasicAccount.AccountTypeID, BasicAccount.CurrencyID,
                                         out sumBeforeAction, out sumAfterAction);
                docIDs = AccountService.GetAccountDocID(BasicAccount.ClientID, BasicAccount.AccountTypeID,
                                                        BasicAccount.CurrencyID);
            }
            else
            {
                AccountService.GetAccountSum(BasicAccount.ClientID, BasicAccount.AccountTypeID, BasicAccount.CurrencyID, dateFrom.Value,
                                         dateTo.Value, out sumBeforeAction, out sumAfterAction);
                docIDs = AccountService.GetAccountDocID(BasicAccount.ClientID, BasicAccount.AccountTypeID,
                                                        BasicAccount.CurrencyID, dateFrom.Value, dateTo.Value);
            }
            RefundServiceDataSet receiptData;
            PrintController printController = new PrintController(Session);
            PrintDocumentCreator printDocumentCreator = new PrintDocumentCreator(Session.PermissionChecker, printController, printController, Profile);

            Money docSum = sumAfterAction - sumBeforeAction;

            try
            {
                receiptData = OnlineServiceManager.RefundRec.GetReceiptDataExt(docIDs);
            }
            catch (Exception exc)
            {
                Log.Write(exc, this);
                if (MessageService.ShowWarningConfirm(CultureStrings.NotLoadDataFromServerQuestion))
                {
                    if (!Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(CashierPermissions.PrintDocWithoutServer)))
                    {
                        throw new MPControllerException(CultureStrings.NoSaleDataForDocPrint);
                    }

                    Receipt = printDocumentCreator.CreateReceipt(docSum);
                    return;
                }

                throw new MPControllerException(CultureStrings.NoSaleDataForDocPrint, exc);
            }

            Receipt = printDocumentCreator.CreateReceipt(receiptData, docIDs, docSum, ignoreBasicAccountSum);
        }

        #endregion

        #region Account service

        /// <summary>
        /// Created on first use from the processing-center URL in the profile; the polling interval
        /// falls back to 5 when the profile has no value.
        /// </summary>
        private IAccountService AccountService
        {
            get
            {
                if (accountService == null)
                {
                    int interval = Profile.Parameters.GetIntParameter(CashPvg.ProcessingRequestInterrogationInterval) != null
                                       ? Profile.Parameters.GetIntParameter(
                                             CashPvg.ProcessingRequestInterrogationInterval).Value
                                       : 5;
                    accountService = AccountFactory.CreateRemoteService(Profile.Parameters[CashSPvg.ProccessingCenterUrl],
                                                                        interval);
                }
                return accountService;
            }
        }

        /// <summary>
        /// A null account is skipped. A positive balance is first posted as a new document for the
        /// full sum under this sales area and cash desk, and the account is then closed.
        /// </summary>
        private void CloseCreditAccount(Account account)
        {
            if (account != null)
            {
                if (account.AccountSum.DecimalAmount > 0)
                {
                    AddDocument addDocument = new AddDocument(AccountDocSource.UserEnterCashSelling, Guid.NewGuid(), account.AccountID, account.AccountSum.DecimalAmount);
                    addDocument.SAreaID = Profile.SareaId;
                    addDocument.SystemID = Profile.CashDeskId;
                    AccountService.ProcessDocument(addDocument, false);
                }

                AccountService.CloseAccount(account.AccountID, true);
            }
        }

        #endregion

        #region Init payments

        /// <summary>
        /// The field is assigned before the adds go through the property, so the property returns
        /// it without rebuilding. Types whose profile switch is off are left out.
        /// </summary>
        private void InitPaymentList()
        {
            enabledPaymentList = new Hashtable(5);
            if (Profile.Parameters[CashPvg.CashPaymentEnabled])
            {
                EnabledPaymentList.Add(PaymentType.Cash, null);
            }
            
            if (Profile.Parameters[CashPvg.CardPaymentEnabled])
            {
                EnabledPaymentList.Add(PaymentType.Card, null);
            }
            
            if (Profile.Parameters[CashPvg.CreditPaymentEnabled])
            {
                EnabledPaymentList.Add(PaymentType.Credit, null);
            }
            
            if (Profile.Parameters[CashPvg.BonusPaymentEnabled])
            {
                EnabledPaymentList.Add(PaymentType.Bonus, null);
            }
            
            if (Profile.Parameters[CashPvg.NoFiscalPaymentEnabled])
            {
                EnabledPaymentList.Add(PaymentType.NoFiscal, null);
            }
        }

        #endregion

        #region Controllers

        /// <summary>
        /// Created on first use and reused.
        /// </summary>
        private CommonOpenLoopController CommonOpenLoopController
        {
            get
            {
                if (commonOpenLoopController == null)
                {
                    commonOpenLoopController = new CommonOpenLoopController(Session);
                }
                return commonOpenLoopController;
            }
        }

        #endregion

        #region ActionDocument

        private DocumentForPrint Receipt
        {
            get { return actionDocument.Receipt; }
            set { actionDocument.Receipt = value; }
        }

        /// <summary>
        /// Marks the controller as needing a cancel decision, so leaving after any save goes
        /// through the questions in Cancel.
        /// </summary>
        private void SaveActionDocument()
        {
            ActionDocumentService.UniqueInstance.CloseCreditActionDocument.Save(actionDocument);
            isNeedCancel = true;
        }

        private void DeleteActionDocument()
        {
            ActionDocumentService.UniqueInstance.CloseCreditActionDocument.Delete();
        }

        /// <summary>
        /// The index stays at 0, so each pass cancels and removes the first remaining payment until
        /// the list is empty. The document is then deleted and isNeedCancel cleared.
        /// </summary>
        private void CancelActionDocument()
        {
            for (int i = 0; i < Receipt.Payments.Count; i--,i++)
            {
                paymentController.CancelPayment(Receipt.Payments[i], PrintDocType.Sale);
                Receipt.Payments.Remove(Receipt.Payments[i]);
            }
            isNeedCancel = false;
            DeleteActionDocument();
        }
        #endregion
        
        #region ActionDocument

        internal Account BasicAccount
        {
            get { return actionDocument.BasicAccount; }
            set { actionDocument.BasicAccount = value; }
        }

        internal Account BonusAccount
        {
            get { return actionDocument.BonusAccount; }
            set { actionDocument.BonusAccount = value; }
        }

        internal Account PawningAccount
        {
            get { return actionDocument.PawningAccount; }
            set { actionDocument.PawningAccount = value; }
        }
        #endregion

        /// <summary>
        /// Starts a new empty document and forgets the pawning line, so nothing from an earlier
        /// client carries over.
        /// </summary>
        internal void Clear()
        {
            actionDocument = new CloseCreditActionDocument();
            isNeedCancel = false;
            pawningReciptItem = null;
        }

        /// <summary>
        /// Resets state, attaches the three accounts and builds the receipt. For a non-local basic
        /// account with a positive BlockingDocsTimeInterval, only documents from the last that many
        /// hours are loaded, so 24 covers the past day. Otherwise all documents are loaded. The
        /// basic account sum is ignored whenever the account is not local.
        /// </summary>
        internal DocumentForPrint LoadClientSales(Account basicAccount, Account bonusAccount, Account pawningAccount)
        {
            Clear();
            BasicAccount = basicAccount;
            BonusAccount = bonusAccount;
            PawningAccount = pawningAccount;
            int interval = Profile.Parameters.GetIntParameter(CashPvg.BlockingDocsTimeInterval).Value;
            if (!BasicAccount.IsLocal && interval > 0)
            {
                DateTime toDate = DateTime.Now;
                DateTime fromDate = toDate.AddHours(-interval);
                LoadReceiptData(fromDate, toDate, true);
            }
            else
            {
                LoadReceiptData(!BasicAccount.IsLocal);
            }
            return Receipt;
        }

        #endregion
    }
}
