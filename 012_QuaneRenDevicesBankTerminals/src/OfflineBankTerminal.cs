/*
 * Implements a bank terminal whose transactions wait for an authorization code supplied from
 * outside through OfflineAuthorization. ExecuteTransaction checks the type against the configured
 * transaction mode and routes it to RunTransaction. RunTransaction raises a StatusMessage with the
 * amount, then blocks the calling thread, polling two flags every 50 ms. OfflineAuthorization,
 * which must therefore come from another thread, stores the code and sets one flag so the loop
 * returns a PaymentParameters carrying that code. Stop sets the other flag so the loop throws
 * instead. Settings are read and written through the Parameters property, keyed by
 * SettingsParameter.
 */
using System.Collections.Generic;
using System.Text;

using System.Threading;

using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.Devices;

namespace QuaneRen.Devices.BankTerminals
{
    public class OfflineBankTerminal : IBankTerminal
    {

        #region Fields

        /// <summary>
        /// Keys for the three settings this terminal exposes. There is no discount-block setting
        /// here, so an item with any other key is skipped by the setter.
        /// </summary>
        protected enum SettingsParameter
        {
            BankName = 1,
            MFO = 2,
            TransactionMode = 4,
        }

        private string bankName = "";
        

        /// <summary>
        /// Holds the last code passed to OfflineAuthorization; RunTransaction copies it into its
        /// result.
        /// </summary>
        protected string authorizationCode = "";
        /// <summary>
        /// Set by Stop while RunTransaction polls, which makes the wait end with an exception.
        /// </summary>
        protected bool isStop;
        /// <summary>
        /// Set by OfflineAuthorization and cleared at the start of each RunTransaction, so the code
        /// that ends a wait is one delivered during that wait.
        /// </summary>
        protected bool isOfflineAuthorization;
        /// <summary>
        /// Selects which protocol family of transaction types CanExecuteTransaction accepts.
        /// </summary>
        protected BankTerminalTransactionMode transactionMode;
        protected string mfo = string.Empty;
        protected string yes = BankTerminalStrings.GetString((int)Message.Yes);
        protected string no = BankTerminalStrings.GetString((int)Message.No);
        #endregion

        #region QuaneRen.Devices.IDevice Members

        /// <summary>
        /// No user commands are handled; null is returned.
        /// </summary>
        public object ExecuteUserCommand(int commandId, object commandData)
        {
            return null;
        }

        #endregion

        #region IBankTerminal Members

        public string BankName
        {
            get { return bankName; }
        }


