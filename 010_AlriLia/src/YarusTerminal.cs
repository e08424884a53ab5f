/*
 * Implements IBankTerminal by driving a BankOperations object and receiving print text through a
 * VirtualTcpPrinter callback. The host assigns Parameters first, which fixes the working folder,
 * then calls Open to build both objects; Close disposes them. ExecuteTransaction maps each
 * transaction type to a payment, cancel or return call on the bank object. It checks the IsStop
 * flag set by Stop before and after each call and rolls back when the flag was raised during the
 * call. Printer text, reports and shift-close output leave through the StatusMessage and
 * PrintMessage events, and the latest report is kept in a file for reprinting.
 */
using System;
using System.Collections.Generic;

using QuaneRen.Devices;
using QuaneRen.Devices.BankTerminals;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;

using System.IO;

using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using AlriLia.Configuration;

namespace AlriLia
{
    //полная реализация банковского интерфейса
    public class YarusTerminal : IBankTerminal
    {
        //параметры терминала
        private readonly Parameter[] _parametersDefault;

        //состояние сессии
        private bool _isOpen = false;

        #region Ямальный код

        //реализация банка (должна быть заменена на нужную)
        private BaseTypes.IBank _bank;

        //имя банка
        private string _bankName = "Банк";

        //код банка
        private string _mfo = "";


        //флаг останова
        protected bool IsStop;

        //режим работы терминала
        protected BankTerminalTransactionMode _transactionMode;


        //параметры касающиеся операции
        ////////////////////////////////////////
        //для режимов когда запрещены скидки
        protected string _yes = "Да";
        /// <summary>
        /// _yes and _no are the two choices offered for the discount-block setting. The Parameters
        /// setter turns the block on only when the chosen string equals _yes exactly, so any other
        /// value clears it.
        /// </summary>
        protected string _no = "Нет";

        //максимальная длинна строки БО
        private int _checkLineLength = 42;
        //время между запросами состояния ТСД
        private int _timeOutForConnection = 1000;
        //Счетчик повторенных запросов о состоянии ТСД
        private int _attemptCounts = 20;


        //прототип сообщения в кассовый принтер
        //Первый байт означает тип операции
        //2 - операция завершена
        //3 - необходимо оторвать чек
        //6 - статусное сообщение терминала
        //0 - печать в кассовый принтер ( для печати длины строки эти байт не нужен поэтому он пропускается )

        private const char SuccessfulOperationPrototype = '2';
        private const char TearOffCheckPrototype = '3';
        /// <summary>
        /// Unlike types '2' and '3', which show a fixed status and then still print the rest of the
        /// message, type '6' only shows its text as a status line and prints nothing.
        /// </summary>
        private const char LowLeveMessage = '6';
        //символ который обознает конец строки
        private const char EndLineSymbol = '\x1A';

        //запрет скидки
        private bool _isBlockDiscount = false;

        #endregion // Ямальный код

        #region Variable

        /// <summary>
        /// Created in Open with ProcessPrinterMessage as its callback and disposed in Close. Text
        /// passed to that callback is routed either to StatusMessage or to PrintMessage.
        /// </summary>
        private VirtualTcpPrinter _vpr;

        //порт виртуального принтера
        protected int _virtualPrinterPort = 5758;

        //ошибки
        private const string ErrorNotSupportStr = "Данная транзакция не поддерживается";
        /// <summary>
        /// Thrown whenever IsStop is found set. Like every other error, ExecuteTransaction's outer
        /// catch prefixes it before it reaches the caller.
        /// </summary>
        private const string ErrorStopStr = "Операция прервана";
        #endregion

