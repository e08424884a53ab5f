/*
 * Base controller that connects the cash-desk domain layer to this desk's UI, permissions, payment
 * controller and printing devices, implementing both IDomainCommon and IPrintManager on one
 * object. BankTerminalPayment maps the terminal transaction type to a PaymentController call and
 * copies the resulting parameters back onto the payment data; subclasses override it to post
 * account documents instead. Print builds primary and secondary documents with
 * PrintDocumentCreator and passes them to the virtual PrintDocuments. PrintDocuments prints them,
 * records fiscal data, and flags tickets and cash in/out as done. Most device members log any
 * exception and rethrow it as a DeviceException that wraps the original.
 */
using ReceiptItem = QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.Receipt.ReceiptItem;
using ReceiptType = QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.Receipt.ReceiptType;
using PrinterType = QuaneRen.MP2003.CashDesk.CashDeskSys.PrinterType;
using System;
using System.Collections.Generic;
using QuaneRen.MP2003.CommonUnits.ControllerManagement;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.SessionManagement;
using QuaneRen.MP2003.CashDesk.Globals;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using static QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.Receipt;
using QuaneRen.MP2003.CashDesk.CashDeskSys.DataBaseGateway;
using QuaneRen.MP2003.CashDesk.CashDeskSys.OnlineServices;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.SessionManagement;
using QuaneRen.MP2003.ProcessingCashDesk.WorkDayManagement;
using QuaneRen.MP2003.ProcessingCashDesk.DocumentPrint;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.PaymentManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.PrintManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;
using QuaneRen.MP2003.ProcessingCashDesk;
using QuaneRen.Devices;
using QuaneRen.Devices.Printers;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.Globals.TemplatePrintInfo;

namespace QuaneRen.MP2003.ProcessingCashDesk.Controllers.ReceiptManagement
{
    public class ReceiptController : CommonController, IDomainCommon, IPrintManager
    {
        #region IDomainCommon Members
        /// <summary>
        /// Built in the constructor from the single CashProfile instance.
        /// </summary>
        private CashDeskOnlineService cashDeskOnlineService;
        
        public ReceiptController(ISession session) : base(session)
        {
            cashDeskOnlineService = new CashDeskOnlineService(CashProfile.GetUniqueInstance());
        }

        /// <summary>
        /// Converts the cashier permission to a cash-desk permission and asks the session's
        /// permission checker.
        /// </summary>
        public bool CheckPermission(CashierPermissions pvg)
        {
            return Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(pvg));
        }

        /// <summary>
        /// Runs exactly the same check as CheckPermission.
        /// </summary>
        public bool CheckPermissionNotRisePermissions(CashierPermissions pvg)
        {
            return Session.PermissionChecker.Check(CashDeskPermissions.GetPermission(pvg));
        }

        /// <summary>
        /// Info, Warning and Error show the message and return true. Question, ErrorConfirm and
        /// WarningConfirm return the user's answer. Any other type shows nothing and returns true.
        /// </summary>
        public bool ShowDomainMessage(QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.MessageType msgType, string message)
        {
            switch (msgType)
            {
                case QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.MessageType.Info:
                    MessageService.ShowInfo(message);
                    return true;
                case QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.MessageType.Warning:
                    MessageService.ShowWarning(message);
                    return true;
                case QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.MessageType.Error:
                    MessageService.ShowError(message);
                    return true;
                case QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.MessageType.Question:
                    return MessageService.ShowQuestion(message);
                case QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.MessageType.ErrorConfirm:
                    return MessageService.ShowErrorConfirm(message);
                case QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.MessageType.WarningConfirm:
                    return MessageService.ShowWarningConfirm(message);
                default:
                    return true;
            }
        }

        /// <summary>
        /// Delegates to the two-argument overload, so the result is the same for either useStackMsg
        /// value.
        /// </summary>
        public bool ShowDomainMessage(QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.MessageType msgType, bool useStackMsg,
            string message)
        {
            return ShowDomainMessage(msgType, message);
        }

        public void RunDomainAction(QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.DomainActions action)
        {

        }

        public object[] RunDomainAction(QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.DomainActions action, object extData)
        {
            return new object[] { };
        }

        #region Properties and Method stubs

