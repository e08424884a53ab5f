/*
 * Runs payments, refunds and reversals through a remote account processing service, using the
 * document adapter that Open builds from the settings. Init then sets the area, system, currency
 * and device ids. RunTransaction takes the card code either from an extended parameter or from
 * text pushed in through VirtualPort. When a payment's outcome is unknown because of a timeout, an
 * error or a Stop, its id is saved to a per-device XML file. SendCancelDocument later replays that
 * file as a cancel request before the next transaction runs. Calls must go Open, then Init, then
 * transactions, while Stop may come from another thread.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Xml;
using System.IO;

using QuaneRen.Devices;
using QuaneRen.Devices.BankTerminals;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;

using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.ProcessingCenter;
using QuaneRen.MP2003.ProcessingCenter.Service;



namespace QuaneRen.Devices.BankTerminals
{
    public partial class MPPCTerminal : IBankTerminal
    {
        #region Поля и константы

        /// <summary>
        /// Keys shared by the Parameters property and the extended transaction parameters;
        /// PINCodeEnter serves both as a setting and as the id of the PIN entry field offered per
        /// transaction.
        /// </summary>
        private enum SettingsParameter
        {
            BankName = 1,
            BankMFO = 2,
            ServerLocation = 4,
            ServerPort = 5,
            PINCodeEnter = 6,
            RequestTimeout = 7,
            PaymentSchemaID = 8,
            CheckCardCode = 9,
            TransactionMode = 10
        }

        private string bankName = CultureStrings.DefaultBankName;
        private string bankMFO = string.Empty;
        /// <summary>
        /// Starts as Cascade, so until settings change only the ByPDF transaction types pass
        /// CanExecuteTransaction.
        /// </summary>
        protected BankTerminalTransactionMode transactionMode = BankTerminalTransactionMode.Cascade;

        private bool pinCodeEnter;
        private string serverLocation = TerminalConst.ServerLocation;
        private int serverPort = TerminalConst.ServerPort;
        private int requestTimeout = TerminalConst.RequestTimeout;
        private int paymentSchemaID = TerminalConst.PaymentSchemaID;
        private bool checkCardCode;

        private bool isOpen;
        /// <summary>
        /// Set by Stop and cleared at the start of RunTransaction; checked between transaction
        /// steps, and when seen after the service call it triggers cancellation of a finished
        /// payment or refund.
        /// </summary>
        private bool isStopped;

        /// <summary>
        /// Set only at the end of Init; ExecuteTransaction refuses to run until then.
        /// </summary>
        private bool isInitiazed;
        private int deviceId;

        /// <summary>
        /// Holds the first non-empty text passed to VirtualPort since RunTransaction last cleared
        /// it; RunTransaction takes that text as the card code.
        /// </summary>
        private string virtualPortMessage = string.Empty;
        /// <summary>
        /// Path of the pending-cancellation file, built in Init from the device id; empty until
        /// Init runs.
        /// </summary>
        private string tempXmlDataFileName = string.Empty;
        /// <summary>
        /// Choices for the yes/no settings; the setter compares case-insensitively against
        /// CultureStrings.Yes, so any other value means off.
        /// </summary>
        private string[] stringEnumValues = new string[] { CultureStrings.Yes, CultureStrings.No };

        /// <summary>
        /// Created in Open and null until then, so Init, GetAccountsInfo and every transaction
        /// depend on Open having run.
        /// </summary>
        private AccountDocumentAdapter documentAdapter = null;

        /// <summary>
        /// Serializes ExecuteTransaction so only one transaction and its cancel file are handled at
        /// a time.
        /// </summary>
        private object transactionLocker = new object();
        /// <summary>
        /// Common shape of the adapter's PaymentSum, RefundSum and CancelTransaction, letting
        /// RunTransaction choose one and invoke it in a single place.
        /// </summary>
        private delegate void RunPatmentTransaction(AccountDocumentAdapter.TransactionInfo transactionInfo);

        #region IPrinter Members

        /// <summary>
        /// Accepts no user commands; any id gets null.
        /// </summary>
        public object ExecuteUserCommand(int commandId, object commandData)
        {
            return null;
        }
        #region События

        public event PrintMessageEventHandler PrintMessage;
        public event StatusMessageEventHandler StatusMessage;
        #endregion

        public BankTerminalTransactionMode TransactionMode
        {
            get { return transactionMode; }
        }

        /// <summary>
        /// Withdrawals are not offered; every call throws.
        /// </summary>
        public void CreateClientWithdraw(Money summa)
        {
            throw new DeviceException(string.Format(CultureStrings.TransactionNotSupported, "CreateClientWithdraw"));
        }

        #endregion

        #region Реализация интерфейса IBankTerminal

        public string BankName
        {
            get { return bankName; }
        }

        /// <summary>
        /// Always online; OfflineAuthorization below does nothing.
        /// </summary>
        public bool IsOfflineMode
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Each family of three types (pay, refund, reverse) is allowed in exactly one transaction
        /// mode, and any type outside these families is refused.
        /// </summary>
        public bool CanExecuteTransaction(TransactionType transactionType)
        {
            switch (transactionType)
            {
                case TransactionType.CardPay:
                case TransactionType.CardRefund:
                case TransactionType.CardReverse:
                    return transactionMode == BankTerminalTransactionMode.ReversMagnetic;
                case TransactionType.CardPayByPDF:
                case TransactionType.CardRefundByPDF:
                case TransactionType.CardReverseByPDF:
                    return transactionMode == BankTerminalTransactionMode.Cascade;
                case TransactionType.CardPayContinue:
                case TransactionType.CardRefundContinue:
                case TransactionType.CardReverseContinue:
                    return transactionMode == BankTerminalTransactionMode.AutomaticReturn;
                case TransactionType.CardPayPOSNumber:
                case TransactionType.CardRefundPOSNumber:
                case TransactionType.CardReversePOSNumber:
                    return transactionMode == BankTerminalTransactionMode.ReversCascade;
                case TransactionType.CardPayPOSNumberByPDF:
                case TransactionType.CardRefundPOSNumberByPDF:
                case TransactionType.CardReversePOSNumberByPDF:
                    return transactionMode == BankTerminalTransactionMode.ReversPOSNumber;
                case TransactionType.CardPayPOSNumberContinue:
                case TransactionType.CardRefundPOSNumberContinue:
                case TransactionType.CardReversePOSNumberContinue:
                    return transactionMode == BankTerminalTransactionMode.CascadePOSNumber;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Only the first PIN entry parameter is checked: null or empty passes, as does a value
        /// exactly PINCodeLength characters long (4 by default); a three-character PIN throws
        /// PINCodeIncorrect. Other parameters are ignored.
        /// </summary>
        public void CheckExtendedParameters(TransactionInfoParameter[] extParameters, TransactionType transactionType)
        {
            foreach (TransactionInfoParameter par in extParameters)
            {
                if (par.Id == (int)SettingsParameter.PINCodeEnter)
                {
                    if ((par.Value == null) || (par.Value.Length == 0) || (par.Value.Length == TerminalConst.PINCodeLength))
                        return;
                    else
                        throw new DeviceException(CultureStrings.PINCodeIncorrect);
                }
            }
        }

        public PaymentParameters ExecuteTransaction(Money summa, PaymentParameters paymentParameters,
               TransactionType transactionType, TransactionInfoParameter[] extParameters, decimal currencySum,
               int currencyCode, byte decimalPlace)
        {
            lock (transactionLocker)
            {
                if (!isInitiazed)
                    throw new DeviceException(CultureStrings.DriverNotInitialized);

                if (!CanExecuteTransaction(transactionType))
                    throw new DeviceException(string.Format(CultureStrings.TransactionNotSupported, transactionType));

                // A leftover cancel file means an earlier transaction's outcome was never settled;
                // it is cancelled first, and no new transaction starts while that cancellation
                // fails.
                if (File.Exists(tempXmlDataFileName))
                {
                    string errStr = SendCancelDocument();
                    if (!string.IsNullOrEmpty(errStr))
                        throw new DeviceException(errStr);
                }

                return RunTransaction(summa, paymentParameters, transactionType, extParameters);
            }
        }

        /// <summary>
        /// Offers a PIN entry field only when PIN entry is on in the settings; otherwise returns an
        /// empty array, not null.
        /// </summary>
        public TransactionInfoParameter[] GetExtendedParameters(TransactionType transactionType)
        {
            if (pinCodeEnter)
            {
                TransactionInfoParameter par = new TransactionInfoParameter((int)SettingsParameter.PINCodeEnter,
                                                             CultureStrings.PINCodeEnter,
                                                             true,
                                                             true);
                return new TransactionInfoParameter[] { par };
            }
            return new TransactionInfoParameter[] { };
        }

        /// <summary>
        /// Writes into documentAdapter, so Open must run first. The cancel file is the base
        /// directory plus TempXmlFile, an underscore, the device id and .xml; device 3 gives
        /// &lt;base&gt;CancelTransInfo_3.xml, keeping each device's file apart.
        /// </summary>
        public void Init(int sareaID, int systemID, int currencyID, int deviceId)
        {
            documentAdapter.SareaID = sareaID;
            documentAdapter.SystemID = systemID;
            documentAdapter.CurrencyID = currencyID;

            this.deviceId = deviceId;
            tempXmlDataFileName = string.Format("{0}{1}_{2}.xml",
                                                AppDomain.CurrentDomain.BaseDirectory,
                                                TerminalConst.TempXmlFile,
                                                this.deviceId);
            // Tries to settle a cancellation left from an earlier run; the result is ignored here
            // because ExecuteTransaction retries before the next transaction.
            if (File.Exists(tempXmlDataFileName))
                SendCancelDocument();

            isInitiazed = true;
        }

        public void OfflineAuthorization(string authorizationCode)
        {
        }

        /// <summary>
        /// Only raises a flag that RunTransaction checks at its next step, so Stop can be called
        /// from another thread while ExecuteTransaction holds the lock.
        /// </summary>
        public void Stop()
        {
            isStopped = true;
        }

        /// <summary>
        /// Empty messages are dropped and a stored message is not overwritten, so the first card
        /// code received wins until RunTransaction clears it.
        /// </summary>
        public void VirtualPort(string message)
        {
            if (string.IsNullOrEmpty(message))
                return;

            if (!string.IsNullOrEmpty(virtualPortMessage))
                return;

            virtualPortMessage = message;
        }

        /// <summary>
        /// Converts each account sum into the main currency by rate: 100 at rate 2 with a main rate
        /// of 0.5 gives 100 * 2 / 0.5 = 400. Returns null when the adapter gives no account list;
        /// failures are logged and wrapped in DeviceException.
        /// </summary>
        public AccountInfo[] GetAccountsInfo(string cardCode)
        {
            try
            {
                List<AccountInfo> adsResult = new List<AccountInfo>();
                Currency mainCurrency = documentAdapter.LoadCurrency();

                Account[] accounts = documentAdapter.LoadAccounts(cardCode, paymentSchemaID);
                if (accounts == null)
                    return null;

                foreach (Account acc in accounts)
                {
                    adsResult.Add(new AccountInfo(acc.AccountTypeName,
                                                  new Money(acc.AccountSum.DecimalAmount
                                                            * acc.Currency.CurrencyRate 
                                                            / mainCurrency.CurrencyRate)));
                }
                return adsResult.ToArray();
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new DeviceException(ex.Message, ex);
            }
        }

        public void CloseWorkDay()
        {
        }

        public void OpenWorkDay()
        {
        }

        #endregion

        #region Реализация интерфейса IDevice

        public Port DefaultPort
        {
            get { return new Port(PortType.UDP, TerminalConst.DefaultPortNumber); }
        }

        public string DeviceFriendlyName
        {
            get { return CultureStrings.DeviceFriendlyName; }
        }

        public string DeviceName
        {
            get { return "65D65AA2-00BA-4a26-BAE9-AF684DDDED6B"; }
        }

        /// <summary>
        /// The getter builds a fresh list from the current fields on each read, with the ranges the
        /// settings editor shows, such as 10 to 60 for the request timeout. The setter applies each
        /// parameter by key and skips unknown keys.
        /// </summary>
        public Parameter[] Parameters
        {
            get
            {
                List<Parameter> settings = new List<Parameter>();
                settings.Add(new Parameter((int)SettingsParameter.BankName, bankName, 0, 50, CultureStrings.BankName));
                settings.Add(new Parameter((int)SettingsParameter.BankMFO, bankMFO, 0, 50, CultureStrings.BankMFO));
                settings.Add(new Parameter((int)SettingsParameter.TransactionMode,
                                           BankTerminalHelper.BankTerminalTransactionModeToString(transactionMode),
                                           BankTerminalHelper.GetBankTerminalTransactionModeDescriptions(),
                                           CultureStrings.TransactionModeDescription));
                settings.Add(new Parameter((int)SettingsParameter.ServerLocation, serverLocation, 0, 50, CultureStrings.ServerLocation));
                settings.Add(new Parameter((int)SettingsParameter.ServerPort, serverPort, 1, 65536, CultureStrings.ServerPort));
                settings.Add(new Parameter((int)SettingsParameter.PINCodeEnter, pinCodeEnter ? CultureStrings.Yes : CultureStrings.No, stringEnumValues, CultureStrings.PINCodeEnter));
                settings.Add(new Parameter((int)SettingsParameter.CheckCardCode, checkCardCode ? CultureStrings.Yes : CultureStrings.No, stringEnumValues, CultureStrings.CheckCardCode));
                settings.Add(new Parameter((int)SettingsParameter.RequestTimeout, requestTimeout, 10, 60, CultureStrings.RequestTimeout));
                settings.Add(new Parameter((int)SettingsParameter.PaymentSchemaID, paymentSchemaID, 1, 65536, CultureStrings.PaymentSchemaID));

                return settings.ToArray();
            }
            set
            {
                foreach (Parameter par in value)
                {
                    switch (par.Key)
                    {
                        case (int)SettingsParameter.BankName:
                            bankName = par.StringValue;
                            break;
                        case (int)SettingsParameter.BankMFO:
                            bankMFO = par.StringValue;
                            break;
                        case (int)SettingsParameter.TransactionMode:
                            // The mode text is parsed back by the same helper that formats it in
                            // the getter.
                            transactionMode = BankTerminalHelper.StringToBankTerminalTransactionMode(par.StringValue);
                            break;
                        case (int)SettingsParameter.ServerLocation:
                            serverLocation = par.StringValue;
                            break;
                        case (int)SettingsParameter.ServerPort:
                            serverPort = par.IntValue;
                            break;
                        case (int)SettingsParameter.PINCodeEnter:
                            // Case-insensitive match against CultureStrings.Yes; any other text,
                            // including null, turns the option off.
                            pinCodeEnter = (string.Compare(par.StringValue, CultureStrings.Yes, true) == 0);
                            break;
                        case (int)SettingsParameter.CheckCardCode:
                            checkCardCode = (string.Compare(par.StringValue, CultureStrings.Yes, true) == 0);
                            break;
                        case (int)SettingsParameter.RequestTimeout:
                            requestTimeout = par.IntValue;
                            break;
                        case (int)SettingsParameter.PaymentSchemaID:
                            paymentSchemaID = par.IntValue;
                            break;
                    }
                }
            }
        }

        public PortType[] PortTypes
        {
            get { return new PortType[] { PortType.UDP }; }
        }

        public void Open(Port port)
        {
            try
            {
                IAccountService processingService = AccountFactory.CreateRemoteService(string.Format("{0}:{1}", serverLocation, serverPort), requestTimeout);
                documentAdapter = new AccountDocumentAdapter(processingService);
                isOpen = true;
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new DeviceException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Only clears the flag; the adapter and its service are left in place.
        /// </summary>
        public void Close()
        {
            isOpen = false;
        }

        public Parameter[] GetParameters(PortType portType)
        {
            return Parameters;
        }

        /// <summary>
        /// Defaults are the same as the current parameters.
        /// </summary>
        public Parameter[] GetDefaultParameters(PortType portType)
        {
            return GetParameters(portType);
        }

        public bool IsPortSupported(PortType portType)
        {
            foreach (PortType pt in PortTypes)
            {
                if (pt == portType)
                    return true;
            }
            return false;
        }

        public bool IsOpened
        {
            get { return isOpen; }
        }

        #endregion

        /// <summary>
        /// Raises the event only when someone has subscribed.
        /// </summary>
        protected void OnStatusMessage(string message)
        {
            if (StatusMessage != null)
                StatusMessage(this, new MessageEventArgs(message));
        }

        protected void OnPrintMessage(string message)
        {
            if (PrintMessage != null)
                PrintMessage(this, new MessageEventArgs(message));
        }

        /// <summary>
        /// A failed delete is logged and rethrown, so the caller sees it.
        /// </summary>
        private void DeleteTempFile()
        {
            try
            {
                if (File.Exists(tempXmlDataFileName))
                    File.Delete(tempXmlDataFileName);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw;
            }
        }

        /// <summary>
        /// Replaces any existing file with an XML document whose root holds a single element with
        /// the transaction id, the element that SendCancelDocument reads back. The finally closes
        /// the writer even when writing fails.
        /// </summary>
        private void SaveCancelDocument(Guid transactionID)
        {
            DeleteTempFile();

            XmlTextWriter xmlWriter = null;
            try
            {
                xmlWriter = new XmlTextWriter(tempXmlDataFileName, Encoding.UTF8);
                xmlWriter.Formatting = Formatting.Indented;
                xmlWriter.WriteStartDocument();
                xmlWriter.WriteComment("Created @ " + DateTime.Now.ToString("G"));

                xmlWriter.WriteStartElement(TerminalConst.Root);

                xmlWriter.WriteElementString(TerminalConst.CancelTransactionID, transactionID.ToString());

                xmlWriter.WriteEndElement();

                xmlWriter.WriteEndDocument();
                xmlWriter.Flush();
            }
            finally
            {
                if (xmlWriter != null)
                    xmlWriter.Close();
            }
        }

        /// <summary>
        /// Returns an empty string when there is no file or the cancellation is settled, and an
        /// error message otherwise; read and service failures are reported this way instead of
        /// thrown.
        /// </summary>
        private string SendCancelDocument()
        {
            if (!File.Exists(tempXmlDataFileName))
                return String.Empty;

            XmlTextReader xmlReader = null;
            string transID = string.Empty;
            try
            {
                xmlReader = new XmlTextReader(tempXmlDataFileName);
                // DTDs are prohibited and no resolver is set, so reading the file pulls in nothing
                // external.
                xmlReader.DtdProcessing = DtdProcessing.Prohibit;
                xmlReader.XmlResolver = null;
                while (xmlReader.Read())
                {
                    // Takes the first element whose name matches CancelTransactionID, ignoring
                    // case.
                    if ((xmlReader.NodeType == XmlNodeType.Element) &&
                        (string.Compare(xmlReader.Name, TerminalConst.CancelTransactionID, true) == 0))
                    {
                        transID = xmlReader.ReadElementString(TerminalConst.CancelTransactionID);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                return ex.Message;
            }
            finally
            {
                if (xmlReader != null)
                    xmlReader.Close();
            }

            // With no id in the file, the file is kept and an error returned, so
            // ExecuteTransaction keeps refusing while it stays.
            if (transID == String.Empty)
                return CultureStrings.CancelTransIdNotSpecified;

            try
            {
                AccountDocumentAdapter.TransactionInfo transactionInfo = new AccountDocumentAdapter.TransactionInfo();
                // The cancel request gets its own new id; the stored id names the transaction to
                // cancel.
                transactionInfo.TransactionID               = Guid.NewGuid();
                transactionInfo.TransactionIDToCancel       = new Guid(transID);
                documentAdapter.CancelTransaction(transactionInfo);
                // The file is deleted only after the service accepts the cancel.
                DeleteTempFile();
            }
            catch (TimeoutException ex)
            {
                // On timeout the file stays so the cancel is tried again later.
                Log.Write(ex, this);
                return string.Format("{0} - {1}", CultureStrings.ServerNotResponsed, ex.Message);            
            }
            catch (ProcessingException ex)
            {
                Log.Write(ex, this);
                // Error codes 147007 and 147010 count as settled: the file is deleted and success
                // is reported. Any other code keeps the file and returns the message.
                if ((ex.ErrorCode == 147007) ||
                    (ex.ErrorCode == 147010))
                {
                    DeleteTempFile();
                    return string.Empty;
                }
                else
                    return ex.Message;
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                // The same two codes are honoured when the processing error arrives as the inner
                // exception of another one.
                if ((ex.InnerException != null) && (ex.InnerException is ProcessingException))
                {
                    if ((((ProcessingException)ex.InnerException).ErrorCode == 147007) ||
                        (((ProcessingException)ex.InnerException).ErrorCode == 147010))
                    {
                        DeleteTempFile();
                        return string.Empty;
                    }
                }
                return ex.Message;
            }

            return string.Empty;
        }

        /// <summary>
        /// Runs one transaction under ExecuteTransaction's lock: it gets and checks the card code,
        /// fills the adapter request and calls the chosen adapter method. The result carries the
        /// new transaction id in TransactionInfo, which later refunds and reversals parse back into
        /// a Guid. Every failure is logged and rethrown as DeviceException.
        /// </summary>
        private PaymentParameters RunTransaction(Money sum, PaymentParameters paymentParameters,
                                                 TransactionType transactionType, TransactionInfoParameter[] extParameters)
        {
            // Reset on each run, so a Stop from before this call doesn't apply and an old card
            // code isn't reused.
            isStopped = false;
            bool isCancel = false;
            virtualPortMessage = String.Empty;
            try
            {
                OnStatusMessage(CultureStrings.Pay);

                string cardCode = string.Empty;
                bool isPosNumberInArgs = false;
                foreach (TransactionInfoParameter ditem in extParameters)
                {
                    // A parameter with id 100000 supplies the card code directly, so no
                    // VirtualPort input is awaited.
                    if (ditem.Id == 100000)
                    {
                        cardCode = ditem.Value;
                        isPosNumberInArgs = true;
                        break;
                    }
                }

                // Payments always need a card code; refunds and reversals need one only when
                // CheckCardCode is on.
                bool needCardCode = checkCardCode;
                switch (transactionType)
                {
                    case TransactionType.CardPay:
                    case TransactionType.CardPayByPDF:
                    case TransactionType.CardPayContinue:
                    case TransactionType.CardPayPOSNumber:
                    case TransactionType.CardPayPOSNumberByPDF:
                    case TransactionType.CardPayPOSNumberContinue:
                        needCardCode = true;
                        break;
                }

                if (needCardCode && !isPosNumberInArgs)
                {
                    // Polls every VirtualPortMessageWaitingTime ms (50 by default) with no time
                    // limit; only Stop ends the wait without a code.
                    while (string.IsNullOrEmpty(virtualPortMessage))
                    {
                        if (isStopped)
                            throw new DeviceException(CultureStrings.OperationTerminated);
                        Thread.Sleep(TerminalConst.VirtualPortMessageWaitingTime);
                    }
                    cardCode = virtualPortMessage;
                }

                // For refunds and reversals that are not POS-number types, the code must equal the
                // original payment's card number, ignoring case; without original parameters the
                // check is skipped.
                if (checkCardCode)
                    switch (transactionType)
                    {
                        case TransactionType.CardRefund:
                        case TransactionType.CardReverse:

                        case TransactionType.CardRefundByPDF:
                        case TransactionType.CardReverseByPDF:

                        case TransactionType.CardRefundContinue:
                        case TransactionType.CardReverseContinue:
                            if (paymentParameters != null)
                            {
                                if (string.Compare(cardCode, paymentParameters.CardNumber, true) != 0)
                                    throw new DeviceException(CultureStrings.IncorrectCardCode);
                            }
                            break;
                    }

                if (isStopped)
                    throw new DeviceException(CultureStrings.OperationTerminated);

                // The PIN comes from the PIN entry parameter if present; only payments pass it on.
                string pinCode = string.Empty;
                foreach (TransactionInfoParameter ditem in extParameters)
                {
                    if (ditem.Id == (int)SettingsParameter.PINCodeEnter)
                    {
                        pinCode = ditem.Value;
                        break;
                    }
                }

                // Created before the call so the same id can go into the cancel file if the
                // outcome turns out unknown.
                Guid transactionID = Guid.NewGuid();

                RunPatmentTransaction patmentTransaction = null;
                AccountDocumentAdapter.TransactionInfo transactionInfo = new AccountDocumentAdapter.TransactionInfo();
                transactionInfo.TransactionID = transactionID;

                switch (transactionType)
                {
                    case TransactionType.CardPay:
                    case TransactionType.CardPayByPDF:
                    case TransactionType.CardPayContinue:
                    case TransactionType.CardPayPOSNumber:
                    case TransactionType.CardPayPOSNumberByPDF:
                    case TransactionType.CardPayPOSNumberContinue:
                        transactionInfo.Sum                         = sum;
                        transactionInfo.DCardCode                   = cardCode;
                        transactionInfo.PINCode                     = pinCode;
                        transactionInfo.PaymentSchemaID             = paymentSchemaID;
                        patmentTransaction = documentAdapter.PaymentSum;
                        break;
                    case TransactionType.CardReverse:
                    case TransactionType.CardReverseByPDF:
                    case TransactionType.CardReverseContinue:
                    case TransactionType.CardReversePOSNumber:
                    case TransactionType.CardReversePOSNumberByPDF:
                    case TransactionType.CardReversePOSNumberContinue:
                        isCancel                                    = true;
                        // Reversals and refunds point at the original transaction through the id
                        // stored in its TransactionInfo.
                        transactionInfo.TransactionIDToCancel       = new Guid(paymentParameters.TransactionInfo);
                        patmentTransaction = documentAdapter.CancelTransaction;
                        break;
                    case TransactionType.CardRefund:
                    case TransactionType.CardRefundByPDF:
                    case TransactionType.CardRefundContinue:
                    case TransactionType.CardRefundPOSNumber:
                    case TransactionType.CardRefundPOSNumberByPDF:
                    case TransactionType.CardRefundPOSNumberContinue:
                        transactionInfo.Sum                         = sum;
                        transactionInfo.DCardCode                   = cardCode;
                        transactionInfo.TransactionIDToRefund       = new Guid(paymentParameters.TransactionInfo);
                        patmentTransaction = documentAdapter.RefundSum;
                        break;
                    default:
                        throw new DeviceException(string.Format(CultureStrings.TransactionNotSupported, transactionType));
                }

                if (isStopped)
                    throw new DeviceException(CultureStrings.OperationTerminated);

                string errStr = String.Empty;
                try
                {
                    OnStatusMessage(CultureStrings.ResponseWaiting);

                    // If Stop arrived during the call, a finished payment or refund is cancelled
                    // at once, but a reversal is not undone. The caller then gets the cancel
                    // error, or OperationTerminated when the cancellation went through.
                    patmentTransaction(transactionInfo);

                    if (isStopped)
                    {
                        if (!isCancel)
                        {
                            OnStatusMessage(CultureStrings.OperationCanceling);
                            SaveCancelDocument(transactionID);
                            errStr = SendCancelDocument();
                            if (String.IsNullOrEmpty(errStr))
                                errStr = CultureStrings.OperationTerminated;
                        }
                    }
                }
                catch (TimeoutException)
                {
                    // A timeout leaves the server's result unknown, so the id is saved and
                    // cancelled before the next transaction or Init.
                    SaveCancelDocument(transactionID);
                    throw new DeviceException(CultureStrings.ServerNotResponsed);
                }
                catch (Exception)
                {
                    // Any other failure also saves the id, so the transaction is cancelled in case
                    // the server did record it.
                    SaveCancelDocument(transactionID);
                    throw;
                }

                if (!string.IsNullOrEmpty(errStr))
                    throw new DeviceException(errStr);

                PaymentParameters result = new PaymentParameters(sum, string.Empty, string.Empty,
                                                                 cardCode, bankMFO, transactionType);                

                // This id string is what SendCancelDocument and later refunds or reversals turn
                // back into a Guid.
                result.TransactionInfo = transactionID.ToString();

                return result;
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                throw new DeviceException(ex.Message, ex);
            }
        }

        #endregion
    }
}
