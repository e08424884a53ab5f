/*
 * Acts as a bank terminal that takes payment in gift certificates, which are looked up as
 * articles, and keeps no device connection. A payment runs in three steps that share _parameters
 * and _allSum, so they must be called in this order. GetExtendedParameters clears the collected
 * certificates, records the receipt's sum in process and asks for one serial number.
 * CheckExtendedParameters validates each entered serial, caps its amount at what is still owed,
 * and throws DeviceWarning until the total is covered. ExecuteTransaction then returns one
 * PaymentParameters with a child entry per certificate and can print the list.
 */
using System;
using System.Collections.Generic;
using QuaneRen.Devices;
using QuaneRen.Devices.BankTerminals;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using static QuaneRen.MP2003.Globals.SyncConst;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;

namespace TerminalGiftCertificates
{
    public class GiftCertificatesTerminal : IBankTerminal
    {


        #region IDevice
        public string DeviceName { get { return "88A19917-6EC1-421e-82A8-2F42B1AA6CC1"; } }
        public string DeviceFriendlyName { get { return "PowerPOS ПС"; } }

        public Port DefaultPort { get { return new Port(PortType.Virtual, 1); } }
        public PortType[] PortTypes { get { return new PortType[] { PortType.Virtual }; } }

        public Parameter[] Parameters
        {
            // Keys not matched by a SettingsParameter value are ignored, and settings missing from
            // the array keep their current values.
            set
            {
                foreach (Parameter parameter in value)
                {
                    switch (parameter.Key)
                    {
                        case (int)SettingsParameter.BankName:
                            _bankName = parameter.StringValue;
                            break;
                        case (int)SettingsParameter.TransactionMode:
                            TransactionMode = BankTerminalHelper.StringToBankTerminalTransactionMode(parameter.StringValue);
                            break;
                        case (int)SettingsParameter.IsPrintedCheck:
                            // Only the exact Yes string turns printing on; any other text,
                            // including an empty one, turns it off.
                            _isPrintedCheck = parameter.StringValue == Yes;
                            break;
                    }
                }
            }
            get
            {
                // Builds the three settings back from current state, so a value set through the
                // setter reads back in the same form.
                List<Parameter> parameters = new List<Parameter>();
                parameters.Add(new Parameter((int)SettingsParameter.BankName, BankName, 0, 50, "Название банка"));

                // The transaction mode is offered only as sale, refund or cancel, and each choice
                // is converted through BankTerminalHelper in both directions.
                parameters.Add(new Parameter((int)SettingsParameter.TransactionMode,
                                             BankTerminalHelper.
                                                 BankTerminalTransactionModeToString(TransactionMode),
                                             new string[]
                                                 {
                                                     BankTerminalHelper.
                                                         BankTerminalTransactionModeToString(BankTerminalTransactionMode
                                                                                                 .OnlySale),
                                                     BankTerminalHelper.
                                                         BankTerminalTransactionModeToString(BankTerminalTransactionMode.
                                                                                                 OnlyRefund),
                                                     BankTerminalHelper.
                                                         BankTerminalTransactionModeToString(
                                                             BankTerminalTransactionMode.OnlyCancel)
                                                 }, "Режим работы"));
                parameters.Add(new Parameter((int)SettingsParameter.IsPrintedCheck, _isPrintedCheck ? Yes : No,
                                             new string[] { Yes, No }, "Печать реестра"));
                return parameters.ToArray();
            }
        }

        public void Open(Port port)
        {
            // Clears a pending Stop request; the port argument is not used, because the terminal
            // is virtual.
            IsStop = false;
            _isOpen = true;
        }

        public void Close()
        {
            _isOpen = false;
        }


        public bool IsOpened
        {
            get { return _isOpen; }
        }

        public Parameter[] GetParameters(PortType portType)
        {
            return Parameters;
        }

        public Parameter[] GetDefaultParameters(PortType portType)
        {
            return GetParameters(portType);
        }

        public bool IsPortSupported(PortType portType)
        {
            // PortTypes holds only Virtual, so this returns true for that type alone.
            foreach (PortType type in PortTypes)
            {
                if (type == portType)
                    return true;
            }
            return false;
        }
        #endregion

        protected bool IsStop;

        public string BankName
        {
            get { return _bankName; }
        }

        private string _bankName = "Сертификат";
        private bool _isPrintedCheck = true;
        private string Yes = "Да";
        private string No = "Нет";
        /// <summary>
        /// Decides which family of operations CanExecuteTransaction allows; it is changed through
        /// the Parameters setter.
        /// </summary>
        protected BankTerminalTransactionMode TransactionMode = BankTerminalTransactionMode.OnlySale;
        private bool _isOpen;