        /// <summary>
        /// Computed afresh on every read. The cashier id comes from the current session, and the
        /// desk and store area ids come from the profile. The session and work-day ids stay 0
        /// unless WorkDayManager reports the session or work day as open.
        /// </summary>
        public SessionInfo SessionInfo
        {
            get
            {
                WorkDayManager wdm = WorkDayManager.GetUniqueInstance();
                int curUserId = SessionManager.Instance.CurrentSession.Cashier.Id;
                int curCashDeskId = Profile.CashDeskId;
                int curStoreId = Profile.SareaId;
                int curSessionId = 0;
                int curWorkDayId = 0;
                if (wdm.IsWorkDayOpen)
                {
                    curWorkDayId = wdm.WorkDay.WorkDayID;
                }
                if (wdm.IsSessionOpen)
                {
                    curSessionId = wdm.Session.SessID;
                }
                return new SessionInfo(curSessionId, curCashDeskId, curStoreId, curUserId, curWorkDayId);
            }
        }
        public List<CashProfile.CurrencyInfo> AllCurrencies
        {
            get 
            {
                return new List<CashProfile.CurrencyInfo>();
            }
        }
        /// <summary>
        /// Starts the wait display through ShowWaitAsync with no action to run, so the caller must
        /// end it with HideWait.
        /// </summary>
        public void ShowWait(string message)
        {
            Presenter.ShowWaitAsync(message);
        }
        public void HideWait()
        {
            Presenter.HideWait();
        }
        public IDiscount DiscountLib
        {
            get { return ApplicationConroller.DiscountLib; }
        }
        public void ReOpenWorkDay()
        {
           
        }
        /// <summary>
        /// Creates a new PaymentController on each call. An unknown transaction type throws
        /// DeviceException before any payment call. Every exception is shown, logged and rethrown.
        /// </summary>
        public virtual void BankTerminalPayment(PaymentData paymentData)
        {
            try
            {
                var pc = new PaymentController(Session);
                QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint.PaymentInfo paymentInfo;
                // Sale and Auth call Payment; Refund and AuthReverse call RefundPayment;
                // SaleReverse and RefundReverse call CancelPayment. SaleReverse, Sale and Refund
                // build a Squalis PaymentInfo, and the other three build a CashSum one.
                switch (paymentData.TransactionTypeForBankTerminal)
                {
                    case QuaneRen.Devices.BankTerminals.TransactionType.SaleReverse:
                        // сторнирование продажи
                        paymentInfo = new QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint.PaymentInfo(
                            QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint.PaymentType.Squalis,
                            paymentData.Summa);
                        pc.CancelPayment(paymentInfo, ConvertReceiptTypeToPrintDocType(paymentData.ReceiptType));
                        break;
                    case QuaneRen.Devices.BankTerminals.TransactionType.Sale:
                        // продажа
                        paymentInfo = new QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint.PaymentInfo(
                            QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint.PaymentType.Squalis,
                            paymentData.Summa);
                        pc.Payment(paymentInfo, ConvertReceiptTypeToPrintDocType(paymentData.ReceiptType));
                        break;
                    case QuaneRen.Devices.BankTerminals.TransactionType.Refund:
                        // возврат
                        paymentInfo = new QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint.PaymentInfo(
                            QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint.PaymentType.Squalis,
                            paymentData.Summa);
                        pc.RefundPayment(paymentInfo, ConvertReceiptTypeToPrintDocType(paymentData.ReceiptType));
                        break;
                    case QuaneRen.Devices.BankTerminals.TransactionType.RefundReverse:
                        // сторнирование возврата 
                        paymentInfo = new QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint.PaymentInfo(
                            QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint.PaymentType.CashSum,
                            paymentData.Summa);
                        pc.CancelPayment(paymentInfo, ConvertReceiptTypeToPrintDocType(paymentData.ReceiptType));
                        break;
                    case QuaneRen.Devices.BankTerminals.TransactionType.Auth:
                        // Авторизация
                        paymentInfo = new QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint.PaymentInfo(
                            QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint.PaymentType.CashSum,
                            paymentData.Summa);
                        pc.Payment(paymentInfo, ConvertReceiptTypeToPrintDocType(paymentData.ReceiptType));
                        break;
                    case QuaneRen.Devices.BankTerminals.TransactionType.AuthReverse:
                        // Сторнирование авторизации
                        paymentInfo = new QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint.PaymentInfo(
                            QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint.PaymentType.CashSum,
                            paymentData.Summa);
                        pc.RefundPayment(paymentInfo, ConvertReceiptTypeToPrintDocType(paymentData.ReceiptType));
                        break;
                    default:
                        throw new DeviceException(CultureStrings.UnknownTransactionType);
                }
                // Reached only when the payment call returned normally. The payment data then
                // receives whatever parameters that call left in paymentInfo.
                paymentData.CardPaymentParameters = paymentInfo.PaymentParameters;
            }
            catch (Exception ex)
            {
                MessageService.ShowAndLogException(ex);
                throw;
            }
        }
        #endregion
        #endregion //IDomainCommon Members

