/*
 * Drives card payments through a bank processing center and serves the cash desk through the
 * IBankTerminal contract. The Parameters setter and Init fill in the settings and the register
 * number. Open then builds the bank client from those values, so they must be set first; an Init
 * after Open passes the register number on to the client it already built. ExecuteTransaction runs
 * each card operation in two phases: begin, then commit, or rollback when Stop has been called.
 * Card slips and session reports leave through PrintMessage after ParseCheck reformats them.
 * Session reports are also saved in the BPC folder, so user command 5 can print the last one
 * again.
 */
using System;
using System.Collections.Generic;
using QuaneRen.Devices;
using QuaneRen.Devices.BankTerminals;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using LorvoLix;
using LorvoLix.BaseTypes;
using LorvoLix.Configuration;
using System.IO;

namespace LorvoLix
{
    public class BpcBankTerminal : IBankTerminal
    {
        /// <summary>
        /// These strings are both the choices shown for the discount-block setting and the value
        /// the setter compares against. Changing one of them means a value saved under the old text
        /// no longer reads back as Yes.
        /// </summary>
        protected string Yes = "Да";
        protected string No = "Нет";

        /// <summary>
        /// Stop sets this flag, ExecuteTransaction checks it before and after the begin phase, and
        /// the finally block clears it. A Stop issued while no transaction is running stays
        /// pending, so it aborts the next transaction at its first check.
        /// </summary>
        private bool _isStop;
        private bool _isOpen;

        /// <summary>
        /// When true, ExecuteTransaction refuses to start as soon as the current receipt has any
        /// discount above zero.
        /// </summary>
        private bool _isBlockDiscount;

        private string _bankName = "Банк";
        private string _mfo = "";

        /// <summary>
        /// The wait time in milliseconds, 180000 by default (three minutes). It is copied into the
        /// bank configuration only in Open, so a change made later takes effect after the next
        /// Open.
        /// </summary>
        int _timerInterval = 180000;

        private IBank _bank;
        /// <summary>
        /// The application base directory plus "BPC" and a separator. Open creates the folder, and
        /// BankReport.cur is kept inside it.
        /// </summary>
        readonly string _bankWorkingFolder;

        private BankTerminalTransactionMode _transactionMode;