        /// <summary>
        /// Builds the settings list once from the field values current at this point. Its initial
        /// entries are therefore the default bank name, an empty MFO, the enum's default
        /// transaction mode, discount block off and port 5758.
        /// </summary>
        public YarusTerminal()
        {
            // Numeric entries pass a value followed by what read as lower and upper bounds, e.g. a
            // width of 39 within 28–47. The transaction-mode and discount entries pass a list of
            // allowed strings instead.
            _parametersDefault = new Parameter[]{
				new Parameter((int)SettingsParameter.BankName, _bankName, 0, 50, "Название банка"),
                new Parameter((int)SettingsParameter.Mfo, _mfo, 0, 50, "МФО"),
				new Parameter
				(
                    (int)SettingsParameter.TransactionMode, 
                    BankTerminalHelper.BankTerminalTransactionModeToString(_transactionMode),
                    GetBankTerminalTransactionModeDescriptions(),
					"Режим работы"
				),
				new Parameter((int)SettingsParameter.WidthChechLine, 39, 28, 47, "Ширина чека(банк.закр.смены)",false),
				new Parameter((int)SettingsParameter.TimoutForConnection, 1000, 1000, 5000, "Задержка ожидания, милисекунд", false),
				new Parameter((int)SettingsParameter.AttemptsCount, 20, 3, 100, "Количество попыток", false),
				new Parameter((int)SettingsParameter.VirtualPrinterPort, _virtualPrinterPort, 0, 10000, "Порт виртуального принтера", false),
                new Parameter((int)SettingsParameter.DiscountBlock, (this._isBlockDiscount ? _yes : _no), new string[]{_yes, _no}, "Запрет скидки")
			};
        }

        /// <summary>
        /// Set only by the Parameters setter, so Parameters must be assigned before Open, which
        /// creates this folder and hands it to BankOperations.
        /// </summary>
        private string _bankWorkingFolder;
        /// <summary>
        /// Shared by the short report, the operation register and the shift close. Each successful
        /// non-empty result overwrites it, and command 5 reprints whichever came last.
        /// </summary>
        private string _bankReportCopyFile;

        /// <summary>
        /// The setter matches incoming Parameter.Key values against these numbers (BankName = 1,
        /// then 2–8 in this order), so reordering members changes which setting each key reaches.
        /// </summary>
        protected enum SettingsParameter { BankName = 1, WidthChechLine, TimoutForConnection, AttemptsCount, Mfo, TransactionMode, DiscountBlock, VirtualPrinterPort };

        #region Method

        /// <summary>
        /// Takes the terminal address and port number from the given Port. Every report and
        /// transaction method later uses the bank object built here, so none of them can run before
        /// Open.
        /// </summary>
        public void Open(Port port)
        {
            if (!Directory.Exists(_bankWorkingFolder))
            {
                Directory.CreateDirectory(this._bankWorkingFolder);
            }

            // The printer callback is set up before the bank object, so printer text can be routed
            // as soon as bank operations start.
            _vpr = new VirtualTcpPrinter(new VirtualTcpPrinter.OnPrintEvent(this.ProcessPrinterMessage), this._virtualPrinterPort);

            // TimerInterval and AttemptCounts are copied now, so changing them through Parameters
            // only takes effect on the next Open.
            this._bank = new BankOperations(new PosConfigurationInfo
                                                {
                                                    BankFolderPath = this._bankWorkingFolder,
                                                    IpAddress = port.IPAddress,
                                                    Port = port.Number,
                                                    TimerInterval = this._timeOutForConnection,
                                                    AttemptCounts = this._attemptCounts
                                                });
            
            
            
            // Set only after both objects were created; if either constructor throws, IsOpened
            // stays false.
            this._isOpen = true;
        }



        //получение ответа от сервера
        void ProcessPrinterMessage(string message)
        {
            // Expects at least one character: the first is the message type and the rest is the
            // payload.
            char messageType = message[0];
            message = message.Substring(1);
            // '2' and '3' show a fixed status and then break to the printing code below, so their
            // payload is still printed. '6' returns right after showing its payload. Any other
            // type, such as '0', goes straight to printing.
            switch (messageType)
            {
                case SuccessfulOperationPrototype://операция завершена
                    {
                        OnStatusMessage("     Операция завершена.");//статусная строка
                        break;
                    }
                case TearOffCheckPrototype://необходимо оторвать чек
                    {
                        OnStatusMessage("     Оторвите чек. Нажмите ВВОД на банковском терминале.");//статусная строка
                        break;
                    }
                //low level message
                case LowLeveMessage: { this.OnStatusMessage(message); return; }
            }
            //печать
            message = message.Replace("\x04", ""); //Бел
            // Nothing is printed when only whitespace remains after the '\x04' characters are
            // removed.
            if (message.Trim().Length != 0)
            {
                string[] lines = message.Split('\n');
                List<string> outString = new List<string>(lines);
                string fiscalMessage = string.Empty;
                foreach (string item in outString)
                {
                    //Print
                    if (!string.IsNullOrEmpty(item.Trim()))
                    {
                        // Blank lines are dropped, each '\r' becomes a space and every kept line
                        // ends with EndLineSymbol. For example, the payload "AB\r\n\nCD" splits
                        // into "AB\r", "" and "CD" and becomes "AB \x1ACD\x1A".
                        fiscalMessage += item.Replace("\r", " ") + YarusTerminal.EndLineSymbol; //\r - Возврат каретки
                    }
                }
                //отправка сообщения которое хотим напечатать
                this.PrintMessageInFiscal(fiscalMessage);
            }
        }