        #region IPrintManager Members
        /// <summary>
        /// Returns this object, which itself implements IPrintManager.
        /// </summary>
        public IPrintManager PrintManager
        {
            get { return this; }
        }
        public DataHolder DataHolder
        {
            get { return DataHolder.GetUniqueInstance(); }
        }
        /// <summary>
        /// CurrentCashierName and CurrentCashierId read the cashier from this singleton profile,
        /// not from the session that SessionInfo uses.
        /// </summary>
        public CashProfile CurrentCashProfile
        {
            get { return CashProfile.GetUniqueInstance(); }
        }
        public ICashDeskOnlineService CashDeskOnlineService
        { 
            get { throw new System.Exception("The method or operation is not implemented."); }
        }

        public string CurrentCashierName
        { 
            get { return CurrentCashProfile.Cashier.CashierName; }
        }

        public int CurrentCashierId
        { 
            get { return CurrentCashProfile.Cashier.CashierId; }
        }

        public bool IsBlockReceiptOpening
        {
            get { return false; }
        }
        /// <summary>
        /// A device failure is logged and rethrown as a DeviceException with the same message and
        /// the original as inner exception, so callers only need to catch that type.
        /// </summary>
        public void PrintOrder(ITemplatePrintInfo printDoc)
        {
            try
            {
                DeviceManager.PrintManager.PrintOrder(printDoc);
            }
            catch (Exception e)
            {
                Log.Write(e, this);
                throw new DeviceException(e.Message, e);
            }
        }
        /// <summary>
        /// The whole creation and printing sequence runs as the delegate passed to
        /// Presenter.ShowWait. Any exception that reaches the catch is logged and rethrown as
        /// DeviceException.
        /// </summary>
        public void Print(IReceiptPrint receipt)
        {
            WaitMethodInvoker printDocument = null;
            try
            {
                Presenter.ShowWait(CultureStrings.ReceiptPrinting, printDocument ?? (printDocument = () =>
                {
                    // The same PrintController is passed to PrintDocumentCreator in two argument
                    // positions.
                    var pc = new PrintController(Session);
                    // создаем документы для печати
                    var creator = new PrintDocumentCreator(Session.PermissionChecker, pc, pc, Profile);
                    // Either document may come back null; PrintDocuments skips a null one.
                    var primaryReceipt = creator.CreatePrimaryReceipt(receipt);
                    var secondaryReceipt = creator.CreateSecondaryReceipt(receipt);

                    // receipt.ReceiptPrinted() follows this call inside the delegate, so an
                    // exception from PrintDocuments leaves the receipt without that mark.
                    PrintDocuments(receipt, primaryReceipt, secondaryReceipt);

                    // помечаем, что чек напечатан 
                    receipt.ReceiptPrinted();
                }));
            }
            catch (Exception e)
            {
                Log.Write(e, this);
                throw new DeviceException(e.Message, e);
            }
        }

        /// <summary>
        /// Forwards to the public PrimaryPrinter property, so both routes get the same logging and
        /// DeviceException wrapping.
        /// </summary>
        IFiscalPrinter IPrintManager.PrimaryPrinter
        {
            get
            {
                return PrimaryPrinter;
            }
        }

        /// <summary>
        /// Sends the item name, count, cost and receipt sum to the indicator manager; failures
        /// become DeviceException.
        /// </summary>
        public void ShowItemInfo(string itemName, Quantity itemCount, Money itemCost, Money recSum)
        {
            try
            {
                DeviceManager.IndicatorManager.ShowItemInfo(itemName, itemCount, itemCost, recSum);
            }
            catch (Exception e)
            {
                Log.Write(e, this);
                throw new DeviceException(e.Message, e);
            }
        }

