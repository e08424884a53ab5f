using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using QuaneRen.Devices;
using QuaneRen.Devices.BankTerminals;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;

namespace ValvoRio
{
    public class Arcus2BankTerminal : IBankTerminal
    {
        /// <summary>
        /// Stays null until Open runs; every payment, cancel, refund, report and session close goes
        /// through it.
        /// </summary>
        private BaseTypes.IBank _bank;
        private readonly string _bankWorkingFolder;
        /// <summary>
        /// Holds the text of the last session close or full report, so user command 5 can print it
        /// again with a copy header.
        /// </summary>
        private readonly string _bankReportCopyFile;
        /// <summary>
        /// Only IsOpened reads this flag; bank calls do not check it.
        /// </summary>
        private bool _isOpen;
        /// <summary>
        /// Set by Stop. ExecuteTransaction reads it before contacting the bank, to refuse, and
        /// after a successful payment or refund, to reverse it with CancelLast. The finally block
        /// clears it.
        /// </summary>
        private bool _isStop;

        /// <summary>
        /// Choice texts for parameter 6; only an exact match with Yes turns discount blocking on.
        /// </summary>
        private const string Yes = "Да";
        private const string No = "Нет";

        private string _arcusPath = "Директория Банка";
        /// <summary>
        /// Milliseconds. Messager divides by 1000 to get its number of one-second polls, so 120 *
        /// 1000 gives 120 polls.
        /// </summary>
        private int _timeOut = 120 * 1000;
        /// <summary>
        /// Filled once in the constructor with the starting field values; the setter writes to the
        /// fields and does not change this list.
        /// </summary>
        private readonly List<Parameter> _parametersDefault = new List<Parameter>();
        private string _bankName = "Банк";
        /// <summary>
        /// Copied unchanged into every PaymentParameters that ExecuteTransaction returns.
        /// </summary>
        private string _mfo = "";
        /// <summary>
        /// Holds the enum's default value until parameter 5 is applied; CanExecuteTransaction
        /// allows only the payment family that matches it.
        /// </summary>
        private BankTerminalTransactionMode _transactionMode;
        private bool _isBlockDiscount;

        #region IDevice Implementation

        // The Arcus program runs on this machine; a Lan port needs an address.
        public Port DefaultPort { get { return new Port(PortType.Lan, 1, "127.0.0.1"); } }

        public PortType[] PortTypes { get { return new[] { PortType.Lan }; } }

        public string BankName
        {
            get { return _bankName; }
            set { _bankName = value; }
        }
        public string DeviceName { get { return "ARCUS2"; } }
        public string DeviceFriendlyName { get { return "ARCUS2 iPP350"; } }

        public bool IsOfflineMode { get { return false; } }

        public bool IsOpened { get { return _isOpen; } }

        /// <summary>
        /// Returns true only for PortType.Lan, since PortTypes holds nothing else.
        /// </summary>
        public bool IsPortSupported(PortType portType)
        {
            foreach (var type in PortTypes)
            {
                if (type == portType)
                {
                    return true;
                }
            }

            return false;
        }
        public Parameter[] Parameters
        {
            get { return _parametersDefault.ToArray(); }
            // Matches by key, using the same numbers as SettingsParameter; unknown keys are
            // ignored, and a later parameter with a repeated key overwrites the earlier one.
            set
            {
                foreach (Parameter parameter in value)
                {
                    switch (parameter.Key)
                    {
                        case 1:
                            {
                                _arcusPath = parameter.StringValue;
                                // Messager appends file names straight onto this path, so a folder
                                // given as C:\Bank becomes C:\Bank\ before output.dat is added.
                                if (_arcusPath[_arcusPath.Length - 1] != Path.DirectorySeparatorChar)
                                {
                                    _arcusPath += Path.DirectorySeparatorChar;
                                }
                            }
                            break;
                        case 2:
                            {
                                _bankName = parameter.StringValue;
                            }
                            break;
                        case 3:
                            {
                                _timeOut = parameter.IntValue;
                            }
                            break;
                        case 4:
                            {
                                _mfo = parameter.StringValue;
                            }
                            break;
                        case 5:
                            {
                                _transactionMode = parameter.StringValue.StringToBankTerminalTransactionMode();
                            }
                            break;
                        case 6:
                            {
                                // Any text other than exactly Yes, including No, leaves blocking
                                // off.
                                _isBlockDiscount = parameter.StringValue == Yes;
                            }
                            break;
                    }
                }
            }
        }