        //закрывает сессию
        public void Close()
        {
            // Needs a prior Open, since both objects are created there. The bank object is
            // disposed before the printer listener.
            this._bank.Dispose();
            _vpr.Dispose();
            this._isOpen = false;
        }

        //получить все параметры сооветсвенно типу порта
        public Parameter[] GetParameters(PortType portType)
        {
            // Ignores portType and returns the array built in the constructor. The setter changes
            // the fields but does not write the new values back into this array.
            return this.Parameters;
        }

        //получит параметры по умолчанию для указанного типа порта
        public Parameter[] GetDefaultParameters(PortType portType)
        {
            // Defaults and current parameters are the same array here.
            return GetParameters(portType);
        }

        //проверить поддержку указанного типа порта
        public bool IsPortSupported(PortType portType)
        {
            // PortTypes holds only PortType.Com, so this returns true for Com alone.
            foreach (PortType pt in this.PortTypes)
            {
                if (pt == portType)
                    return true;
            }

            return false;
        }

        #endregion

        #region Properties

        #region Description
        //типы портов
        public PortType[] PortTypes
        {
            get
            {
                // A new array is returned on each read, so callers cannot change the supported
                // list.
                return new[] { PortType.Com };
            }
        }

        //имя устройства
        public string DeviceName
        {
            get
            {
                return "YARUS";
            }
        }

        //отображаемое имя устройства
        public string DeviceFriendlyName
        {
            get
            {
                return "YARUS P2100";
            }
        }

        //порт по умолчанию
        public Port DefaultPort
        {
            get
            {
                // Open reads IPAddress and Number from whatever Port it receives, so with this
                // default BankOperations gets this address and 5757.
                return new Port(PortType.Com, 5757, "192.168.1.2");
            }
        }

        //параметры
        public Parameter[] Parameters
        {
            get
            {
                return this._parametersDefault;
            }
            set
            {
                // Unknown keys are skipped, and settings absent from the array keep their earlier
                // values. Each key is read as StringValue or IntValue according to its kind.
                foreach (Parameter par in value)
                {
                    switch (par.Key)
                    {
                        case (int)SettingsParameter.BankName:
                            {
                                this._bankName = par.StringValue;
                                break;
                            }
                        case (int)SettingsParameter.WidthChechLine:
                            {
                                this._checkLineLength = par.IntValue;
                                break;
                            }
                        case (int)SettingsParameter.TimoutForConnection:
                            {
                                this._timeOutForConnection = par.IntValue;
                                break;
                            }
                        case (int)SettingsParameter.AttemptsCount:
                            {
                                this._attemptCounts = par.IntValue;
                                break;
                            }
                        case (int)SettingsParameter.Mfo:
                            {
                                _mfo = par.StringValue;
                                break;
                            }
                        case (int)SettingsParameter.TransactionMode:
                            {
                                _transactionMode = BankTerminalHelper.StringToBankTerminalTransactionMode(par.StringValue);
                                break;
                            }
                        case (int)SettingsParameter.DiscountBlock:
                            {
                                this._isBlockDiscount = (par.StringValue == this._yes);
                                break;
                            }
                        case (int)SettingsParameter.VirtualPrinterPort:
                            {
                                this._virtualPrinterPort = par.IntValue;
                                break;
                            }
                    }
                }
                // The working folder depends on the MFO: with MFO "300" on Windows it becomes
                // BaseDirectory + "Yarus\300\". It is recomputed on every assignment, even when no
                // MFO entry is present.
                this._bankWorkingFolder = AppDomain.CurrentDomain.BaseDirectory + "Yarus" + Path.DirectorySeparatorChar + _mfo + Path.DirectorySeparatorChar;
                _bankReportCopyFile = this._bankWorkingFolder + "BankReport.cur";
            }
        }

        public bool IsOpened
        {
            get
            {
                return this._isOpen;
            }
        }
        #endregion Description

        #region Transaction