        /// <summary>
        /// Maps the domain PrinterType to the device manager's PrinterType of the same name. Any
        /// other value returns null without touching the device.
        /// </summary>
        public PrinterFeatures GetPrinterFeatures(PrinterType printerType)
        {
            try
            {
                switch (printerType)
                {
                    case PrinterType.Journal:
                        return DeviceManager.PrintManager.GetPrinterFeatures(ProcessingCashDesk.DeviceManagement.PrintManager.PrinterType.Journal);
                    case PrinterType.Main:
                        return DeviceManager.PrintManager.GetPrinterFeatures(ProcessingCashDesk.DeviceManagement.PrintManager.PrinterType.Main);
                    case PrinterType.Duplicate:
                        return DeviceManager.PrintManager.GetPrinterFeatures(ProcessingCashDesk.DeviceManagement.PrintManager.PrinterType.Duplicate);
                    default:
                        return null;
                }                    
            }
            catch (Exception e)
            {
                Log.Write(e, this);
                throw new DeviceException(e.Message, e);
            }

        }

        public IFiscalPrinter PrimaryPrinter
        {
            get
            {
                try
                {
                    return DeviceManager.PrintManager.PrimaryPrinter;
                }
                catch (Exception e)
                {
                    Log.Write(e, this);
                    throw new DeviceException(e.Message, e);
                }
            }
        }
        /// <summary>
        /// Forwards to the public method, so calls through the interface and through the class
        /// share one mapping.
        /// </summary>
        PrinterFeatures IPrintManager.GetPrinterFeatures(PrinterType printerType)
        {
            return GetPrinterFeatures(printerType);
        }

        public void SetCashierName(string cashierName)
        {
            try
            {
                DeviceManager.PrintManager.SetCashierName(cashierName);
            }
            catch (Exception e)
            {
                Log.Write(e, this);
                throw new DeviceException(e.Message, e);
            }
        }

        public void PrintBarcode(string barcode)
        {
            try
            {
                DeviceManager.PrintManager.PrintBarcode(barcode);
            }
            catch (Exception e)
            {
                Log.Write(e, this);
                throw new DeviceException(e.Message, e);
            }
        }

        /// <summary>
        /// Uses the same printer-type mapping as GetPrinterFeatures. An unmatched printer type
        /// prints nothing and raises no error.
        /// </summary>
        public void PrintTextDoc(string[] document, PrinterType printerType)
        {
            try
            {
                switch (printerType)
                {
                    case PrinterType.Journal:
                        DeviceManager.PrintManager.PrintTextDoc(document, ProcessingCashDesk.DeviceManagement.PrintManager.PrinterType.Journal);
                        break;
                    case PrinterType.Main:
                        DeviceManager.PrintManager.PrintTextDoc(document, ProcessingCashDesk.DeviceManagement.PrintManager.PrinterType.Main);
                        break;
                    case PrinterType.Duplicate:
                        DeviceManager.PrintManager.PrintTextDoc(document, ProcessingCashDesk.DeviceManagement.PrintManager.PrinterType.Duplicate);
                        break;
                }                
            }
            catch (Exception e)
            {
                Log.Write(e, this);
                throw new DeviceException(e.Message, e);
            }
        }

        public void OpenDrawer()
        {
            try
            {
                DeviceManager.PrintManager.OpenDrawer();
            }
            catch (Exception e)
            {
                Log.Write(e, this);
                throw new DeviceException(e.Message, e);
            }
        }

        public void CashOut(Money sum, decimal currencySum = 0, int currencyId = -1)
        {
            try
            {
                DeviceManager.PrintManager.CashOut(sum);
            }
            catch (Exception e)
            {
                Log.Write(e, this);
                throw new DeviceException(e.Message, e);
            }
        }

        public SessionInfo GetSeesionInfo(int sessionId)
        {
            // Only the current session is known here; another session gets this desk's ids.
            SessionInfo current = SessionInfo;
            // Example: with the current SessId at 7, asking for 7 returns the full current info.
            // Asking for 3 returns session 3 with this desk and store area, user 0 and work day
            // -1.
            if (current.SessId == sessionId)
                return current;
            return new SessionInfo(sessionId, Profile.CashDeskId, Profile.SareaId, 0, -1);
        }

        public void CloseAllMessageForm()
        {
        }

        /// <summary>
        /// Unlike the other device members, this logs a failure and returns false instead of
        /// throwing. A null PrimaryPrinter also returns false.
        /// </summary>
        public bool CheckPrinterAvailability()
        {
            try
            {
                return DeviceManager.PrintManager.PrimaryPrinter != null;
            }
            catch (Exception e)
            {
                Log.Write(e, this);
                return false;
            }
        }