        #endregion

        #region Events

        public event StatusMessageEventHandler StatusMessage;
        public event PrintMessageEventHandler PrintMessage;

        #endregion

        #region Ctor

        public Arcus2BankTerminal()
        {
            // With a base directory of C:\App\ this gives C:\App\ARCUS2\ and, below it,
            // C:\App\ARCUS2\LastReport.rep.
            _bankWorkingFolder = AppDomain.CurrentDomain.BaseDirectory + @"ARCUS2" + Path.DirectorySeparatorChar;
            _bankReportCopyFile = _bankWorkingFolder + "LastReport.rep";

            // Entries are added in key order 1, 2, 4, 5, 3, 6; the setter matches by key, so the
            // order of this list does not change how values are applied.
            _parametersDefault.Add(new Parameter(1, _arcusPath, 0, 256, "Путь к папке Arcus2"));
            _parametersDefault.Add(new Parameter(2, _bankName, 0, 50, "Название Банка"));
            _parametersDefault.Add(new Parameter(4, _mfo, 0, 50, "МФО"));

            // The mode choices come from GetBankTerminalTransactionModeDescriptions, so NoPayments
            // and Reserved are not offered.
            _parametersDefault.Add(new Parameter(5, _transactionMode.BankTerminalTransactionModeToString(),
              GetBankTerminalTransactionModeDescriptions(),
              "Режим работы"));
            _parametersDefault.Add(new Parameter(3, _timeOut, 1000, 600 * 1000, "Время ожидания (мс)"));
            _parametersDefault.Add(new Parameter(6, (_isBlockDiscount ? Yes : No), new[] { Yes, No }, "Запрет скидки"));
        }

        #endregion

        #region IBankTerminal Implementation

        /// <summary>
        /// Ignores the port. Path and timeout are captured here, so parameters changed later take
        /// effect only after the next Open.
        /// </summary>
        public void Open(Port port)
        {
            #region cmd

            // The working folder must exist before the report copy file is written by CloseWorkDay
            // or by user commands 2 and 4.
            if (!Directory.Exists(_bankWorkingFolder))
            {
                Directory.CreateDirectory(_bankWorkingFolder);
            }

            _bank = new BankOperations(_arcusPath, _timeOut);

            #endregion

            _isOpen = true;
        }

        /// <summary>
        /// Only clears the flag; _bank keeps its BankOperations and stays usable.
        /// </summary>
        public void Close()
        {
            _isOpen = false;
        }

        /// <summary>
        /// Each payment family is allowed only in its matching mode. For example, ServicePayment2
        /// allows Payment2, Payment2Cancel and Payment2CancelFinally; every other transaction type
        /// returns false.
        /// </summary>
        public bool CanExecuteTransaction(TransactionType transactionType)
        {
            switch (transactionType)
            {
                case TransactionType.Payment:
                case TransactionType.PaymentCancel:
                case TransactionType.PaymentCancelFinally:
                    return _transactionMode == BankTerminalTransactionMode.ServicePayment;

                case TransactionType.Payment1:
                case TransactionType.Payment1Cancel:
                case TransactionType.Payment1CancelFinally:
                    return _transactionMode == BankTerminalTransactionMode.ServicePayment1;

                case TransactionType.Payment2:
                case TransactionType.Payment2Cancel:
                case TransactionType.Payment2CancelFinally:
                    return _transactionMode == BankTerminalTransactionMode.ServicePayment2;

                case TransactionType.Payment3:
                case TransactionType.Payment3Cancel:
                case TransactionType.Payment3CancelFinally:
                    return _transactionMode == BankTerminalTransactionMode.ServicePayment3;

                default:
                    return false;
            }
        }