        /// <summary>
        /// Each group of three related types is allowed only in its own transaction mode, so
        /// exactly one group is offered at a time.
        /// </summary>
        public bool CanExecuteTransaction(TransactionType transactionType)
        {
            switch (transactionType)
            {
                case TransactionType.Payment:
                case TransactionType.ForceCancelPayment:
                case TransactionType.CancelPayment:
                    {
                        // The plain payment group requires PaymentWithoutFiscal2; no other mode
                        // enables it.
                        return _transactionMode == BankTerminalTransactionMode.PaymentWithoutFiscal2;
                    }
                case TransactionType.PaymentOnSale:
                case TransactionType.PaymentCancelOnSale:
                case TransactionType.ForceCancelPaymentOnSale:
                    {
                        return _transactionMode == BankTerminalTransactionMode.PaymentOnSale;
                    }
                case TransactionType.ReturnOnSale:
                case TransactionType.ForceCancelReturnOnSale:
                case TransactionType.CancelReturnOnSale:
                    {
                        return _transactionMode == BankTerminalTransactionMode.ReturnOnSale;
                    }
                case TransactionType.Return:
                case TransactionType.CancelReturn:
                case TransactionType.ForceCancelReturn:
                    {
                        return _transactionMode == BankTerminalTransactionMode.Return;
                    }
            }
            // Any type not listed above returns false whatever the mode.
            return false;
        }


        /// <summary>
        /// Throws when the result is marked Error or when it carries any Error object, so either
        /// condition alone stops the operation.
        /// </summary>
        private void TestTransactionResult(BaseTypes.TransactionResult transactionResult)
        {
            if (transactionResult.Result == BaseTypes.ResultType.Error || transactionResult.Error != null)
            {
                throw new DeviceException("Невозможно выпонить операцию.\n Обратитесь к администратору.\n" + transactionResult.Error.ErrorDescription);
            }
        }

        /// <summary>
        /// No extra per-transaction parameters are requested for any transaction type.
        /// </summary>
        public TransactionInfoParameter[] GetExtendedParameters(TransactionType transactionType)
        {
            return new TransactionInfoParameter[0];
        }

        /// <summary>
        /// Accepts any extended parameters without checking them.
        /// </summary>
        public void CheckExtendedParameters(TransactionInfoParameter[] extParameters, TransactionType transactionType)
        {
        }

        #endregion Transaction

        #endregion

        public void Init(int sareaId, int systemId, int currencyId, int deviceId)
        {

        }

        /// <summary>
        /// Returns null rather than an empty array for every card code.
        /// </summary>
        public AccountInfo[] GetAccountsInfo(string cardCode)
        {
            return null;
        }

        #region Local method