        public bool CanExecuteTransaction(TransactionType transactionType)
        {
            // Each group of plain, credit and installment operations is allowed only in its
            // matching mode, so a terminal set to OnlySale rejects every refund and cancel. Types
            // not listed return false.
            switch (transactionType)
            {
                    // типы операций
                case TransactionType.Buy:
                case TransactionType.CreditBuy:
                case TransactionType.InstallmentBuy:
                    return TransactionMode == BankTerminalTransactionMode.OnlySale;
                case TransactionType.Refund:
                case TransactionType.CreditRefund:
                case TransactionType.InstallmentRefund:
                    return TransactionMode == BankTerminalTransactionMode.OnlyRefund;
                case TransactionType.Cancel:
                case TransactionType.CreditCancel:
                case TransactionType.InstallmentCancel:
                    return TransactionMode == BankTerminalTransactionMode.OnlyCancel;
            }
            return false;
        }



        public PaymentParameters ExecuteTransaction(Money summa, PaymentParameters paymentParameters,
                                                    TransactionType transactionType,
                                                    TransactionInfoParameter[] extParameters, decimal currencySum,
                                                    int currencyCode, byte decimalPlace)
        {
        	// Only plain Buy, Refund and Cancel use the collected certificates; credit and
        	// installment types fall through to the plain copy below.
        	switch (transactionType)
            {
                    // типы операций
                case TransactionType.Buy:
                case TransactionType.Refund:
                case TransactionType.Cancel:
                    {
                        // Starts the printable list, and each certificate line below ends with the
                        // same '\x1A' character.
                        string message = string.Format("Погашены следующие сертификаты{0}", '\x1A');
                        PaymentParameters paymentParameters1 = new PaymentParameters(summa, "", "", "", "", transactionType);
                        // Each stored value is an object array whose first item is the amount
                        // credited from that certificate.
                        foreach (KeyValuePair<string, object> parameter in _parameters)
                        {
                            message += string.Format("{0} - {1}{2}", parameter.Key,
                                                     ((Money) ((object[]) parameter.Value)[0]).ToString("C"), '\x1A');
                            // Adds a child entry per certificate with its serial number and its
                            // amount formatted with two decimals; for example, a DecimalAmount of
                            // 4000 divided by 100 gives "40.00".
                            paymentParameters1.ChildPaymentParameters.Add(new PaymentParameters(((Money) ((object[]) parameter.Value)[0]), parameter.Key, (((Money) ((object[]) parameter.Value)[0]).DecimalAmount/(decimal)100).ToString("F2"),
                                                       "", "",
                                                       transactionType));
                        }
                        if (_isPrintedCheck)
                        {
                            OnPrintMessage(message);
                        }
                        // The parent carries the full summa passed in, not the sum of the
                        // children.
                        return paymentParameters1;
                    }
            }
            // For other types, the codes and card number of an earlier payment are carried over
            // when one is supplied; otherwise the fields stay empty.
            if (paymentParameters != null)
                return new PaymentParameters(summa, paymentParameters.ACode, paymentParameters.RCode,
                                               paymentParameters.CardNumber, paymentParameters.MFO, transactionType);


            return new PaymentParameters(summa, "", "", "", "", transactionType);
        }

        /// <summary>
        /// Maps each accepted serial number to an array of the amount credited and the
        /// certificate's full price. It is filled by CheckExtendedParameters and read by
        /// ExecuteTransaction and GetAllPaymentSum.
        /// </summary>
        private readonly Dictionary<string, object> _parameters = new Dictionary<string, object>();
        /// <summary>
        /// The total that the certificates must cover, taken from the receipt when input starts.
        /// </summary>
        private Money _allSum = new Money(0);

        /// <summary>
        /// Sums the credited amounts, not the full prices, so a capped certificate counts only for
        /// the part that was used.
        /// </summary>
        private Money GetAllPaymentSum()
        {
            Money result = new Money(0);
            foreach (KeyValuePair<string, object> parameter in _parameters)
            {
                result += ((Money)((object[])parameter.Value)[0]);
            }
            return result;
        }

        public TransactionInfoParameter[] GetExtendedParameters(TransactionType transactionType)
        {
            // Clearing here makes each new payment start with no certificates, even when the
            // operation type is not supported.
            _parameters.Clear();
            switch (transactionType)
            {
                    // типы операций
                case TransactionType.Buy:        
                case TransactionType.Refund:    
                case TransactionType.Cancel:   
                    // The receipt's payment sum in process becomes the target that later
                    // certificates are checked against.
                    _allSum = CashDeskDomainService.GetUniqueInstance().Market.CurrentReceipt.SumPaymentInProcess;
                    CashDeskDomainService.GetUniqueInstance().BeginFindArt();
                    // Asks for a single required field; CheckExtendedParameters reuses that field
                    // for each next certificate.
                    return new[] { new TransactionInfoParameter(1,string.Format("Сертификат №{0}",1),true) };
            }
            _allSum = new Money(0);
            return new TransactionInfoParameter[0];
        }