        public void CheckExtendedParameters(TransactionInfoParameter[] extParameters, TransactionType transactionType)
        { }

        public AccountInfo[] GetAccountsInfo(string cardCode)
        {
            return null;
        }

        /// <summary>
        /// Returns the same constructor-built list as GetParameters and Parameters, whatever the
        /// port type.
        /// </summary>
        public Parameter[] GetDefaultParameters(PortType portType)
        {
            return GetParameters(portType);
        }

        public TransactionInfoParameter[] GetExtendedParameters(TransactionType transactionType)
        {
            return new TransactionInfoParameter[] { };
        }

        public Parameter[] GetParameters(PortType portType)
        {
            return Parameters;
        }

        public void Init(int sareaId, int systemId, int currencyId, int deviceId)
        { }

        public void OfflineAuthorization(string authorizationCode)
        { }

        public void VirtualPort(string message)
        { }

        public void OpenWorkDay()
        { }

        /// <summary>
        /// Only sets the flag; a bank call already waiting in Messager keeps polling until it gets
        /// an answer or times out.
        /// </summary>
        public void Stop()
        {
            _isStop = true;
        }

        /// <summary>
        /// Runs the session close, saves its check text as the report copy, then prints it once. A
        /// refusal throws CanNotCloseSession, and any other exception is wrapped with its message
        /// and stack trace.
        /// </summary>
        public void CloseWorkDay()
        {
            #region cmd

            try
            {
                string checkData;
                if (_bank.SessionClose(out checkData))
                {
                    // The copy is written before printing, so command 5 can still reprint it if
                    // printing fails.
                    File.WriteAllText(_bankReportCopyFile, checkData, CurrentEncoding);

                    #region

                    OnPrintMessage(ParseLinesToCheck(checkData.Split(new[] { Environment.NewLine }, StringSplitOptions.None)), 1);

                    #endregion
                }
                else
                {
                    throw new DeviceException(ResourceStrings.CanNotCloseSession);
                }
            }
            catch (DeviceException)
            {
                // Rethrown as-is so a DeviceException with its own text is not wrapped a second
                // time.
                throw;
            }
            catch (Exception ex)
            {
                throw new DeviceException(ex.Message + " " + ex.StackTrace);
            }
            #endregion
        }

        /// <summary>
        /// Returns "code|text" or an empty string. Prefix 0 follows a closed session, 1 follows
        /// errors and 2 follows informational replies. An empty string is returned after a
        /// successful full report, after a printed copy, or for an unknown id.
        /// </summary>
        public object ExecuteUserCommand(int commandId, object commandData)
        {
            string result = "";