        public BpcBankTerminal() {
            _bankWorkingFolder = AppDomain.CurrentDomain.BaseDirectory + @"BPC" + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Filled from systemId in Init and copied into the bank configuration when Open runs.
        /// </summary>
        private int EcrNumber { get; set; }

        /// <summary>
        /// The numeric values are the Parameter keys that the Parameters setter switches on.
        /// Renumbering them changes which incoming value lands in which field.
        /// </summary>
        private enum SettingsParameter
        {
            BankName = 1,
            TimerInterval = 2,
            Mfo = 3,
            TransactionMode = 4,
            DiscountBlock = 5,
        }

        /// <summary>
        /// Builds a new BankProcessingCenter on every call, using the current EcrNumber and
        /// _timerInterval and the port's address and number. Settings changed afterwards do not
        /// reach the existing client.
        /// </summary>
        public void Open(Port port)
        {
            if (!Directory.Exists(_bankWorkingFolder)) {
                Directory.CreateDirectory(_bankWorkingFolder);
            }

            _bank = new BankProcessingCenter(new TrposConfigurationInfo {
                EcrNumber = EcrNumber,
                IpAddress = port.IPAddress,
                Port = port.Number,
                TimerInterval = _timerInterval
            });
            _isOpen = true;
        }

        /// <summary>
        /// _bank is created only in Open, so calling Close before Open throws
        /// NullReferenceException.
        /// </summary>
        public void Close()
        {
            _bank.Dispose();
            _isOpen = false;
        }

        /// <summary>
        /// The port type is ignored, and the current values are returned. GetDefaultParameters
        /// therefore also returns the current settings rather than fixed defaults.
        /// </summary>
        public Parameter[] GetParameters(PortType portType)
        {
            return Parameters;
        }

        public Parameter[] GetDefaultParameters(PortType portType)
        {
            return GetParameters(portType);
        }

        /// <summary>
        /// Only LAN is listed, so any other port type returns false.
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

        public string DeviceName
        {
            get { return "BPC"; }
        }

        public string DeviceFriendlyName
        {
            get { return "BPC"; }
        }

        public Port DefaultPort
        {
            // Local loopback address on port 16500.
            get { return new Port(PortType.LAN, 16500, "127.0.0.1"); }
        }

        public PortType[] PortTypes
        {
            get { return new[] { PortType.LAN }; }
        }

        /// <summary>
        /// The getter rebuilds the list from the current fields on each read. The transaction-mode
        /// choices come from GetBankTerminalTransactionModeDescriptions, which leaves out the
        /// prepaid and postpaid modes.
        /// </summary>
        public Parameter[] Parameters
        {
            get
            {
                var list = new List<Parameter>();
                list.Add(new Parameter((int)SettingsParameter.BankName, _bankName, 0, 50, "Название банка"));
                list.Add(new Parameter((int)SettingsParameter.Mfo, _mfo, 0, 50, "МФО"));
                list.Add(new Parameter((int)SettingsParameter.TransactionMode, BankTerminalHelper.BankTerminalTransactionModeToString(_transactionMode), GetBankTerminalTransactionModeDescriptions(), "Режим работы"));
                list.Add(new Parameter((int)SettingsParameter.TimerInterval, _timerInterval, 100, int.MaxValue, "Задержка ожидания, милисекунд", false));
                list.Add(new Parameter((int)SettingsParameter.DiscountBlock, _isBlockDiscount ? Yes : No, new[] { Yes, No }, "Запрет скидки"));
                return list.ToArray();
            }
            set
            {
                // Keys that are not recognised are skipped, and settings missing from the array
                // keep their current value. If a key appears twice, the later entry wins.
                foreach (Parameter parameter in value)
                {
                    switch (parameter.Key)
                    {
                        case (int)SettingsParameter.BankName:
                            _bankName = parameter.StringValue;
                            break;
                        case (int)SettingsParameter.TimerInterval:
                            _timerInterval = parameter.IntValue;
                            break;
                        case (int)SettingsParameter.Mfo:
                            _mfo = parameter.StringValue;
                            break;
                        case (int)SettingsParameter.TransactionMode:
                            _transactionMode = BankTerminalHelper.StringToBankTerminalTransactionMode(parameter.StringValue);
                            break;
                        case (int)SettingsParameter.DiscountBlock:
                            // Any text other than Yes, including an empty string, turns the
                            // discount block off.
                            _isBlockDiscount = parameter.StringValue == Yes;
                            break;
                    }
                }
            }
        }

        public bool IsOpened
        {
            get { return _isOpen; }
        }

        /// <summary>
        /// Each mode allows exactly one group of three: payment, cancel and return. For example, in
        /// OfflineMode only the three Offline types return true. In a mode not tested here, such as
        /// PrePaidOperatorMode, every type returns false.
        /// </summary>
        public bool CanExecuteTransaction(TransactionType transactionType)
        {
            switch (transactionType)
            {
                case TransactionType.Payment:
                case TransactionType.PaymentCancel:
                case TransactionType.Return:
                    return (_transactionMode == BankTerminalTransactionMode.OperatorMode);

                case TransactionType.PaymentOffline:
                case TransactionType.PaymentCancelOffline:
                case TransactionType.ReturnOffline:
                    return (_transactionMode == BankTerminalTransactionMode.OfflineMode);

                case TransactionType.PaymentForm:
                case TransactionType.PaymentCancelForm:
                case TransactionType.ReturnForm:
                    return (_transactionMode == BankTerminalTransactionMode.FormMode);

                case TransactionType.PaymentCertificate:
                case TransactionType.PaymentCancelCertificate:
                case TransactionType.ReturnCertificate:
                    return (_transactionMode == BankTerminalTransactionMode.CertificateMode);
            }

            return false;
        }

        public PaymentParameters ExecuteTransaction(Money summa, PaymentParameters paymentParameters,
            TransactionType transactionType, TransactionInfoParameter[] extParameters, decimal currencySum,
            int currencyCode, byte decimalPlace)
        {
            // The try/finally makes sure the stop flag is cleared whether the operation completes,
            // is aborted or fails.
            try
            {
                if (_isBlockDiscount)
                {
                    // The check reads the current receipt from the global cash-desk instance and
                    // runs before any bank call, so a blocked receipt never reaches the bank.
                    if (CashDeskDomainService.GetUniqueInstance().Market.CurrentReceipt.TotalDiscount.DecimalAmount > 0) {
                        throw new DeviceException("Чек содержит скидки. Использование типа оплаты запрещено.");
                    }
                }

                TransactionResult resultFinal;
                TransactionResult resultBegin;
                
                switch (transactionType) {
                    case TransactionType.Payment:
                    case TransactionType.PaymentOffline:
                    case TransactionType.PaymentForm:
                    case TransactionType.PaymentCertificate:

                        if (_isStop) {
                            throw new DeviceException("Операция прервана");
                        }

                        OnStatusMessage("Оплата карточкой!");
                        // The amount goes to the bank as an int. With decimalPlace 2, a sum of
                        // 12.34 becomes 1234; with any other value, the cast drops the fraction,
                        // so 12.34 becomes 12. A currency code of 5 is sent as "5".
                        resultBegin = _bank.Payment(decimalPlace == 2 ? (int) (currencySum*100) : (int) currencySum, currencyCode.ToString("0"));
                        // The begin phase must come back with no error flag and no error object;
                        // otherwise nothing is committed or rolled back.
                        TestTransactionResult(resultBegin);

                        // A Stop that arrives during the begin call is honoured here. The begin
                        // result is rolled back and then the operation is aborted. If the rollback
                        // itself fails, TestResult throws its own message instead.
                        if (_isStop) {
                            // Откатить транзакцию
                            OnStatusMessage("Откат оплаты карточкой!");
                            resultFinal = _bank.RollbackTransaction(resultBegin);
                            TestResult(resultFinal);

                            throw new DeviceException("Операция прервана");
                        }

                        // Сохранить транзакцию
                        OnStatusMessage("Подтверждение оплаты карточкой!");
                        // If the commit reports an error, TestResult throws and no
                        // PaymentParameters are returned, even though the begin phase succeeded.
                        resultFinal = _bank.CommitTransaction(resultBegin);
                        TestResult(resultFinal);

                        if (!string.IsNullOrEmpty(resultFinal.ResponseCode.Check)) {
                            // печатаем чек
                            OnPrintMessage(ParseCheck(resultFinal.ResponseCode.Check));
                        }

                        // The returned codes and card number come from the begin-phase response,
                        // not the commit response, and the configured MFO is attached.
                        paymentParameters = new PaymentParameters(summa,
                                                                  resultBegin.ResponseCode.ACode,
                                                                  resultBegin.ResponseCode.RCode,
                                                                  resultBegin.ResponseCode.Pan,
                                                                  _mfo,
                                                                  transactionType);

                        break;

                    // Cancels depend on the original payment, whose type must belong to the
                    // payment group. If IsCancelPayment is true, the original is reversed through
                    // PaymentCancel using its RCode. Otherwise a Return is made for the amount
                    // alone.
                    case TransactionType.PaymentCancel:
                    case TransactionType.PaymentCancelOffline:
                    case TransactionType.PaymentCancelForm:
                    case TransactionType.PaymentCancelCertificate:

                        if (_isStop) {
                            throw new DeviceException("Операция прервана");
                        }

                        // Example: an earlier Payment passed in with IsCancelPayment true goes to
                        // PaymentCancel. The same Payment with IsCancelPayment false goes to
                        // Return. A non-payment original reaches the throw after this block in
                        // both cases.
                        if (paymentParameters.IsCancelPayment) {
                            if (paymentParameters.TransactionType == TransactionType.Payment ||
                                paymentParameters.TransactionType == TransactionType.PaymentOffline ||
                                paymentParameters.TransactionType == TransactionType.PaymentForm ||
                                paymentParameters.TransactionType == TransactionType.PaymentCertificate) {
                                
                                if (_isStop) {
                                    throw new DeviceException("Операция прервана");
                                }

                                OnStatusMessage("Отмена оплата карточкой!");
                                resultBegin = _bank.PaymentCancel(decimalPlace == 2 ? (int) (currencySum*100) : (int) currencySum,
                                                                paymentParameters.RCode,
                                                                currencyCode.ToString("0"));
                                TestTransactionResult(resultBegin);

                                if (_isStop) {
                                    // Откатить транзакцию
                                    OnStatusMessage("Откат отмены оплаты карточкой!");
                                    resultFinal = _bank.RollbackTransaction(resultBegin);
                                    TestResult(resultFinal);

                                    throw new DeviceException("Операция прервана");
                                }

                                // Сохранить транзакцию
                                OnStatusMessage("Подтверждение отмены оплаты карточкой!");
                                resultFinal = _bank.CommitTransaction(resultBegin);
                                TestResult(resultFinal);

                                if (!string.IsNullOrEmpty(resultFinal.ResponseCode.Check)) {
                                    // печатаем чек
                                    OnPrintMessage(ParseCheck(resultFinal.ResponseCode.Check));
                                }

                                paymentParameters = new PaymentParameters(summa,
                                                                          resultBegin.ResponseCode.ACode,
                                                                          resultBegin.ResponseCode.RCode,
                                                                          resultBegin.ResponseCode.Pan,
                                                                          _mfo,
                                                                          transactionType);
                                // This break leaves the whole switch, so the unsupported-type
                                // throw below is skipped.
                                break;
                            }
                        } else if (paymentParameters.TransactionType == TransactionType.Payment ||
                            paymentParameters.TransactionType == TransactionType.PaymentOffline ||
                            paymentParameters.TransactionType == TransactionType.PaymentForm ||
                            paymentParameters.TransactionType == TransactionType.PaymentCertificate) {

                            if (_isStop) {
                                throw new DeviceException("Операция прервана");
                            }

                            OnStatusMessage("Возврат оплаты карточкой!");
                            // Unlike the cancel path above, the return carries no reference to the
                            // original transaction, only the amount and the currency.
                            resultBegin = _bank.Return(decimalPlace == 2 ? (int) (currencySum*100) : (int) currencySum, currencyCode.ToString("0"));
                            TestTransactionResult(resultBegin);

                            if (_isStop) {
                                // Откатить транзакцию
                                OnStatusMessage("Откат возврата оплаты карточкой!");
                                resultFinal = _bank.RollbackTransaction(resultBegin);
                                TestResult(resultFinal);

                                throw new DeviceException("Операция прервана");
                            }

                            // Сохранить транзакцию
                            OnStatusMessage("Подтверждение возврата оплаты карточкой!");
                            resultFinal = _bank.CommitTransaction(resultBegin);
                            TestResult(resultFinal);

                            if (!string.IsNullOrEmpty(resultFinal.ResponseCode.Check)) {
                                // печатаем чек
                                OnPrintMessage(ParseCheck(resultFinal.ResponseCode.Check));
                            }

                            paymentParameters = new PaymentParameters(summa,
                                                                      resultBegin.ResponseCode.ACode,
                                                                      resultBegin.ResponseCode.RCode,
                                                                      resultBegin.ResponseCode.Pan,
                                                                      _mfo,
                                                                      transactionType);

                            break;
                        }

                        // Reached when the original transaction type is not one of the four
                        // payment types.
                        throw new DeviceException("Данный тип транзакции не поддерживается");

                    case TransactionType.Return:
                    case TransactionType.ReturnOffline:
                    case TransactionType.ReturnForm:
                    case TransactionType.ReturnCertificate:

                        // Return-group requests also go through PaymentCancel. The reference
                        // passed is the original ACode, where the cancel path passes the RCode.
                        if (paymentParameters.TransactionType == TransactionType.Payment ||
                            paymentParameters.TransactionType == TransactionType.PaymentOffline ||
                            paymentParameters.TransactionType == TransactionType.PaymentForm ||
                            paymentParameters.TransactionType == TransactionType.PaymentCertificate) {
                            
                            if (_isStop) {
                                throw new DeviceException("Операция прервана");
                            }

                            OnStatusMessage("Отмена оплата карточкой!");
                            resultBegin = _bank.PaymentCancel(decimalPlace == 2 ? (int) (currencySum*100) : (int) currencySum,
                                                                paymentParameters.ACode,
                                                                currencyCode.ToString("0"));
                            TestTransactionResult(resultBegin);

                            if (_isStop) {
                                // Откатить транзакцию
                                OnStatusMessage("Откат отмены оплаты карточкой!");
                                resultFinal = _bank.RollbackTransaction(resultBegin);
                                TestResult(resultFinal);

                                throw new DeviceException("Операция прервана");
                            }

                            OnStatusMessage("Подтверждение отмены оплаты карточкой!");
                            resultFinal = _bank.CommitTransaction(resultBegin);
                            TestResult(resultFinal);

                            if (!string.IsNullOrEmpty(resultFinal.ResponseCode.Check)) {
                                // печатаем чек
                                OnPrintMessage(ParseCheck(resultFinal.ResponseCode.Check));
                            }
                            paymentParameters = new PaymentParameters(summa,
                                                                      resultBegin.ResponseCode.ACode,
                                                                      resultBegin.ResponseCode.RCode,
                                                                      resultBegin.ResponseCode.Pan,
                                                                      _mfo,
                                                                      transactionType);
                            break;
                        }

                        throw new DeviceException("Данный тип транзакции не поддерживается");

                    default:
                        // Any type outside the three groups, including a payment type not listed
                        // here, is rejected before the bank is called.
                        throw new DeviceException("Данный тип транзакции не поддерживается");
                }
            }
            finally
            {
                _isStop = false;
            }

            // A new PaymentParameters is returned only when the commit succeeds; every failure or
            // abort leaves by an exception instead.
            return paymentParameters;
        }

        /// <summary>
        /// No extended parameters are requested, and CheckExtendedParameters accepts whatever it is
        /// given.
        /// </summary>
        public TransactionInfoParameter[] GetExtendedParameters(TransactionType transactionType)
        {
            return new TransactionInfoParameter[] {
            };
        }

        public void CheckExtendedParameters(TransactionInfoParameter[] extParameters, TransactionType transactionType)
        {
        }

        /// <summary>
        /// Only systemId is used. Before Open it is kept for the configuration; after Open it is
        /// also written to the live bank client.
        /// </summary>
        public void Init(int sareaId, int systemId, int currencyId, int deviceId)
        {
            EcrNumber = systemId;

            if (_bank != null) {
                _bank.EcrNumber = EcrNumber;
            }
        }

        public AccountInfo[] GetAccountsInfo(string cardCode)
        {
            // Callers receive null rather than an empty array.
            return null;
        }

        /// <summary>
        /// Sets only the flag; a bank call already in progress is not interrupted. The flag takes
        /// effect at the next check inside ExecuteTransaction.
        /// </summary>
        public void Stop()
        {
            _isStop = true;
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

        /// <summary>
        /// This method uses _bank, so it also needs a prior Open. On a bank error it only reports
        /// the description, and nothing is saved or printed.
        /// </summary>
        public void CloseWorkDay()
        {
            var result = _bank.SessionClose();

            if (result.Result == TransactionResultTypeEnum.Error) {
                OnStatusMessage(result.Error.ErrorDescription);
                return;
            }

            try
            {
                if (!string.IsNullOrEmpty(result.Check)) {
                    // This is the same path that user commands 1, 2 and 4 write and command 5
                    // reads back. A save failure is reported, but the close is still announced and
                    // the slip is still printed.
                    BankReportSave.SaveReport(result.Check, _bankWorkingFolder + "BankReport.cur");        
                }
                
            }
            catch (Exception ex)
            {
                OnStatusMessage("Ошибка сохранения отчета.\n" + ex.Message);
            }

            OnStatusMessage("Смена по банку закрыта успешно.");

            if (!string.IsNullOrEmpty(result.Check)) {
                // печатаем чек
                OnPrintMessage(ParseCheck(result.Check));
            }
        }

        /// <summary>
        /// Returns a "code|text" string. The code is 0 for success, 1 when saving or loading the
        /// report fails, and 2 for bank errors or no connection. It returns an empty string when
        /// commands 1, 2 or 5 succeed, and for any unknown commandId.
        /// </summary>
        public object ExecuteUserCommand(int commandId, object commandData)
        {
            string result = "";

            switch (commandId)
            {
                case 1:
                    var result1 = _bank.SessionReport(SessionReportTypeEnum.ShortReport);
                    if (result1.Result == TransactionResultTypeEnum.Error)
                    {
                        result = "2|" + result1.Error.ErrorDescription;
                    }
                    else
                    {
                        try
                        {
                            if (!string.IsNullOrEmpty(result1.Check))
                            {
                                BankReportSave.SaveReport(result1.Check, _bankWorkingFolder + "BankReport.cur");
                            }
                        }
                        catch (Exception ex)
                        {
                            // The save error becomes the result, but the report is still printed
                            // below.
                            result = "1|Ошибка сохранения отчета.\n" + ex.Message;
                        }
                    
                        if (!string.IsNullOrEmpty(result1.Check)) {
                            OnPrintMessage(ParseCheck(result1.Check));
                        }
                    }
                    break;
                case 2:
                var result2 = _bank.SessionReport(SessionReportTypeEnum.OperationRegister);
                    if (result2.Result == TransactionResultTypeEnum.Error){
                        result = "2|" + result2.Error.ErrorDescription;
                        }
                    else{
                         try
                        {
                            if (!string.IsNullOrEmpty(result2.Check))
                            {
                                BankReportSave.SaveReport(result2.Check, _bankWorkingFolder + "BankReport.cur");
                            }
                        }
                        catch (Exception ex)
                        {
                            result = "1|Ошибка сохранения отчета.\n" + ex.Message;
                        }
                    
                         if (!string.IsNullOrEmpty(result2.Check)) {
                             OnPrintMessage(ParseCheck(result2.Check));
                        }
                    }
                    break;
                case 3:
                    try
                    {
                        result = _bank.TestConnection() ? "0|Связь стабильная." : "2|Нет связи с банком.";
                    }
                    catch (Exception)
                    {
                        result = "2|Нет связи с банком.";
                    }
                    break;
                case 4:
                    var result4 = _bank.SessionClose();

                    if (result4.Result == TransactionResultTypeEnum.Error) {
                        result = "2|" + result4.Error.ErrorDescription;
                    }
                    else 
                    {
                        try
                        {
                            if (!string.IsNullOrEmpty(result4.Check)) {
                                BankReportSave.SaveReport(result4.Check, _bankWorkingFolder + "BankReport.cur");
                            }
                        }
                        catch (Exception ex)
                        {
                            // The success text is appended afterwards, so a save failure yields
                            // two pairs. For example, "1|Ошибка сохранения
                            // отчета.\n<message>\n0|Смена по банку закрыта успешно.".
                            result += "1|Ошибка сохранения отчета.\n" + ex.Message + "\n";
                        }

                        result += "0|Смена по банку закрыта успешно.";

                        if (!string.IsNullOrEmpty(result4.Check)) {
                            // печатаем чек
                            OnPrintMessage(ParseCheck(result4.Check));
                        }
                    }
                    break;
                case 5:
                    try
                    {
                        // Any exception in this block, whether from loading or from the print
                        // handlers, yields the report-not-found result.
                        var report =  BankReportSave.LoadReport(_bankWorkingFolder + "BankReport.cur");
                        OnPrintMessage(ParseCheck("!!! К О П И Я !!!" + Environment.NewLine + report));
                    }
                    catch (Exception)
                    {
                        result = "1|Отчет не найден.";
                    }
                    break;
            }
            return result;
        }

        public string BankName
        {
            // This is the same field the BankName parameter writes, so both routes change the same
            // value.
            get { return _bankName; }
            set { _bankName = value; }
        }

        public bool IsOfflineMode
        {
            // Returns false even when the transaction mode is OfflineMode.
            get { return false; }
        }

        public event StatusMessageEventHandler StatusMessage;

        public event PrintMessageEventHandler PrintMessage;

        protected void OnStatusMessage(string message)
        {
            var args = new MessageEventArgs(message);
            // With no subscriber, the message is dropped without error.
            if (StatusMessage != null)
            {
                StatusMessage(this, args);
            }
        }

        protected void OnPrintMessage(string message)
        {
            var args = new MessageEventArgs(message);
            if (PrintMessage != null)
            {
                // The status line is raised only when a print subscriber exists, and it goes out
                // before the text is handed over for printing.
                OnStatusMessage("Печать картчеков!");
                PrintMessage(this, args);
            }
        }

        public bool OnKeyDown(char symbol)
        {
            return false;
        }

        public void CheckMessage()
        {
        }

        public void ClearMessage()
        {
        }

        public event StringDataInputedEventHandler StringDataInputed;

        protected void OnStringDataInputed(string message)
        {
            var newArgs = new StringDataInputedEventArgs(message, false);

            if (StringDataInputed != null)
            {
                StringDataInputed(this, newArgs);
            }
        }

        /// <summary>
        /// Throws whenever the error flag is set, using the error details when they are present.
        /// </summary>
        private static void TestResult(TransactionResult result)
        {
            if (result.Result == TransactionResultTypeEnum.Error)
            {
                throw new DeviceException(result.Error != null ? result.Error.ErrorDescription : "Невозможно выпонить операцию. Обратитесь к администратору.");
            }
        }

        private void TestTransactionResult(TransactionResult transactionResult) {
            // This is stricter than TestResult. It also fails when an error object is attached to
            // a result that is not flagged as an error, and it always uses the generic prefix
            // followed by the description, if there is one.
            if (transactionResult.Result == TransactionResultTypeEnum.Error || transactionResult.Error != null) {
                throw new DeviceException("Невозможно выпонить операцию. Обратитесь к администратору.\n" + (transactionResult.Error != null ? transactionResult.Error.ErrorDescription : ""));
            }
        }

        /// <summary>
        /// Callers check the text for null or empty first; a null would fail on Split. Example:
        /// "A\r\n\r\nB" splits into "A\r", "\r" and "B". The blank "\r" is skipped, and the result
        /// is "A " + char 26 + "B" + char 26.
        /// </summary>
        private static string ParseCheck(string text)
        {
            var arrayOfString = new List<string>(text.Split('\n'));
            var resultString = string.Empty;
            foreach (var s in arrayOfString)
            {
                if (string.IsNullOrEmpty(s.Trim())) continue;
                resultString = resultString + s.Replace("\r", " ") + (char)26;
            }
            return resultString;
        }

        ///<summary>
        /// Формирует список с названиями возможных значений режима работы терминала.
        ///</summary>
        private string[] GetBankTerminalTransactionModeDescriptions()
        {
            var list = new List<string>();
            // Enum.GetValues returns the modes sorted by their underlying values, so the offered
            // list follows that order.
            foreach (BankTerminalTransactionMode mode in Enum.GetValues(typeof(BankTerminalTransactionMode)))
            {
                if (BankTerminalTransactionMode.PostPaidOperatorMode != mode && BankTerminalTransactionMode.PrePaidOperatorMode != mode)
                {
                    list.Add(BankTerminalHelper.BankTerminalTransactionModeToString(mode));    
                }
            }
            return list.ToArray();
        }

        public BankTerminalTransactionMode TransactionMode
        {
            // This is read-only here; the mode changes only through the Parameters setter.
            get { return _transactionMode; }
        }

        /// <summary>
        /// Выдача наличных клиенту на карту терминалом не выполняется.
        /// </summary>
        public void CreateClientWithdraw(Money summa)
        {
            throw new DeviceException("Данный тип транзакции не поддерживается");
        }
    }
}
