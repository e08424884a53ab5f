/*
 * Adapts an IBank card-processing backend to the IBankTerminal device interface used by a cash
 * desk. Open creates the working folder and the bank object that every later bank call uses.
 * Settings move in and out through the Parameters property; they decide which transaction types
 * are accepted and whether a receipt with discounts may be paid by card. ExecuteTransaction and
 * ExecuteUserCommand call the bank, turn its receipt text into print jobs through ParseCheck and
 * OnPrintMessage, and either throw DeviceException or return coded status strings on failure.
 * IsStop is set by Stop, checked around bank calls and cleared at the end of each transaction, and
 * report receipts are saved to a file so they can be printed again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GarvaNix.BaseTypes;
using QuaneRen.Devices;
using QuaneRen.Devices.BankTerminals;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;

namespace GarvaNix
{
    public class GtSolutionsBankTerminal : IBankTerminal
    {
        #region static class SettingsParameters
        /// <summary>
        /// Keys of the settings exposed through Parameters, valued 1, 2, 4 and 8; the setter
        /// matches each incoming Parameter.Key against them, so renumbering changes which stored
        /// settings are recognised.
        /// </summary>
        private enum SettingsParameter
        {
            /// <summary>
            /// Bank name
            /// </summary>
            BankName = 1,
            /// <summary>
            /// Bank MFO
            /// </summary>
            Mfo = 2,
            /// <summary>
            /// Bank terminal terminal transaction mode
            /// </summary>
            TransactionMode = 4,
            /// <summary>
            /// Discount block sale
            /// </summary>
            DiscountBlock = 8,
        }
        #endregion

        #region static class SettingsValue
        /// <summary>
        /// Display strings for the discount-block setting. The setter turns the block on only when
        /// the value matches Yes exactly, so No, a blank or any other text turns it off.
        /// </summary>
        private const string Yes = "Да";
        private const string No = "Нет";
        #endregion

        #region Defaults
        /// <summary>
        /// Builds the choice list for the transaction-mode setting from every
        /// BankTerminalTransactionMode value except CloseWorkDay and Report, converting each value
        /// with the helper, so those two modes can never be chosen in settings.
        /// </summary>
        private string[] GetBankTerminalTransactionModeDescriptions()
        {
            var res = new List<string>();
            foreach (BankTerminalTransactionMode entitie in Enum.GetValues(typeof(BankTerminalTransactionMode)))
            {
                if (BankTerminalTransactionMode.CloseWorkDay != entitie && BankTerminalTransactionMode.Report != entitie)
                {
                    res.Add(BankTerminalHelper.BankTerminalTransactionModeToString(entitie));
                }
            }
            return res.ToArray();
        }

        #region Default Values
        /// <summary>
        /// These values are edited through Parameters. _transactionMode starts at the enum's
        /// default value and _isBlockDiscount starts false until the setter runs.
        /// </summary>
        private string _bankName = "Банк";
        private string _mfo = "";
        private BankTerminalTransactionMode _transactionMode;
        private bool _isBlockDiscount;
        #endregion
        #endregion

        #region Constants
        private const string ErrorNotSupportStr = "Данная транзакция не поддерживается";
        private const string ErrorStopStr = "Операция прервана";
        #endregion

        #region Fields
        /// <summary>
        /// Stop request flag. ExecuteTransaction checks it before and after the bank call and
        /// clears it in its finally block, so a request made between transactions makes the next
        /// transaction stop before contacting the bank.
        /// </summary>
        protected bool IsStop;
        private readonly string _bankWorkingFolder;
        private readonly string _bankReportCopyFile;
        private bool _isOpen;
        /// <summary>
        /// Assigned only in Open, and every bank operation dereferences it, so Open must be called
        /// before any transaction, report or user command.
        /// </summary>
        private IBank _bank;
        /// <summary>
        /// Currency code used only by the balance command; Init overwrites it with the currency id
        /// it receives.
        /// </summary>
        private string _currencyIdDefault = "933";
        #endregion

        #region ctor
        public GtSolutionsBankTerminal()
        {
            // The working folder is the application base directory joined with a subfolder name
            // and a separator. The report file path inside it is fixed here, while the folder
            // itself is created in Open.
            _bankWorkingFolder = AppDomain.CurrentDomain.BaseDirectory + "GTSolutions" + Path.DirectorySeparatorChar;
            _bankReportCopyFile = _bankWorkingFolder + "BankReport.cur";
        }

        #endregion

        #region IBankTerminal
        public bool OnKeyDown(char symbol)
        {
            // Key presses are never consumed by this terminal.
            return false;
        }

        public void Open(Port port)
        {
            // Creates the folder on the first Open so that later report saves have somewhere to
            // write; the port argument is not used.
            if (!Directory.Exists(_bankWorkingFolder))
            {
                Directory.CreateDirectory(_bankWorkingFolder);
            }
            // Each Open creates a new bank object and replaces any earlier one. Close only clears
            // the flag and leaves the bank object in place.
            _bank = new GtBank();
            _isOpen = true;
        }

        public void Close()
        {
            _isOpen = false;
        }

        public Parameter[] GetParameters(PortType portType)
        {
            // Returns the current settings for every port type, so GetDefaultParameters also
            // returns current values rather than the field initialisers.
            return Parameters;
        }

        public Parameter[] GetDefaultParameters(PortType portType)
        {
            return GetParameters(portType);
        }

        public bool IsPortSupported(PortType portType)
        {
            // Linear search over PortTypes, which contains only Serial, so only serial ports are
            // reported as supported.
            foreach (PortType supportedPort in PortTypes)
            {
                if (supportedPort == portType)
                {
                    return true;
                }
            }
            return false;
        }

        public string DeviceName
        {
            get
            {
                return "GTSolutions";
            }
        }

        public string DeviceFriendlyName
        {
            get
            {
                return "GTSolutions";
            }
        }

        public Port DefaultPort
        {
            get
            {
                return new Port(PortType.Serial);
            }
        }

        public PortType[] PortTypes
        {
            get
            {
                return new PortType[] { PortType.Serial };
            }
        }

        public Parameter[] Parameters
        {
            get
            {
                // Builds a new array on every read. The two text settings allow 0 to 50
                // characters, and the two choice settings offer the mode descriptions and the
                // Yes/No pair.
                var parameters = new List<Parameter>();
                parameters.Add(new Parameter((int)SettingsParameter.BankName, _bankName, 0, 50, "Название банка"));
                parameters.Add(new Parameter((int)SettingsParameter.Mfo, _mfo, 0, 50, "МФО банка"));
                parameters.Add(new Parameter((int)SettingsParameter.TransactionMode, BankTerminalHelper.BankTerminalTransactionModeToString(_transactionMode), GetBankTerminalTransactionModeDescriptions(), "Режим работы"));
                parameters.Add(new Parameter((int)SettingsParameter.DiscountBlock, _isBlockDiscount ? Yes : No, new [] { Yes, No }, "Запрет скидки"));
                return parameters.ToArray();
            }
            set
            {
                // Applies each parameter by its key. Unknown keys are ignored, and when a key
                // appears twice the last value wins.
                foreach (Parameter parameter in value)
                {
                    switch (parameter.Key)
                    {
                        case (int)SettingsParameter.BankName:
                            _bankName = parameter.StringValue;
                            break;
                        case (int)SettingsParameter.Mfo:
                            _mfo = parameter.StringValue;
                            break;
                        case (int)SettingsParameter.TransactionMode:
                            _transactionMode = BankTerminalHelper.StringToBankTerminalTransactionMode(parameter.StringValue);
                            break;
                        case (int)SettingsParameter.DiscountBlock:
                            _isBlockDiscount = (parameter.StringValue == Yes);
                            break;
                    }
                }
            }
        }

        public bool IsOpened
        {
            get { return _isOpen; }
        }

        public string BankName
        {
            get
            {
                // Returns a fixed name that does not depend on the _bankName setting.
                return "Белинвестбанк";
            }
        }

        public bool IsOfflineMode
        {
            // Offline mode is never reported.
            get { return false; }
        }

        public event StatusMessageEventHandler StatusMessage;

        public event PrintMessageEventHandler PrintMessage;

        public bool CanExecuteTransaction(TransactionType transactionType)
        {
            // Accepts a transaction only when its family matches the configured mode: each group
            // of sale, cancellation and mixed types maps to one BankTerminalTransactionMode, and
            // every other type is refused.
            switch (transactionType)
            {
                case TransactionType.Sale:
                case TransactionType.Cancellation:
                case TransactionType.Mixed:
                    return _transactionMode == BankTerminalTransactionMode.OnlyCash;
                case TransactionType.SaleSberbank:
                case TransactionType.CancellationSberbank:
                case TransactionType.MixedSberbank:
                    return _transactionMode == BankTerminalTransactionMode.OnlySberbank;
                case TransactionType.SaleNonCash:
                case TransactionType.CancellationNonCash:
                case TransactionType.MixedNonCash:
                    return _transactionMode == BankTerminalTransactionMode.OnlyNonCash;
                case TransactionType.SaleSocial:
                case TransactionType.CancellationSocial:
                case TransactionType.MixedSocial:
                    return _transactionMode == BankTerminalTransactionMode.OnlySocial;
                default:
                    return false;
            }
        }

        private void TestTransactionResult(GarvaNix.BaseTypes.TransactionResult tesult)
        {
            // The result counts as failed when it is marked Error or carries an Error object. Any
            // receipt the bank returned is printed first, but only when its copy count is
            // positive, and then DeviceException is thrown; otherwise the method returns normally.
            if (tesult.Result == ResultType.Error || tesult.Error != null)
            {
                if (!string.IsNullOrEmpty(tesult.Check) && tesult.CountCheckPrinted > 0)
                {
                    OnPrintMessage(ParseCheck(tesult.Check), tesult.CountCheckPrinted);
                }
                throw new DeviceException("Невозможно выполнить операцию. Обратитесь к администратору.\n" + tesult.Error.ErrorDescription);
            }
        }

        public TransactionInfoParameter[] GetExtendedParameters(TransactionType transactionType)
        {
            return new TransactionInfoParameter[0];
        }

        public void CheckExtendedParameters(TransactionInfoParameter[] extParameters, TransactionType transactionType)
        {
        }

        public void Init(int sareaId, int systemId, int currencyId, int deviceId)
        {
            // Stores the id as a plain integer string using format "0" (for example, 123 becomes
            // "123"), which the balance command later sends to the bank.
            _currencyIdDefault = currencyId.ToString("0");
        }

        public AccountInfo[] GetAccountsInfo(string cardCode)
        {
            // No account information is provided for any card code.
            return null;
        }

        public void Stop()
        {
            // Only sets the flag. A bank call that is already running is not interrupted; the flag
            // is acted on after the call returns.
            IsStop = true;
        }

        public void OfflineAuthorization(string authorizationCode)
        {
        }

        public void VirtualPort(string message)
        {
        }

        public void OpenWorkDay()
        {
        }

        protected void OnStatusMessage(string message)
        {
            var args = new MessageEventArgs(message);
            // With no subscribers the message is dropped.
            if (StatusMessage != null)
            {
                StatusMessage(this, args);
            }
        }

        protected void OnPrintMessage(string message, int copyCount)
        {
            var args = new MessageEventArgs(message);
            // Raises PrintMessage copyCount times with the same args object and sends a wait
            // status before each copy. With no subscribers, or with copyCount zero or less,
            // nothing is printed and no status is sent.
            if (PrintMessage != null)
            {
                for (int i = 0; i < copyCount; i++)
                {
                    OnStatusMessage("Ожидайте! Идет печать чека.");
                    PrintMessage(this, args);
                }
            }
        }

        /// <summary>
        /// Splits the receipt on '\n', drops lines that are blank after trimming, replaces each
        /// remaining '\r' with a space and ends every kept line with \x1A. For "a\r\n\r\nb" the
        /// parts are "a\r", "\r" and "b", and the result is "a \x1Ab\x1A".
        /// </summary>
        private static string ParseCheck(string text)
        {
            List<string> textlines = new List<string>(text.Split('\n'));
            string res = string.Empty;
            foreach (var textline in textlines)
            {
                if (!string.IsNullOrEmpty(textline.Trim()))
                {
                    res += textline.Replace("\r", " ") + "\x1A";
                }
            }
            return res;
        }

        public void CloseWorkDay()
        {
            // An error result only produces a status message and no exception, so this method
            // returns normally whether or not the session closed.
            var result = _bank.SessionClose();
            if (result.Result == ResultType.Error)
            {
                OnStatusMessage(result.Error.ErrorDescription);
            }
            else
            {
                try
                {
                    // Overwrites the previously saved report so VizitNirdCopy can print it again.
                    // A save failure is reported, but the success message and the printing still
                    // follow.
                    if (!string.IsNullOrEmpty(result.Check))
                    {
                        File.WriteAllText(_bankReportCopyFile, result.Check);
                    }
                }
                catch (Exception ex)
                {
                    OnStatusMessage("Ошибка сохранения отчета.\n" + ex.Message);
                }
                OnStatusMessage("Смена по банку закрыта успешно.");
                // Printing uses the copy count the bank returned and comes after the success
                // status.
                if (!string.IsNullOrEmpty(result.Check))
                {
                    OnPrintMessage(ParseCheck(result.Check), result.CountCheckPrinted);
                }
            }
        }

        public object ExecuteUserCommand(int commandId, object commandData)
        {
            // Returns "code|text": 0 for success, 2 for bank errors or no connection, and 1 for
            // report-save, report-file and balance-exception failures. A command id that matches
            // no case returns an empty string.
            var message = "";
            GarvaNix.BaseTypes.TransactionResult result;
            switch ((CustomCommands)commandId)
            {
                case CustomCommands.ShortReform:
                    // On success the receipt overwrites the saved report. A save error is returned
                    // with code 1, but the receipt is still printed.
                    result = _bank.Report(GarvaNix.BaseTypes.ReportType.ShortReport);
                    if (result.Result == ResultType.Error)
                    {
                        message = "2|" + result.Error.ErrorDescription;
                    }
                    else
                    {
                        try
                        {
                            if (!string.IsNullOrEmpty(result.Check))
                            {
                                File.WriteAllText(_bankReportCopyFile, result.Check);
                            }
                        }
                        catch (Exception ex)
                        {
                            message = "1|Ошибка сохранения отчета.\n" + ex.Message;
                        }
                        if (!string.IsNullOrEmpty(result.Check))
                        {
                            OnPrintMessage(ParseCheck(result.Check), result.CountCheckPrinted);
                        }
                    }
                    break;
                case CustomCommands.FullReform:
                    // The full-report command requests OperationRegister, not FullReport.
                    result = _bank.Report(GarvaNix.BaseTypes.ReportType.OperationRegister);
                    if (result.Result == ResultType.Error)
                    {
                        message = "2|" + result.Error.ErrorDescription;
                    }
                    else
                    {
                        try
                        {
                            if (!string.IsNullOrEmpty(result.Check))
                            {
                                File.WriteAllText(_bankReportCopyFile, result.Check);
                            }
                        }
                        catch (Exception ex)
                        {
                            message = "1|Ошибка сохранения отчета.\n" + ex.Message;
                        }
                        if (!string.IsNullOrEmpty(result.Check))
                        {
                            OnPrintMessage(ParseCheck(result.Check), result.CountCheckPrinted);
                        }
                    }
                    break;
                case CustomCommands.TestBank:
                    try
                    {
                        // An exception from the connection test is answered the same way as a
                        // false result.
                        message = _bank.TestConnection() ? "0|Связь стабильная." : "2|Нет связи с банком.";
                    }
                    catch (Exception)
                    {
                        message = "2|Нет связи с банком.";
                    }
                    break;
                case CustomCommands.CloseDay:
                    result = _bank.SessionClose();
                    if (result.Result == ResultType.Error)
                    {
                        message = "2|" + result.Error.ErrorDescription;
                    }
                    else
                    {
                        try
                        {
                            if (!string.IsNullOrEmpty(result.Check))
                            {
                                File.WriteAllText(_bankReportCopyFile, result.Check);
                            }
                        }
                        catch (Exception ex)
                        {
                            message = "1|Ошибка сохранения отчета.\n" + ex.Message + "\n";
                        }
                        // Messages add up in this case: a save failure gives "1|...\n" followed by
                        // the "0|" success line, so the caller may receive two coded lines.
                        message += "0|Смена по банку закрыта успешно.";
                        if (!string.IsNullOrEmpty(result.Check))
                        {
                            OnPrintMessage(ParseCheck(result.Check), result.CountCheckPrinted);
                        }
                    }
                    break;
                case CustomCommands.VizitNirdCopy:
                    try
                    {
                        // Prints the last saved report once, with a copy header line in front. A
                        // missing or unreadable file returns code 1.
                        var report = File.ReadAllText(_bankReportCopyFile);
                        OnPrintMessage(ParseCheck("!!! К О П И Я !!!" + Environment.NewLine + report), 1);
                    }
                    catch (Exception)
                    {
                        message = "1|Отчет не найден.";
                    }
                    break;
                case CustomCommands.BalanceCommand:
                    try
                    {
                        // Queries the balance in the currency set by Init. Receipts print only
                        // when text is present and the copy count is positive, and any exception,
                        // including one raised while printing, becomes code 1.
                        result = _bank.GetSummAcount(_currencyIdDefault);
                        if (result.Result == ResultType.Error)
                        {
                            if (!string.IsNullOrEmpty(result.Check) && result.CountCheckPrinted > 0)
                            {
                                OnPrintMessage(ParseCheck(result.Check), result.CountCheckPrinted);
                            }
                            message = "2|" + result.Error.ErrorDescription;
                        }
                        else
                        {
                            message = "0|Команда выполнена успешно.";
                            if (!string.IsNullOrEmpty(result.Check) && result.CountCheckPrinted > 0)
                            {
                                OnPrintMessage(ParseCheck(result.Check), result.CountCheckPrinted);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        message = "1|Не удалось выполнить команду!";
                    }
                    break;
            }
            return message;
        }

        #endregion

        /// <summary>
        /// Used on rollback results. It prints the response receipt and ignores print exceptions,
        /// then throws only when the result is Error and an Error object is present.
        /// </summary>
        private void TestResult(GarvaNix.BaseTypes.TransactionResult result)
        {
            try
            {
                if (!string.IsNullOrEmpty(result.ResponseCode.Check))
                {
                    OnPrintMessage(ParseCheck(result.ResponseCode.Check), result.CountCheckPrinted);
                }
            }
            catch (Exception)
            {
                //Не пробиваем чек. Не нуржаемся в нем.
            }
            if (result.Result == ResultType.Error && result.Error != null)
            {
                throw new DeviceException(result.Error.ErrorDescription);
            }
        }

        public PaymentParameters ExecuteTransaction(Money summa, PaymentParameters paymentParameters, TransactionType transactionType, TransactionInfoParameter[] extParameters, decimal currencySum, int currencyCode, byte decimalPlace)
        {
            try
            {
                // With discount blocking on, a receipt whose total discount is positive is refused
                // before the bank is contacted.
                if (_isBlockDiscount)
                {
                    var cashDeskDomainService = CashDeskDomainService.GetUniqueInstance();
                    var discountSumm = cashDeskDomainService.Market.CurrentReceipt.TotalDiscount;
                    if (discountSumm.DecimalAmount > 0)
                    {
                        throw new DeviceException("Чек содержит скидки. Использование типа оплаты запрещено.");
                    }
                }
                // Every branch either returns PaymentParameters or throws DeviceException, and the
                // finally block then clears IsStop.
                switch (transactionType)
                {
                    case TransactionType.Sale:
                    case TransactionType.SaleSberbank:
                    case TransactionType.SaleNonCash:
                    case TransactionType.SaleSocial:
                        if (IsStop)
                        {
                            throw new DeviceException(ErrorStopStr);
                        }
                        // The amount is sent in minor units when decimalPlace is 2 and in whole
                        // units otherwise, and the int cast truncates it: 12.345 with two places
                        // becomes 1234, and 12.9 with zero places becomes 12.
                        var result = _bank.Payment(decimalPlace == 2 ? (int) (currencySum*100) : (int) currencySum, currencyCode.ToString("0"));
                        TestTransactionResult(result);
                        // A stop requested during the payment call voids the approved payment
                        // through RollbackTransaction and then throws the stop error. If the
                        // rollback reports an error, that error is thrown instead.
                        if (IsStop)
                        {
                            BaseTypes.TransactionResult resultCancellation = _bank.RollbackTransaction(result);
                            TestResult(resultCancellation);
                            throw new DeviceException(ErrorStopStr);
                        }
                        // If printing the receipt fails, the sale is rolled back before the print
                        // exception is rethrown. If the rollback reports an error, that error is
                        // thrown instead.
                        try
                        {
                            if (!string.IsNullOrEmpty(result.ResponseCode.Check))
                            {
                                OnPrintMessage(ParseCheck(result.ResponseCode.Check), result.CountCheckPrinted);
                            }
                        }
                        catch (Exception)
                        {
                            BaseTypes.TransactionResult resultCancellation = _bank.RollbackTransaction(result);
                            TestResult(resultCancellation);
                            throw;
                        }
                        // The returned parameters carry the bank's authorisation code, reference
                        // code and masked card number, plus the configured MFO. A later
                        // cancellation reads ACode and TransactionType from them.
                        return new PaymentParameters(summa, result.ResponseCode.ACode, result.ResponseCode.RCode,
                                                     result.ResponseCode.Pan, _mfo, transactionType);
                    case TransactionType.Cancellation:
                    case TransactionType.CancellationSberbank:
                    case TransactionType.CancellationNonCash:
                    case TransactionType.CancellationSocial:
                        if (IsStop)
                        {
                            throw new DeviceException(ErrorStopStr);
                        }
                        // A cancellation needs the original payment's parameters; without them the
                        // operation is refused.
                        if (paymentParameters == null)
                        {
                            throw new DeviceException("Невозможно выпонить операцию.\nВозможно чек был с частичной оплатой.\nОбратитесь к администратору.\n");
                        }
                        // When an earlier sale is cancelled this way, PaymentCancel is sent with
                        // the original authorisation code. Print failures are ignored here and
                        // nothing is rolled back.
                        if (paymentParameters.IsCancelPayment)
                        {
                            if (paymentParameters.TransactionType == TransactionType.Sale ||
                                paymentParameters.TransactionType == TransactionType.SaleSberbank ||
                                paymentParameters.TransactionType == TransactionType.SaleNonCash ||
                                paymentParameters.TransactionType == TransactionType.SaleSocial)
                            {
                                result = _bank.PaymentCancel(decimalPlace == 2 ? (int) (currencySum*100) : (int) currencySum,
                                                             paymentParameters.ACode, currencyCode.ToString("0"));
                                TestTransactionResult(result);
                                try
                                {
                                    if (!string.IsNullOrEmpty(result.ResponseCode.Check))
                                    {
                                        OnPrintMessage(ParseCheck(result.ResponseCode.Check), result.CountCheckPrinted);
                                    }
                                }
                                catch (Exception)
                                {
                                    //Не пробиваем чек. Не нуржаемся в нем.
                                }
                                return new PaymentParameters(summa, result.ResponseCode.ACode, result.ResponseCode.RCode,
                                                             result.ResponseCode.Pan, _mfo, transactionType);
                            }
                        }
                        // Otherwise a sale is undone by a Return for the amount, with the same
                        // stop and print-failure rollback handling as a sale. An original of any
                        // other type, whether or not IsCancelPayment was set, ends in the
                        // not-supported error.
                        if (paymentParameters.TransactionType == TransactionType.Sale ||
                            paymentParameters.TransactionType == TransactionType.SaleSberbank ||
                            paymentParameters.TransactionType == TransactionType.SaleNonCash ||
                            paymentParameters.TransactionType == TransactionType.SaleSocial)
                        {
                            result = _bank.Return(decimalPlace == 2 ? (int)(currencySum * 100) : (int)currencySum, currencyCode.ToString("0"));
                            TestTransactionResult(result);
                            if (IsStop)
                            {
                                BaseTypes.TransactionResult resultCancellation = _bank.RollbackTransaction(result);
                                TestResult(resultCancellation);
                                throw new DeviceException(ErrorStopStr);
                            }
                            try
                            {
                                if (!string.IsNullOrEmpty(result.ResponseCode.Check))
                                {
                                    OnPrintMessage(ParseCheck(result.ResponseCode.Check), result.CountCheckPrinted);
                                }
                            }
                            catch (Exception)
                            {
                                BaseTypes.TransactionResult resultCancellation = _bank.RollbackTransaction(result);
                                TestResult(resultCancellation);
                                throw;
                            }
                            return new PaymentParameters(summa, result.ResponseCode.ACode, result.ResponseCode.RCode,
                                                         result.ResponseCode.Pan, _mfo, transactionType);
                        }
                        throw new DeviceException(ErrorNotSupportStr);
                    case TransactionType.Mixed:
                    case TransactionType.MixedSberbank:
                    case TransactionType.MixedNonCash:
                    case TransactionType.MixedSocial:
                        // Mixed payments are cancelled through PaymentCancel with the original
                        // authorisation code. The stop flag is checked before that call, and print
                        // failures are ignored.
                        if (paymentParameters.TransactionType == TransactionType.Sale ||
                            paymentParameters.TransactionType == TransactionType.SaleSberbank ||
                            paymentParameters.TransactionType == TransactionType.SaleNonCash ||
                            paymentParameters.TransactionType == TransactionType.SaleSocial)
                        {
                            if (IsStop)
                            {
                                throw new DeviceException(ErrorStopStr);
                            }
                            result = _bank.PaymentCancel(decimalPlace == 2 ? (int) (currencySum*100) : (int) currencySum,
                                                         paymentParameters.ACode, currencyCode.ToString("0"));
                            TestTransactionResult(result);
                            try
                            {
                                if (!string.IsNullOrEmpty(result.ResponseCode.Check))
                                {
                                    OnPrintMessage(ParseCheck(result.ResponseCode.Check), result.CountCheckPrinted);
                                }
                            }
                            catch (Exception)
                            {
                                //Не пробиваем чек. Не нуржаемся в нем.
                                //пустая обработка. 
                            }
                            return new PaymentParameters(summa, result.ResponseCode.ACode, result.ResponseCode.RCode,
                                                         result.ResponseCode.Pan, _mfo, transactionType);
                        }
                        throw new DeviceException(ErrorNotSupportStr);
                    default:
                        throw new DeviceException(ErrorNotSupportStr);
                }
            }
            finally
            {
                // Clearing the flag here means a Stop requested during one transaction does not
                // carry over into the next one.
                IsStop = false;
            }
        }

        public void CheckMessage()
        {
        }

        public void ClearMessage()
        {
        }

        public event StringDataInputedEventHandler StringDataInputed;

        public BankTerminalTransactionMode TransactionMode
        {
            get { return _transactionMode; }
        }

        /// <summary>
        /// Выдача наличных клиенту на карту терминалом не выполняется.
        /// </summary>
        public void CreateClientWithdraw(Money summa)
        {
            // Every call throws the not-supported error.
            throw new DeviceException(ErrorNotSupportStr);
        }
    }
}