            switch (commandId)
            {
                case 1:
                    #region Краткий отчет
                    // Commands 1 and 3 do not contact the bank; they return only an informational
                    // text.
                    result = "2|" + ResourceStrings.UserCommandShortReportInfo;
                    #endregion
                    break;
                case 2:
                    #region Полный отчет

                    try
                    {
                        string checkData;
                        // On success nothing is returned in result; the printed report is the only
                        // output.
                        if (_bank.GetReport(out checkData))
                        {
                            File.WriteAllText(_bankReportCopyFile, checkData, CurrentEncoding);

                            #region

                            OnPrintMessage(ParseLinesToCheck(checkData.Split(new[] { Environment.NewLine }, StringSplitOptions.None)), 1);

                            #endregion
                        }
                        else
                        {
                            result = "1|" + ResourceStrings.UserCommandReportError;
                        }
                    }
                    catch (Exception)
                    {
                        // Every exception here becomes an error reply, including the
                        // NullReferenceException raised when Open has not run and _bank is null.
                        result = "1|" + ResourceStrings.UserCommandReportError;
                    }

                    #endregion
                    break;
                case 3:
                    #region Проверка связи

                    result = "2|" + ResourceStrings.UserCommandTestConnectionInfo;

                    #endregion
                    break;
                case 4:
                    #region Закрыть смену

                    try
                    {
                        string checkData;
                        // Same steps as CloseWorkDay, but the outcome is reported through the
                        // result string instead of an exception.
                        if (_bank.SessionClose(out checkData))
                        {
                            File.WriteAllText(_bankReportCopyFile, checkData, CurrentEncoding);

                            OnPrintMessage(ParseLinesToCheck(checkData.Split(new[] { Environment.NewLine }, StringSplitOptions.None)), 1);

                            result = "0|" + ResourceStrings.SeccionClosed;
                        }
                        else
                        {
                            result = "1|" + ResourceStrings.CanNotCloseSession;
                        }
                    }
                    catch (Exception ex)
                    {
                        result = "1|" + ResourceStrings.CanNotCloseSession + " " + ex.Message;
                    }

                    #endregion
                    break;
                case 5:
                    #region Копия последнего отчета
                    try
                    {
                        // The copy header becomes the first printed line, ahead of the saved
                        // report lines.
                        var list = new List<string>(new[]
                                                        {
                                                            "     !!! К О П И Я !!!     ",
                                                        });
                        // Read back with the same code page used when it was written, so the text
                        // matches the original print.
                        list.AddRange(File.ReadAllLines(_bankReportCopyFile, CurrentEncoding));
                        string lines = ParseLinesToCheck(list.ToArray());
                        if (!String.IsNullOrEmpty(lines))
                        {
                            OnPrintMessage(lines, 1);
                        }
                    }
                    catch (FileNotFoundException)
                    {
                        // Reached when no report has been saved yet in the working folder.
                        result = "1|" + ResourceStrings.FileReportNotFound;
                    }
                    catch (Exception exception)
                    {
                        result = "1|" + exception.Message;
                    }
                    #endregion
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Checks the discount block, then sends a payment, cancel or refund through _bank
        /// depending on the transaction type. A successful payment or refund that meets a pending
        /// stop is reversed with CancelLast and reported as an exception. Every failure reaches the
        /// caller as a DeviceException.
        /// </summary>
        public PaymentParameters ExecuteTransaction(Money summa, PaymentParameters paymentParameters,
            TransactionType transactionType, TransactionInfoParameter[] extParameters, decimal currencySum, int currencyCode,
            byte decimalPlace)
        {
            try
            {
                if (_isBlockDiscount)
                {
                    // Reads the current receipt through the domain service singleton; any discount
                    // above zero refuses every transaction type, cancels and refunds included.
                    decimal discount = CashDeskDomainService
                        .GetUniqueInstance().Market.CurrentReceipt.TotalDiscount.DecimalAmount;
                    if (discount > decimal.Zero)
                    {
                        throw new DeviceException("Чек содержит скидки. Использование типа оплаты запрещено.");
                    }
                }

                BaseTypes.TransactionResult result;

                switch (transactionType)
                {
                    case TransactionType.Payment:
                    case TransactionType.Payment1:
                    case TransactionType.Payment2:
                    case TransactionType.Payment3:
                        // The stop is honoured before the bank is contacted, so nothing has been
                        // charged when this throws.
                        if (_isStop)
                        {
                            throw new DeviceException(ResourceStrings.OperationTerminated);
                        }

                        OnStatusMessage(ResourceStrings.PaymentBefore);

                        // The amount comes from GetAmmount, and the currency code is passed as
                        // plain digits with no separators.
                        result = _bank.Payment(GetAmmount(summa), currencyCode.ToString("0"));

                        // Throws before printing, so a failed payment prints no check.
                        TestTransactionResult(result);

                        // A successful payment check is printed in two copies.
                        OnPrintCurrentCheck(2, result.Check);

                        // A stop that arrived during the payment reverses it with CancelLast and
                        // prints the reversal check. The throw keeps the caller from recording the
                        // payment.
                        if (_isStop)
                        {
                            OnStatusMessage(ResourceStrings.OperationStopedCanceling);
                            result = _bank.CancelLast();
                            TestTransactionResult(result);

                            OnPrintCurrentCheck(2, result.Check);
                            throw new DeviceException(ResourceStrings.OperationTerminatedAndCanceled);
                        }

                        return new PaymentParameters(
                            summa,
                            result.ReferenceNumber,
                            result.AuthorizationCode,
                            result.Pan,
                            _mfo,
                            transactionType);

                    case TransactionType.PaymentCancel:
                    case TransactionType.Payment1Cancel:
                    case TransactionType.Payment2Cancel:
                    case TransactionType.Payment3Cancel:
                        // A cancel is allowed only against a recorded payment of one of the four
                        // payment types; anything else is unsupported.
                        if (paymentParameters.TransactionType == TransactionType.Payment ||
                            paymentParameters.TransactionType == TransactionType.Payment1 ||
                            paymentParameters.TransactionType == TransactionType.Payment2 ||
                            paymentParameters.TransactionType == TransactionType.Payment3)
                        {
                            if (_isStop)
                            {
                                throw new DeviceException(ResourceStrings.OperationTerminated);
                            }

                            OnStatusMessage(ResourceStrings.CancelBefore);

                            // Cancel sends only the operation code; no amount or reference from
                            // paymentParameters reaches the bank.
                            result = _bank.Cancel();

                            TestTransactionResult(result);

                            OnPrintCurrentCheck(2, result.Check);

                            return new PaymentParameters(
                                summa,
                                result.ReferenceNumber,
                                result.AuthorizationCode,
                                result.Pan,
                                _mfo,
                                transactionType);
                        }

                        throw new DeviceException(ResourceStrings.TransactionTypeDoesNotSupport);

                    case TransactionType.PaymentCancelFinally:
                    case TransactionType.Payment1CancelFinally:
                    case TransactionType.Payment2CancelFinally:
                    case TransactionType.Payment3CancelFinally:
                        if (_isStop)
                        {
                            throw new DeviceException(ResourceStrings.OperationTerminated);
                        }
                        // A null paymentParameters is refused here with a message about partial
                        // payment, before any bank call.
                        if (paymentParameters == null)
                        {
                            throw new DeviceException("Невозможно выпонить операцию.\nВозможно чек был с частичной оплатой.\nОбратитесь к администратору.\n");
                        }

                        // If the payment is marked for cancelling it is voided with Cancel and
                        // returned at once; otherwise execution falls through to a refund.
                        if (paymentParameters.IsCancelPayment)
                        {
                            if (paymentParameters.TransactionType == TransactionType.Payment ||
                                paymentParameters.TransactionType == TransactionType.Payment1 ||
                                paymentParameters.TransactionType == TransactionType.Payment2 ||
                                paymentParameters.TransactionType == TransactionType.Payment3)
                            {
                                OnStatusMessage(ResourceStrings.CancelBefore);

                                result = _bank.Cancel();

                                TestTransactionResult(result);

                                OnPrintCurrentCheck(2, result.Check);

                                return new PaymentParameters(
                                              summa,
                                              result.ReferenceNumber,
                                              result.AuthorizationCode,
                                              result.Pan,
                                              _mfo,
                                              transactionType);
                            }
                        }

                        if (paymentParameters.TransactionType == TransactionType.Payment ||
                            paymentParameters.TransactionType == TransactionType.Payment1 ||
                            paymentParameters.TransactionType == TransactionType.Payment2 ||
                            paymentParameters.TransactionType == TransactionType.Payment3)
                        {
                            OnStatusMessage(ResourceStrings.RefundBefore);
                            // The refund uses currencySum, not summa. With two decimal places
                            // 12.345 becomes (int)1234.5 = 1234; otherwise 12.9 is truncated to
                            // 12.
                            result = decimalPlace == 2
                                         ? _bank.Refund((int)(currencySum * 100), currencyCode.ToString("0"))
                                         : _bank.Refund((int)currencySum, currencyCode.ToString("0"));
                            TestTransactionResult(result);
                            OnPrintCurrentCheck(2, result.Check);

                            // As with payment, a stop that arrived during the refund reverses it
                            // with CancelLast and throws.
                            if (_isStop)
                            {
                                OnStatusMessage(ResourceStrings.OperationStopedCanceling);
                                result = _bank.CancelLast();
                                TestTransactionResult(result);

                                OnPrintCurrentCheck(2, result.Check);
                                throw new DeviceException(ResourceStrings.OperationTerminatedAndCanceled);
                            }

                            return new PaymentParameters(
                                summa,
                                result.ReferenceNumber,
                                result.AuthorizationCode,
                                result.Pan,
                                _mfo,
                                transactionType);
                        }

                        throw new DeviceException(ResourceStrings.TransactionTypeDoesNotSupport);
                    default:
                        throw new DeviceException(ResourceStrings.TransactionTypeDoesNotSupport);
                }
            }
            catch (DeviceException)
            {
                // DeviceExceptions pass through unchanged; any other exception is replaced by a
                // generic message, and its original text is lost.
                throw;
            }
            catch (Exception)
            {
                throw new DeviceException("Ошибка при обработке транзакции " + ResourceStrings.ErrorProcessingTransaction);
            }
            finally
            {
                // Runs on every exit, so a Stop issued between calls is used up by the next
                // ExecuteTransaction.
                _isStop = false;
            }
        }

        #endregion

        #region Private

        /// <summary>
        /// Only Error is inspected, not IsSuccessful. An Error that carries an exception gives a
        /// fixed message; an Error that carries text has that text appended.
        /// </summary>
        private void TestTransactionResult(BaseTypes.TransactionResult transactionResult)
        {
            if (transactionResult.Error != null)
            {
                if (transactionResult.Error.ErrorException != null)
                {
                    throw new DeviceException("Невозможно выпонить операцию.\n Обратитесь к администратору.\n");
                }
                throw new DeviceException("Невозможно выпонить операцию.\n" + transactionResult.Error.MyMessage);
            }
        }

        /// <summary>
        /// With no subscribers the message is dropped silently.
        /// </summary>
        private void OnStatusMessage(string message)
        {
            var e = new MessageEventArgs(message);
            if (StatusMessage != null)
            {
                StatusMessage.Invoke(this, e);
            }
        }

        /// <summary>
        /// Any exception during splitting or printing, including a null check text, becomes a plain
        /// Exception. ExecuteTransaction then turns it into its generic DeviceException.
        /// </summary>
        private void OnPrintCurrentCheck(int countToPrint, string check)
        {
            try
            {
                OnPrintMessage(ParseLinesToCheck(check.Split(new[] { Environment.NewLine }, StringSplitOptions.None)), countToPrint);

            }
            catch (Exception)
            {
                throw new Exception("Ошибка печати чека");
            }
        }

        private string ParseLinesToCheck(string[] lines)
        {
            var result = new StringBuilder(1000);
            foreach (string line in lines)
            {
                result.Append(line.Replace("\n\r", "") + "\u001A");
            }
            return result.ToString();
        }

        /// <summary>
        /// With no PrintMessage subscriber nothing is printed and no status is sent. Otherwise each
        /// of copyCount copies is preceded by a status message, and a copyCount of 0 prints
        /// nothing.
        /// </summary>
        protected void OnPrintMessage(string message, int copyCount)
        {
            var e = new MessageEventArgs(message);

            if (PrintMessage != null)
            {
                for (int i = 0; i < copyCount; i++)
                {
                    OnStatusMessage("Ожидайте! Идет печать чека.");
                    PrintMessage.Invoke(this, e);
                }
            }
        }

        /// <summary>
        /// Code page 1251 is used for both writing and reading the report copy.
        /// </summary>
        static readonly Encoding CurrentEncoding = Encoding.GetEncoding(1251);

        /// <summary>
        /// When coins are shown, the value is sent in minor units: 12.99 becomes 1299. Otherwise
        /// it is divided by 100 first, so 1299 becomes 12.
        /// </summary>
        public static int GetAmmount(Money money)
        {
            if (!Money.DoNotShowCoins)
            {
                return (int)money.DecimalAmount;
            }
            return (int)(money.DecimalAmount / 100);
        }

        #endregion

        /// <summary>
        /// Lists the text form of every mode except NoPayments and Reserved, in the ascending
        /// numeric order that Enum.GetValues returns.
        /// </summary>
        private string[] GetBankTerminalTransactionModeDescriptions()
        {
            var result = new List<string>();

            foreach (var value in Enum.GetValues(typeof(BankTerminalTransactionMode)))
            {
                if (BankTerminalTransactionMode.NoPayments != (BankTerminalTransactionMode)value
                    && BankTerminalTransactionMode.Reserved != (BankTerminalTransactionMode)value
                    )
                {
                    result.Add(((BankTerminalTransactionMode)value).BankTerminalTransactionModeToString());
                }
            }

            return result.ToArray();
        }

        public BankTerminalTransactionMode TransactionMode
        {
            get { return _transactionMode; }
        }

        /// <summary>
        /// Выдача наличных клиенту на карту терминалом не выполняется.
        /// </summary>
        public void CreateClientWithdraw(Money summa)
        {
            throw new DeviceException(ResourceStrings.TransactionTypeDoesNotSupport);
        }
    }