        public void CheckExtendedParameters(TransactionInfoParameter[] extParameters, TransactionType transactionType)
        {
            switch (transactionType)
            {
                    // типы операций
                case TransactionType.Buy:
                case TransactionType.Refund:
                case TransactionType.Cancel:
                    {
                        // Every check throws DeviceException, so one bad serial ends the pass,
                        // while certificates accepted earlier in it stay recorded.
                        foreach (TransactionInfoParameter extParameter in extParameters)
                        {
                            if (string.IsNullOrEmpty(extParameter.Value))
                                throw new DeviceException("Серийный номер не заполнен!");
                            if (_parameters.ContainsKey(extParameter.Value))
                                throw new DeviceException("По данному серийному номеру сертификат уже загружен!");
                            Article art;
                            try
                            {
                                // A failed lookup and a null result both become the same "not
                                // found" error.
                                art = CashDeskDomainService.GetUniqueInstance().FindArtExt(extParameter.Value);
                                if (art == null)
                                    throw new Exception();
                            }
                            catch (Exception)
                            {
                                throw new DeviceException("По данному серийному номеру сертификат не найден!");
                            }
                            // The article is accepted only when its PayInstrument number property
                            // equals 1.
                            if (art.Pack.GetNumberProperty(NumProperty.PropertyKey.PayInstrument)==1)
                            {
                                
                                Money currentSum = art.Price;
                                // needSum is what is still owed before this certificate. For
                                // example, with _allSum 100 and a first certificate priced 60,
                                // needSum is 100 and the full 60 is stored.
                                Money needSum = _allSum - GetAllPaymentSum();
                                // When the certificate is worth more than is owed, the user is
                                // warned about the unused part and only the owed part is credited.
                                // For example, a second certificate priced 50 with 40 owed credits
                                // 40 and reports 10 unused.
                                if (needSum < currentSum)
                                {
                                    CashDeskDomainService.GetUniqueInstance().ShowDomainMessage(MessageType.Warning,
                                        string.Format("Осталось неиспользовано по сертификату [{0}] {1}!",
                                                      extParameter.Value, (currentSum - needSum).ToString("C")));
                                    currentSum = needSum;
                                }
                                _parameters.Add(extParameter.Value, new object[] { currentSum, art.Price });
                                // Empties the field and renumbers its caption for the next entry;
                                // after the first certificate, Count is 1, so the caption reads
                                // number 2.
                                extParameter.Value = string.Empty;
                                extParameter.Description = string.Format("Сертификат №{0}", _parameters.Count + 1);
                            }
                            else
                            {
                                throw new DeviceException(string.Format("Товар с кодом {0} не является платежным средством!", extParameter.Value));
                            }

                        }
                        // A DeviceWarning here asks for another certificate and names the sum
                        // still owed, for example 40 after a single 60 certificate toward 100. No
                        // warning means the total is covered.
                        if (_allSum > GetAllPaymentSum())
                            throw new DeviceWarning(string.Format("Введите следующий сертификат. Нужно еще оплатить {0}.",(_allSum-GetAllPaymentSum()).ToString("C")));
                    }
                    break;

            }

        }

        public void Init(int sareaId, int systemId, int currencyId, int deviceId)
        {
        }


        public AccountInfo[] GetAccountsInfo(string cardCode)
        {
            // Card accounts are not supported, so null is returned for any card code.
            return null;
        }

        public void Stop()
        {
            // Sets the stop flag, which Open clears again.
            IsStop = true;
        }

        public bool IsOfflineMode
        {
            get { return false; }
        }

        public void OfflineAuthorization(string authorizationCode)
        {

        }


        public void VirtualPort(string message)
        {

        }

        public event StatusMessageEventHandler StatusMessage;
        public event PrintMessageEventHandler PrintMessage;

        /// <summary>
        /// Raises StatusMessage only when a handler is attached; otherwise the message is dropped.
        /// </summary>
        protected void OnStatusMessage(string message)
        {
            MessageEventArgs e = new MessageEventArgs(message);
            if (StatusMessage != null)
            {
                StatusMessage(this, e);
            }
        }

        protected void OnPrintMessage(string message)
        {
            // Sends a wait notice through StatusMessage before the text goes to PrintMessage
            // handlers.
            OnStatusMessage("Ожидайте! Идет печать чека.");
            MessageEventArgs e = new MessageEventArgs(message);
            if (PrintMessage != null)
            {
                PrintMessage(this, e);
            }
        }

        public void OpenWorkDay()
        {
        }

        public void CloseWorkDay()
        {
        }


        public object ExecuteUserCommand(int commandId, object commandData)
        {
            return null;
        }

        /// <summary>
        /// Exposes the protected mode field read-only through the interface; it is changed only
        /// through the Parameters setter.
        /// </summary>
        BankTerminalTransactionMode IBankTerminal.TransactionMode
        {
            get { return TransactionMode; }
        }

        public void CreateClientWithdraw(Money summa)
        {
            // Client withdrawals always fail with a "not supported" DeviceException.
            throw new DeviceException("Операция не поддерживается!");
        }


        #region SettingsParameters

        /// <summary>
        /// These values are the Parameter keys used by both the getter and the setter of
        /// Parameters, so changing one breaks settings saved under the old key.
        /// </summary>
        protected enum SettingsParameter
        {
            BankName = 1,
            TransactionMode = 2,
            IsPrintedCheck = 3
        }

        #endregion

    }
}