        /// <summary>
        /// Calls the primary printer directly rather than a print manager method; a failure there,
        /// or a null PrimaryPrinter, becomes DeviceException.
        /// </summary>
        public void CreateClientWithdraw(Money sum)
        {
            try
            {
                DeviceManager.PrintManager.PrimaryPrinter.CreateClientWithdraw(sum);
            }
            catch (Exception e)
            {
                Log.Write(e, this);
                throw new DeviceException(e.Message, e);
            }
        }

        /// <summary>
        /// This overload throws DeviceException on every call and prints nothing.
        /// </summary>
        public void PrintOrder(PrinterOrderInfo orderInfo)
        {
            throw new DeviceException(CultureStrings.OrderPrinterNotSupported);
        }

        public void CashIn(Money sum, decimal currencySum = 0, int currencyId = -1)
        {
            try
            {
                DeviceManager.PrintManager.CashIn(sum);
            }
            catch (Exception e)
            {
                Log.Write(e, this);
                throw new DeviceException(e.Message, e);
            }
        }

        #endregion IPrintManager Members

        #region private methods
        /// <summary>
        /// Virtual so that subclasses can adjust the documents before printing. The steps run in
        /// order: primary document and its fiscal data, secondary document, ticket flags, then cash
        /// in/out. Each flag is set only after its print call returns, so an exception stops the
        /// remaining steps and leaves their flags unset.
        /// </summary>
        protected virtual void PrintDocuments(IReceiptPrint receipt, DocumentForPrint primaryReceipt, DocumentForPrint secondaryReceipt)
        {
            if (primaryReceipt != null)
            {
                // печатаем основной чек на основном принтере
                DeviceManager.PrintManager.PrintDocument(primaryReceipt);

                // сохраняем необходимые данные в БД
                if (primaryReceipt.FiscalPrintInfo != null)
                {
                    // Fiscal number, print time and the printer's last Z-report number are stored
                    // on the receipt only when the primary document has FiscalPrintInfo after
                    // printing.
                    receipt.SetExtPrintData(primaryReceipt.FiscalPrintInfo.FiscalNumber,
                                            primaryReceipt.FiscalPrintInfo.TimePrint,
                                            DeviceManager.PrintManager.LastZRepNum, string.Empty);
                }
                // помечаем, что основной чек напечатан
                receipt.PrimaryReceiptPrinted = true;
            }

            if (secondaryReceipt != null)
            {
                // печатаем дубликат чека
                DeviceManager.PrintManager.PrintDocument(secondaryReceipt);
                // помечаем, что дубликат чека напечатан
                receipt.SecondaryReceiptPrinted = true;
            }

            // помечаем билеты как напечатанные
            if (!receipt.TicketsPrinted)
            {
                // Flags only items that are not cancelled, are tickets and are not yet marked
                // printed. This loop prints nothing and does not change receipt.TicketsPrinted.
                foreach (ReceiptItem recItem in receipt.ReceiptItems)
                {
                    if (!recItem.IsCancel && recItem.IsTicket && !recItem.TicketPrinted)
                    {
                        recItem.TicketPrinted = true;
                    }
                }
            }

            // печатаем внесение размена или инкассацию
            if (!receipt.CashIOPrinted)
            {
                // A Selling receipt prints a cash-in of CashIOSum, and every other type prints a
                // cash-out. Setting CashIOPrinted afterwards stops a repeat on the next call.
                if (receipt.Type == ReceiptType.Selling)
                {
                    // внесение размена
                    DeviceManager.PrintManager.CashIn(receipt.CashIOSum);
                }
                else
                {
                    // инкассация
                    DeviceManager.PrintManager.CashOut(receipt.CashIOSum);
                }
                // помечаем, что тоже напечатали
                receipt.CashIOPrinted = true;
            }
        }
        /// <summary>
        /// Selling maps to Receipt and Returning to Return. Invoice and every other type map to
        /// Payment.
        /// </summary>
        private PrintDocType ConvertReceiptTypeToPrintDocType(ReceiptType receiptType)
        {
            switch (receiptType)
            {
                case ReceiptType.Selling:
                    return PrintDocType.Receipt;
                case ReceiptType.Returning:
                    return PrintDocType.Return;
                case ReceiptType.Invoice:
                    return PrintDocType.Payment;
                default:
                    return PrintDocType.Payment;
            }
        } 
        #endregion
    }
}