    /// <summary>
    /// Turns each IBank call into one Messager.BuildMessage with an operation code. Payment,
    /// Cancel, Refund and CancelLast catch exceptions into the result's Error. SessionClose and
    /// GetReport let exceptions propagate, and their callers catch them.
    /// </summary>
    internal class BankOperations : BaseTypes.IBank
    {
        private readonly BaseTypes.Messager _messager;

        public BankOperations(string arcusPath, int timeout)
        {
            _messager = new BaseTypes.Messager(arcusPath, timeout);
        }

        #region Implementation

        public BaseTypes.TransactionResult Payment(int summ, string currency)
        {
            try
            {
                return _messager.BuildMessage(BaseTypes.OperationTypeEnum.Payment, summ, currency);
            }
            catch (Exception exception)
            {
                var transactionResult = new BaseTypes.TransactionResult();
                ErrorInitial(ref transactionResult, exception);
                return transactionResult;
            }

        }

        /// <summary>
        /// Zero amount and empty currency are passed only to fill the arguments; BuildMessage sends
        /// no amount for this operation code.
        /// </summary>
        public BaseTypes.TransactionResult Cancel()
        {
            try
            {
                return _messager.BuildMessage(BaseTypes.OperationTypeEnum.Cancel, 0, "");
            }
            catch (Exception exception)
            {
                var transactionResult = new BaseTypes.TransactionResult();
                ErrorInitial(ref transactionResult, exception);
                return transactionResult;
            }
        }