        public Parameter[] Parameters
        {
            get 
            {
                // A new list is built on each read, so the caller gets a snapshot of the current
                // fields.
                List<Parameter> list = new List<Parameter>();
                list.Add(new Parameter((int)SettingsParameter.BankName, bankName, 0, 50, BankTerminalStrings.GetString((int)Message.BankNameDescription)));
                list.Add(new Parameter((int)SettingsParameter.MFO, mfo, 0, 50, BankTerminalStrings.GetString((int)Message.MFODescription)));
                list.Add(new Parameter((int)SettingsParameter.TransactionMode, BankTerminalHelper.BankTerminalTransactionModeToString(transactionMode), BankTerminalHelper.GetBankTerminalTransactionModeDescriptions(), BankTerminalStrings.GetString((int)Message.TransactionModeDescription)));
                return list.ToArray();
            }
            set 
            {
                // Applied in array order; a repeated key keeps its last value and settings absent
                // from the array stay unchanged.
                foreach (Parameter item in value)
                {
                    switch (item.Key)
                    {
                        case (int)SettingsParameter.BankName:
                            bankName = item.StringValue;
                            break;
                        case (int)SettingsParameter.MFO:
                            mfo = item.StringValue;
                            break;
                        case (int)SettingsParameter.TransactionMode:
                            // The text is converted back to a mode by the helper that also
                            // produced the getter's string form.
                            transactionMode = BankTerminalHelper.StringToBankTerminalTransactionMode(item.StringValue);
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// Устройство требует порт
        /// </summary>
        public Port DefaultPort
        {
            // A new COM port description is created on each read.
            get { return new Port(PortType.COM_Port); }
        }


        /// <summary>
        /// Поддерживаемые порты
        /// </summary>
        public PortType[] PortTypes { get { return new PortType[] { PortType.COM_Port }; } }


        /// <summary>
        /// True only when the type belongs to the family named by transactionMode. For example,
        /// with VeriFone20 set, Refund_v_VeriFone20 is accepted and Refund_v_3_02 is not. Types
        /// outside the listed families return false.
        /// </summary>
        public bool CanExecuteTransaction(TransactionType transactionType)
        {
            #region
            switch (transactionType)
            {
                case TransactionType.Payment:
                case TransactionType.Refund:
                case TransactionType.Authorization:
                    return transactionMode == BankTerminalTransactionMode.NBU106;
                case TransactionType.Payment_v_1_02:
                case TransactionType.Refund_v_1_02:
                case TransactionType.Authorization_v_1_02:
                    return transactionMode == BankTerminalTransactionMode.NBU102;
                case TransactionType.Authorization_v_3_02:
                case TransactionType.Payment_v_3_02:
                case TransactionType.Refund_v_3_02:
                    return transactionMode == BankTerminalTransactionMode.NBU302;
                case TransactionType.Authorization_v_VeriFone20:
                case TransactionType.Payment_v_VeriFone20:
                case TransactionType.Refund_v_VeriFone20:
                    return transactionMode == BankTerminalTransactionMode.VeriFone20;
                case TransactionType.Authorization_v_Bankomsvjas_JP1_2:
                case TransactionType.Payment_v_Bankomsvjas_JP1_2:
                case TransactionType.Refund_v_Bankomsvjas_JP1_2:
                    return transactionMode == BankTerminalTransactionMode.Bankomsvjas_JP1_2;
                case TransactionType.Authorization_v_VeriFoneMMC_EMV656_Moldavia:
                case TransactionType.Payment_v_VeriFoneMMC_EMV656_Moldavia:
                case TransactionType.Refund_v_VeriFoneMMC_EMV656_Moldavia:
                    return transactionMode == BankTerminalTransactionMode.VeriFoneMMC_EMV656_Moldavia;
                default:
                    return false;
            }
            #endregion
        }

        /// <summary>
        /// Выполняет транзакцию
        /// </summary>
        /// <param name="summa">Сумма транзакции</param>
        /// <param name="paymentParameters"></param>
        /// <param name="transactionType">Тип транзакции</param>
        /// <param name="extParameters">Доп. параметры с которыми нужно выполнить транзакцию</param>
        /// <param name="currencySum"></param>
        /// <param name="currencyCode"></param>
        /// <param name="decimalPlace"></param>
        /// <returns></returns>
        public PaymentParameters ExecuteTransaction(Money summa, PaymentParameters paymentParameters, TransactionType transactionType, TransactionInfoParameter[] extParameters, decimal currencySum, int currencyCode, byte decimalPlace)
        {
            #region
            // Rejects the type before any status message is raised or any wait begins.
            if (!CanExecuteTransaction(transactionType))
            {
                throw new DeviceException(BankTerminalStrings.GetString((int)Message.TransactionTypeNotSupport));
            }
            // Each authorization and payment goes straight into the blocking wait with its own
            // amount and type, so the call returns only after a code or a stop.
            switch (transactionType)
            {
                case TransactionType.Authorization:
                    return RunTransaction(summa, false, transactionType);
                case TransactionType.Payment:
                    return RunTransaction(summa, true, transactionType);
                case TransactionType.Authorization_v_1_02:
                    return RunTransaction(summa, false, transactionType);
                case TransactionType.Payment_v_1_02:
                    return RunTransaction(summa, true, transactionType);
                case TransactionType.Authorization_v_3_02:
                    return RunTransaction(summa, false, transactionType);
                case TransactionType.Payment_v_3_02:
                    return RunTransaction(summa, true, transactionType);
                case TransactionType.Authorization_v_VeriFone20:
                    return RunTransaction(summa, false, transactionType);
                case TransactionType.Payment_v_VeriFone20:
                    return RunTransaction(summa, true, transactionType);
                case TransactionType.Authorization_v_Bankomsvjas_JP1_2:
                    return RunTransaction(summa, false, transactionType);
                case TransactionType.Payment_v_Bankomsvjas_JP1_2:
                    return RunTransaction(summa, true, transactionType);
                case TransactionType.Authorization_v_VeriFoneMMC_EMV656_Moldavia:
                    return RunTransaction(summa, false, transactionType);
                case TransactionType.Payment_v_VeriFoneMMC_EMV656_Moldavia:
                    return RunTransaction(summa, true, transactionType);
                // A refund is allowed only against an earlier authorization of the same family. It
                // waits for a code under that family's payment type, using the original record's
                // Summa rather than the summa argument.
                case TransactionType.Refund:
                    if (paymentParameters.TransactionType == TransactionType.Authorization)
                    {
                        return RunTransaction(paymentParameters.Summa, true, TransactionType.Payment);
                    }
                    else
                    {
                        throw new DeviceException(BankTerminalStrings.GetString((int)Message.TransactionTypeNotSupport));
                    }
                case TransactionType.Refund_v_1_02:
                    if (paymentParameters.TransactionType == TransactionType.Authorization_v_1_02)
                    {
                        return RunTransaction(paymentParameters.Summa, true, TransactionType.Payment_v_1_02);
                    }
                    else
                    {
                        throw new DeviceException(BankTerminalStrings.GetString((int)Message.TransactionTypeNotSupport));
                    }
                case TransactionType.Refund_v_3_02:
                    if (paymentParameters.TransactionType == TransactionType.Authorization_v_3_02)
                    {
                        return RunTransaction(paymentParameters.Summa, true, TransactionType.Payment_v_3_02);
                    }
                    else
                    {
                        throw new DeviceException(BankTerminalStrings.GetString((int)Message.TransactionTypeNotSupport));
                    }
                case TransactionType.Refund_v_VeriFone20:
                    if (paymentParameters.TransactionType == TransactionType.Authorization_v_VeriFone20)
                    {
                        return RunTransaction(paymentParameters.Summa, true, TransactionType.Payment_v_VeriFone20);
                    }
                    else
                    {
                        throw new DeviceException(BankTerminalStrings.GetString((int)Message.TransactionTypeNotSupport));
                    }
                case TransactionType.Refund_v_Bankomsvjas_JP1_2:
                    if (paymentParameters.TransactionType == TransactionType.Authorization_v_Bankomsvjas_JP1_2)
                    {
                        return RunTransaction(paymentParameters.Summa, true, TransactionType.Payment_v_Bankomsvjas_JP1_2);
                    }
                    else
                    {
                        throw new DeviceException(BankTerminalStrings.GetString((int)Message.TransactionTypeNotSupport));
                    }
                case TransactionType.Refund_v_VeriFoneMMC_EMV656_Moldavia:
                    if (paymentParameters.TransactionType == TransactionType.Authorization_v_VeriFoneMMC_EMV656_Moldavia)
                    {
                        return RunTransaction(paymentParameters.Summa, true, TransactionType.Payment_v_VeriFoneMMC_EMV656_Moldavia);
                    }
                    else
                    {
                        throw new DeviceException(BankTerminalStrings.GetString((int)Message.TransactionTypeNotSupport));
                    }
                // Every type accepted by CanExecuteTransaction has a case above, so this only
                // catches a type added to one list but not the other.
                default:
                    throw new DeviceException(BankTerminalStrings.GetString((int)Message.TransactionTypeNotSupport));
            }
            #endregion
        }

        /// <summary>
        /// Дополнительные параметры необходмые банковскому терминалу при выполнении транзакции (Вернет пустой массив)
        /// </summary>
        /// <param name="transactionType"></param>
        /// <returns></returns>
        public TransactionInfoParameter[] GetExtendedParameters(TransactionType transactionType)
        {
            // No extra data is requested, and CheckExtendedParameters accepts anything.
            return new TransactionInfoParameter[] {};
        }

        public void CheckExtendedParameters(TransactionInfoParameter[] extParameters, TransactionType transactionType)
        {
        }


        /// <summary>
        /// Nothing to initialize; the ids are ignored.
        /// </summary>
        public void Init(int sareaId, int systemId, int currencyId, int deviceId)
        {
        }


        /// <summary>
        /// Only sets the flag. A transaction in progress sees it on its next 50 ms poll, but a stop
        /// issued before RunTransaction starts is cleared by that method.
        /// </summary>
        public void Stop()
        {
            isStop = true;
        }


        /// <summary>
        /// The port is not used. Open clears a stale stop and marks the device open.
        /// </summary>
        public void Open(Port port)
        {
            isStop = false;
            isOpen = true;
        }


        public void Close()
        {
            isOpen = false;
        }


        public string DeviceName
        {
            // A fixed identifier string, distinct from the emulator's.
            get { return "88A19917-6EC1-421e-82A8-2F42B16B6CC0"; }
        }


        public string DeviceFriendlyName
        {
            get { return BankTerminalStrings.GetString((int)Message.OfflineBankTerminalFriendlyName); }
        }

        /// <summary>
        /// Reports offline mode so callers know transactions complete through OfflineAuthorization.
        /// </summary>
        public bool IsOfflineMode
        {
            get { return true; }
        }

        /// <summary>
        /// Ends a waiting RunTransaction with the given code. A code sent when nothing is waiting
        /// is overwritten in effect, because the next RunTransaction clears the flag before
        /// polling.
        /// </summary>
        public void OfflineAuthorization(string authorizationCode)
        {
            // The code is stored before the flag, which the waiting transaction polls.
            this.authorizationCode = authorizationCode;
            isOfflineAuthorization = true;
        }

        public void VirtualPort(string message) { }

        #endregion

        #region QuaneRen.Devices.IBankTerminal Members


        public event StatusMessageEventHandler StatusMessage;
        public event PrintMessageEventHandler PrintMessage;

        /// <summary>
        /// Raises StatusMessage only if there is a subscriber.
        /// </summary>
        protected void OnStatusMessage(string message)
        {
            MessageEventArgs args = new MessageEventArgs(message);
            if (StatusMessage != null)
                StatusMessage(this, args);
        }
        

        /// <summary>
        /// Returns null, not an empty array.
        /// </summary>
        public AccountInfo[] GetAccountsInfo(string cardCode) { return null; }

        public void OpenWorkDay() { }

        public void CloseWorkDay() { }

        /// <summary>
        /// The port type does not change the result, and GetDefaultParameters returns the current
        /// values rather than a separate default set.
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
        /// Scans PortTypes; only COM_Port matches.
        /// </summary>
        public bool IsPortSupported(PortType portType)
        {
            foreach (PortType item in this.PortTypes)
            {
                if (item == portType)
                    return true;
            }

            return false;
        }

        public bool IsOpened
        {
            get { return this.isOpen; }
        }

        #endregion

        #region Private members
        private bool isOpen = false;
        

        /// <summary>
        /// The bool only chooses the status text: true selects the RefundOffline message and false
        /// the PaymentOffline one, each formatted with the amount via "C". Payment and refund paths
        /// pass true; authorizations pass false.
        /// </summary>
        private PaymentParameters RunTransaction(Money summa, bool refund, TransactionType transactionType)
        {
            // Both flags are reset so that a stop or code left over from an earlier transaction
            // cannot end this one immediately.
            isStop = false;
            isOfflineAuthorization = false;

            if (refund) OnStatusMessage(string.Format(BankTerminalStrings.GetString((int)Message.RefundOffline), summa.ToString("C")));
            else OnStatusMessage(string.Format(BankTerminalStrings.GetString((int)Message.PaymentOffline), summa.ToString("C")));

            // There is no timeout: the loop runs until Stop or OfflineAuthorization is called.
            // Because the stop check runs first, a stop wins if both flags are set between polls.
            while (true)
            {
                if (isStop) //Операция прервана.
                {
                    throw new DeviceException(BankTerminalStrings.GetString((int)Message.OperBreak));
                }

                if (isOfflineAuthorization)
                {
                    // Returns the caller's Money value as given, together with the stored code,
                    // the mfo and the transaction type.
                    return new PaymentParameters(summa, authorizationCode, string.Empty, "", this.mfo, transactionType);
                }
                // The 50 ms sleep keeps polling cheap and limits the delay after Stop or
                // OfflineAuthorization to about one interval.
                Thread.Sleep(50);
            }
        }
        #endregion



        public BankTerminalTransactionMode TransactionMode
        {
            get { return transactionMode; }
        }

        /// <summary>
        /// Cash withdrawal to a client's card needs the bank; the offline terminal does not do it.
        /// </summary>
        public void CreateClientWithdraw(Money summa)
        {
            // The offline terminal refuses this request every time with the unsupported-type
            // message.
            throw new DeviceException(BankTerminalStrings.GetString((int)Message.TransactionTypeNotSupport));
        }
    }
}