        public void Stop()
        {
            // Only raises the flag; ExecuteTransaction reads it at fixed checkpoints and clears it
            // in its finally block. A Stop issued while idle therefore aborts the next transaction
            // instead.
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

        //событие для текущих сообщений о работе с банковским терминалом
        protected void OnStatusMessage(string message)
        {
            // Raises StatusMessage only when there is a subscriber; otherwise the text is dropped.
            var e = new QuaneRen.Devices.BankTerminals.MessageEventArgs(message);
            if (StatusMessage != null)
            {
                StatusMessage(this, e);
            }
        }

        //закрытие смены по банку
        public void CloseWorkDay()
        {
            // The bank name and the current line width are passed so the terminal side can format
            // the shift-close text.
            var result = _bank.SessionClose(this.BankName, _checkLineLength);
            // On error only the description is shown; nothing is saved or printed and the previous
            // report file stays.
            if (result.Result == BaseTypes.ResultType.Error)
            {
                OnStatusMessage(result.Error.ErrorDescription);
                return;
            }
            // A failure to save the report is shown but does not stop the method, so success is
            // still announced and the text still printed.
            try
            {
                if (!string.IsNullOrEmpty(result.Check))
                {
                    System.IO.File.WriteAllText(this._bankReportCopyFile, result.Check);
                }
            }
            catch (Exception ex)
            {
                this.OnStatusMessage("Ошибка сохранения отчета.\n" + ex.Message);
            }
            this.OnStatusMessage("Смена по банку закрыта успешно.");

            // An empty result text leaves the saved file untouched and prints nothing.
            if (!string.IsNullOrEmpty(result.Check))
            {
                this.PrintMessageInFiscal(result.Check);
            }
        }

        //выполнение пользовательской команды
        public object ExecuteUserCommand(int commandId, object commandData)
        {
            // Returns "" or a string with a numeric prefix and '|', e.g. "2|..." when the bank
            // reports an error and "1|..." when the file step fails. Unknown command ids return
            // "".
            string result = "";
            BaseTypes.TransactionResult transactionResult;

            switch (commandId)
            {
                //краткий отчет
                case 1:
                    {
                        // Commands 1 and 2 differ only in the report type requested. Both save a
                        // non-empty report as the reprint copy and then print it.
                        transactionResult = _bank.SessionReport(BaseTypes.ReportType.ShortReport, this.BankName, _checkLineLength);
                        if (transactionResult.Result == BaseTypes.ResultType.Error)
                        {
                            result = "2|Отчёт не получен ошибка:\n" + transactionResult.Error.ErrorDescription;
                        }
                        else
                        {
                            try
                            {
                                if (!string.IsNullOrEmpty(transactionResult.Check))
                                {
                                    System.IO.File.WriteAllText(this._bankReportCopyFile, transactionResult.Check);
                                }
                            }
                            catch (Exception ex)
                            {
                                result = "1|Ошибка сохранения отчета.\n" + ex.Message;
                            }
                            if (!string.IsNullOrEmpty(transactionResult.Check))
                            {
                                this.PrintMessageInFiscal(transactionResult.Check);
                            }
                        }
                        break;
                    }
                //расширеный отчет
                case 2:
                    {

                        transactionResult = _bank.SessionReport(BaseTypes.ReportType.OperationRegister, this.BankName, _checkLineLength);
                        if (transactionResult.Result == BaseTypes.ResultType.Error)
                        {
                            result = "2|Отчёт не получен ошибка:\n" + transactionResult.Error.ErrorDescription;
                        }
                        else
                        {
                            try
                            {
                                if (!string.IsNullOrEmpty(transactionResult.Check))
                                {
                                    System.IO.File.WriteAllText(this._bankReportCopyFile, transactionResult.Check);
                                }
                            }
                            catch (Exception ex)
                            {
                                result = "1|Ошибка сохранения отчета.\n" + ex.Message;
                            }
                            if (!string.IsNullOrEmpty(transactionResult.Check))
                            {
                                this.PrintMessageInFiscal(transactionResult.Check);
                            }
                        }
                        break;
                    }
                //проверка связи
                case 3:
                    {
                        // No terminal call is made for command 3; the check has to be done by hand
                        // on the terminal, and only the instructions are returned.
                        result = "2| Проверка свсязи выполняется вручном  режиме. Для этого:\n " +
                                                                   "1) На терминале нажмите \"ВЫХОД\"\n" +
                                                                   "2) Затем кнопкой вниз выберите \"Тест Канала\"\n" +
                                                                   "3) Затем нажмите \"Ввод\"";
                        this.OnStatusMessage("Проверка выполгяется вручную");
                        break;
                    }
                //закрытие смены
                case 4:
                    {
                        // Same flow as CloseWorkDay, but outcomes are returned as text instead of
                        // being shown only as status.
                        transactionResult = _bank.SessionClose(this.BankName, _checkLineLength);
                        if (transactionResult.Result == BaseTypes.ResultType.Error)
                        {
                            result = "2|Смена не закрыта:\n" + transactionResult.Error.ErrorDescription;
                        }
                        else
                        {
                            try
                            {
                                //Сохранение файла
                                if (!string.IsNullOrEmpty(transactionResult.Check))
                                {
                                    System.IO.File.WriteAllText(this._bankReportCopyFile, transactionResult.Check);
                                }
                            }
                            catch (Exception ex)
                            {
                                // A save failure is followed by the success text when printing
                                // happens, so the result can read "1|Ошибка сохранения
                                // отчета.\n...\n0|Смена по банку закрыта успешно.".
                                result = "1|Ошибка сохранения отчета.\n" + ex.Message + "\n";
                            }
                            this.OnStatusMessage("Смена по банку закрыта успешно.");

                            if (!string.IsNullOrEmpty(transactionResult.Check))
                            {
                                this.PrintMessageInFiscal(transactionResult.Check);
                                // The success text is appended only when there was a report to
                                // print, so a successful close with empty output returns "".
                                result += "0|Смена по банку закрыта успешно.";
                            }

                        }
                        break;
                    }
                //печать копии чека
                case 5:
                    {
                        try
                        {
                            // A missing or unreadable file throws here and ends in the "1|Отчет не
                            // найден." result below.
                            var text = System.IO.File.ReadAllText(this._bankReportCopyFile);
                            if (!string.IsNullOrEmpty(text))
                            {
                                // CreateMidLine builds a heading line for _checkLineLength, and
                                // the copy text follows it directly.
                                this.PrintMessageInFiscal(JournalOfOperations.JournalOperationsManager.CreateMidLine("!!! К О П И Я !!!", this._checkLineLength) + text);
                            }
                        }
                        catch (Exception)
                        {
                            result = "1|Отчет не найден.";
                        }
                        break;
                    }
            }
            // The result string is the only outcome reported to the caller; status lines and print
            // events have already been raised along the way.
            return result;
        }

        #endregion //Local method

        #region Property

        //имя банка
        public string BankName
        {
            get
            {
                return this._bankName;
            }
            set
            {
                this._bankName = value;
            }
        }

        //оффлайн режим
        public bool IsOfflineMode
        {
            get
            {
                // The terminal never reports offline mode.
                return false;
            }
        }

        #endregion //Property


        #region Banking method

        //ошибка результата транзакции
        private void TestResult(BaseTypes.TransactionResult result)
        {
            // Throws only when the result is marked Error and also carries an Error object, so it
            // is narrower than TestTransactionResult.
            if (result.Result == BaseTypes.ResultType.Error && result.Error != null)
            {
                throw new DeviceException(result.Error.ErrorDescription);
            }
        }

        //выполнение банковских транзакций
        public PaymentParameters ExecuteTransaction(Money summa, PaymentParameters paymentParameters, TransactionType transactionType, TransactionInfoParameter[] extParameters, decimal currencySum, int currencyCode, byte decimalPlace)
        {
            // Every exception, including the DeviceExceptions thrown inside, is rewrapped with a
            // common prefix. The finally block always clears IsStop.
            try
            {
                //Запрет скидки на чеке
                if (this._isBlockDiscount)
                {
                    // With the block on, a receipt from the cash-desk singleton that has any
                    // discount above zero is refused before the terminal is contacted.
                    if (CashDeskDomainService.GetUniqueInstance().Market.CurrentReceipt.TotalDiscount.DecimalAmount > 0m)
                    {
                        throw new DeviceException("Чек содержит скидки. Использование типа оплаты запрещено.");
                    }
                }
                // Types fall into three groups: direct card operations, cancellations that depend
                // on the original payment, and forced cancellations.
                switch (transactionType)
                {
                    //оплата
                    case TransactionType.Payment:
                    case TransactionType.PaymentOnSale:
                    case TransactionType.ReturnOnSale:
                    case TransactionType.Return:
                        {
                            // A stop requested before the card is read aborts without any terminal
                            // call.
                            if (this.IsStop)
                            {
                                throw new DeviceException(ErrorStopStr);
                            }
                            BaseTypes.TransactionResult tr;
                            OnStatusMessage("Оплата Картой. Ожидание карты.");
                            // The amount is sent as an integer. With decimalPlace 2, 12.34 becomes
                            // 1234 and 12.345 is truncated to 1234; with any other value, 12.99 is
                            // truncated to 12. The currency code is sent as plain digits.
                            tr = _bank.Payment(decimalPlace == 2 ? (int)(currencySum * 100) : (int)currencySum, currencyCode.ToString("0"));
                            // Payment, PaymentOnSale, ReturnOnSale and Return all reach
                            // _bank.Payment here.
                            TestTransactionResult(tr);
                            // A stop raised while the terminal was busy means the operation may
                            // already be done, so it is rolled back first and then reported as
                            // stopped.
                            if (IsStop)
                            {
                                OnStatusMessage("Операция прервана.\n Необходимо выполнить отмену.\n Введите последние 4 цифры карты на терминале");
                                BaseTypes.TransactionResult answer = _bank.RollbackTransaction(tr);
                                this.TestResult(answer);
                                throw new DeviceException(ErrorStopStr);
                            }
                            this.TestResult(tr);
                            // UN is formatted as plain digits, and the MFO of this terminal is
                            // stored with the payment so that later cancellations can refer to it.
                            return new PaymentParameters(summa, tr.ResponseCode.UN.ToString("0"), tr.ResponseCode.RRN, tr.ResponseCode.Pan, this._mfo, transactionType);
                        }
                    //отмена по карте
                    case TransactionType.CancelPayment:
                    case TransactionType.PaymentCancelOnSale:
                    case TransactionType.CancelReturn:
                    case TransactionType.CancelReturnOnSale:
                        {
                            if (IsStop)
                            {
                                throw new DeviceException(ErrorStopStr);
                            }
                            // Cancellation needs the original payment's parameters. Without them
                            // the operation is refused before the terminal is contacted.
                            if (paymentParameters == null)
                            {
                                throw new DeviceException("Невозможно выпонить операцию.\nВозможно чек был с частичной оплатой.\nОбратитесь к администратору.\n");
                            }
                            // A cancel-marked original of one of the four card types is reversed
                            // with PaymentCancel using its ACode. Otherwise the code below falls
                            // back to a card return.
                            if (paymentParameters.IsCancelPayment)
                            {
                                if (paymentParameters.TransactionType == TransactionType.Payment ||
                                    paymentParameters.TransactionType == TransactionType.PaymentOnSale ||
                                    paymentParameters.TransactionType == TransactionType.ReturnOnSale ||
                                    paymentParameters.TransactionType == TransactionType.Return)
                                {
                                    if (IsStop)
                                    {
                                        throw new DeviceException(ErrorStopStr);
                                    }
                                    BaseTypes.TransactionResult tr;

                                    OnStatusMessage("Отмена по карте\n Введите последние 4 цифры карты на терминале");
                                    // Uses the same amount conversion as payment, plus the
                                    // original ACode.
                                    tr = this._bank.PaymentCancel(decimalPlace == 2 ? (int)(currencySum * 100) : (int)currencySum, paymentParameters.ACode, currencyCode.ToString("0"));
                                    this.TestTransactionResult(tr);

                                    if (IsStop)
                                    {
                                        OnStatusMessage("Операция прервана.\n Необходимо выполнить отмену.\n Введите последние 4 цифры карты на терминале");
                                        BaseTypes.TransactionResult answer = _bank.RollbackTransaction(tr);
                                        this.TestResult(answer);
                                        throw new DeviceException(ErrorStopStr);
                                    }

                                    this.TestResult(tr);
                                    return new PaymentParameters(summa, tr.ResponseCode.UN.ToString("0"), tr.ResponseCode.RRN, tr.ResponseCode.Pan, this._mfo, transactionType);
                                }
                            }

                            // This is reached when IsCancelPayment is false, or when it is true
                            // but the original type is not one of the four. In the second case the
                            // test fails again and the operation is unsupported.
                            if (paymentParameters.TransactionType == TransactionType.Payment ||
                                   paymentParameters.TransactionType == TransactionType.PaymentOnSale ||
                                   paymentParameters.TransactionType == TransactionType.ReturnOnSale ||
                                   paymentParameters.TransactionType == TransactionType.Return)
                            {
                                if (IsStop)
                                {
                                    throw new DeviceException(ErrorStopStr);
                                }
                                OnStatusMessage("Возврат по карте. Ожидание карты.");
                                // A card return is a new card operation with no reference to the
                                // original ACode.
                                BaseTypes.TransactionResult tr = this._bank.Return(decimalPlace == 2 ? (int)(currencySum * 100) : (int)currencySum, currencyCode.ToString("0"));
                                this.TestTransactionResult(tr);

                                if (IsStop)
                                {
                                    OnStatusMessage("Операция прервана.\n Необходимо выполнить отмену.\n Введите последние 4 цифры карты на терминале");
                                    BaseTypes.TransactionResult answer = _bank.RollbackTransaction(tr);
                                    this.TestResult(answer);
                                    throw new DeviceException(ErrorStopStr);
                                }

                                TestResult(tr);
                                return new PaymentParameters(summa, tr.ResponseCode.UN.ToString("0"), tr.ResponseCode.RRN, tr.ResponseCode.Pan, _mfo, transactionType);
                            }
                            // Only cancellations of the four card-type originals are handled.
                            throw new DeviceException(ErrorNotSupportStr);
                        }
                    //принудительная отмена по карте
                    case TransactionType.ForceCancelPayment:
                    case TransactionType.ForceCancelPaymentOnSale:
                    case TransactionType.ForceCancelReturnOnSale:
                    case TransactionType.ForceCancelReturn:
                        {
                            // Forced cancellation ignores IsCancelPayment and always uses
                            // PaymentCancel with the stored ACode.
                            if (paymentParameters.TransactionType == TransactionType.Payment ||
                            paymentParameters.TransactionType == TransactionType.PaymentOnSale ||
                            paymentParameters.TransactionType == TransactionType.ReturnOnSale ||
                            paymentParameters.TransactionType == TransactionType.Return)
                            {
                                if (IsStop)
                                {
                                    throw new DeviceException(ErrorStopStr);
                                }
                                OnStatusMessage("Отмена по карте\n Введите последние 4 цифры карты на терминале");
                                BaseTypes.TransactionResult tr = this._bank.PaymentCancel(decimalPlace == 2 ? (int)(currencySum * 100) : (int)currencySum, paymentParameters.ACode, currencyCode.ToString("0"));
                                this.TestTransactionResult(tr);
                                if (IsStop)
                                {
                                    OnStatusMessage("Операция прервана.\n Необходимо выполнить отмену.\n Введите последние 4 цифры карты на терминале");
                                    BaseTypes.TransactionResult answer = _bank.RollbackTransaction(tr);
                                    this.TestResult(answer);
                                    throw new DeviceException(ErrorStopStr);
                                }
                                this.TestResult(tr);
                                return new PaymentParameters(summa, tr.ResponseCode.UN.ToString("0"), tr.ResponseCode.RRN, tr.ResponseCode.Pan, this._mfo, transactionType);
                            }
                            throw new DeviceException(ErrorNotSupportStr);
                        }
                }
                // Transaction types outside the three groups end here.
                throw new DeviceException(ErrorNotSupportStr);
            }
            catch (Exception ex)
            {
                // The caller receives the prefix, a newline and then the inner message, e.g. the
                // stop text or the discount refusal.
                throw new DeviceException("Ошибка при проведении операции!" + System.Environment.NewLine + ex.Message);
            }
            finally
            {
                // Clearing the flag here makes each Stop affect at most one transaction, whether
                // it succeeded, failed or was stopped.
                this.IsStop = false;
            }
        }
        #endregion //bank method


        #region Keyboard Input

        //Обработка нажатия клавиши
        public bool OnKeyDown(char symbol)
        {
            // No key is ever handled by this terminal.
            return false;
        }

        //Обработка вызова проверки сообщения о работе банкомата
        public void CheckMessage()
        {

        }

        //Вызывается при выходе из главного окна
        public void ClearMessage()
        {

        }

        //ввод строки
        public event StringDataInputedEventHandler StringDataInputed;

        #endregion
        #region Event

        //событие для текущих сообщений о работе с банковским терминалом
        public event StatusMessageEventHandler StatusMessage;

        //событие для передачи ообщения для печати на чек
        public event PrintMessageEventHandler PrintMessage;

        /// <summary>
        /// Shows a waiting status and then raises PrintMessage. With no subscriber the text is not
        /// printed, although the status still appears.
        /// </summary>
        private void PrintMessageInFiscal(string text)
        {
            OnStatusMessage("Ожидайте! Идет печать чека.");
            var e = new QuaneRen.Devices.BankTerminals.MessageEventArgs(text);
            if (PrintMessage != null)
            {
                PrintMessage(this, e);
            }
        }
        #endregion // Event

        #region Private Method
        /// <summary>
        /// Produces the allowed strings for the transaction-mode setting. The setter turns the
        /// chosen string back into a mode with StringToBankTerminalTransactionMode.
        /// </summary>
        private string[] GetBankTerminalTransactionModeDescriptions()
        {
            List<string> result = new List<string>();
            foreach (BankTerminalTransactionMode item in Enum.GetValues(typeof(BankTerminalTransactionMode)))
            {
                // PaymentWithCardholderStatement and PaymentWithoutFiscal1 are left out, so they
                // cannot be chosen through the settings.
                if (BankTerminalTransactionMode.PaymentWithCardholderStatement != item && BankTerminalTransactionMode.PaymentWithoutFiscal1 != item)
                {
                    result.Add(BankTerminalHelper.BankTerminalTransactionModeToString(item));
                }
            }
            return result.ToArray();
        }
        #endregion // Private Method

        public BankTerminalTransactionMode TransactionMode
        {
            get { return _transactionMode; }
        }

        /// <summary>
        /// Выдача наличных клиенту на карту терминалом не выполняется.
        /// </summary>
        public void CreateClientWithdraw(Money summa)
        {
            // Thrown for every call, whatever the amount.
            throw new DeviceException(ErrorNotSupportStr);
        }
    }
}