        public BaseTypes.TransactionResult Refund(int summ, string currency)
        {
            try
            {
                return _messager.BuildMessage(BaseTypes.OperationTypeEnum.Refund, summ, currency);
            }
            catch (Exception exception)
            {
                var transactionResult = new BaseTypes.TransactionResult();
                ErrorInitial(ref transactionResult, exception);
                return transactionResult;
            }

        }

        public BaseTypes.TransactionResult CancelLast()
        {
            try
            {
                return _messager.BuildMessage(BaseTypes.OperationTypeEnum.CancelLast, 0, "");
            }
            catch (Exception exception)
            {
                var transactionResult = new BaseTypes.TransactionResult();
                ErrorInitial(ref transactionResult, exception);
                return transactionResult;
            }
        }

        /// <summary>
        /// Uses the CheckTotals code. check is assigned even when the call fails, and may be null
        /// if no check file appeared.
        /// </summary>
        public bool SessionClose(out string check)
        {
            var transactionResult = _messager.BuildMessage(BaseTypes.OperationTypeEnum.CheckTotals, 0, "");

            check = transactionResult.Check;

            if (transactionResult.IsSuccessful)
            {
                return true;
            }

            return false;
        }

        public bool GetReport(out string check)
        {
            var transactionResult = _messager.BuildMessage(BaseTypes.OperationTypeEnum.Report, 0, "");

            check = transactionResult.Check;
            if (transactionResult.IsSuccessful)
            {
                return true;
            }

            return false;
        }

        #endregion

        /// <summary>
        /// An Error built from an exception makes TestTransactionResult show its fixed message
        /// instead of the exception text.
        /// </summary>
        private static void ErrorInitial(ref BaseTypes.TransactionResult transactionResult, Exception exception)
        {
            transactionResult.Error = new BaseTypes.Error(exception);
        }
    }
}
