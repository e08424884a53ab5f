/*
 * Emulates a bank terminal that approves each supported transaction at once, with no port traffic
 * and no waiting. Settings travel through the Parameters property: the getter builds four
 * Parameter entries from the fields, and the setter writes them back by key. The stored
 * transaction mode decides which TransactionType values CanExecuteTransaction accepts.
 * ExecuteTransaction checks that mode, then the discount-block setting against the current
 * receipt, then routes the type to RunTransaction, which builds a PaymentParameters from the
 * amount and the stored mfo. Open, Close and Stop only flip flags, and the open flag is what
 * IsOpened reports.
 */
using System.Collections.Generic;
using System.Text;


using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.Devices;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;

namespace QuaneRen.Devices.BankTerminals
{
    public class BankTerminalEmu : IBankTerminal
    {

        #region Fields

        /// <summary>
        /// Keys that identify each setting in a Parameter array; the setter matches incoming items
        /// on these numbers, so changing one stops arrays built with the old number from being
        /// applied.
        /// </summary>
        protected enum SettingsParameter
        {
            BankName = 1,
            MFO = 2,
            TransactionMode = 4,
            DiscountBlock = 8,
        }

        /// <summary>
        /// Starts empty and changes only through the Parameters setter.
        /// </summary>
        private string bankName = "";
        

        /// <summary>
        /// Set by Stop and cleared by Open.
        /// </summary>
        protected bool isStop;
        /// <summary>
        /// When true, ExecuteTransaction refuses every transaction while the current receipt
        /// carries any discount.
        /// </summary>
        protected bool isBlockDiscount;
        /// <summary>
        /// Chooses the protocol family whose transaction types CanExecuteTransaction accepts; until
        /// the Parameters setter assigns it, it holds the enum's default value.
        /// </summary>
        protected BankTerminalTransactionMode transactionMode;
        protected string mfo = string.Empty;
        /// <summary>
        /// Localized strings loaded once per instance. The DiscountBlock setting is shown and read
        /// back as one of these strings.
        /// </summary>
        protected string yes = BankTerminalStrings.GetString((int)Message.Yes);
        protected string no = BankTerminalStrings.GetString((int)Message.No);
        #endregion

        #region QuaneRen.Devices.IDevice Members

        /// <summary>
        /// Handles no user commands; returns null for any id.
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


        /// <summary>
        /// The getter builds a new list on each read, so editing the returned array changes nothing
        /// until it is assigned back through the setter.
        /// </summary>
        public Parameter[] Parameters
        {
            get 
            {
                List<Parameter> list = new List<Parameter>();
                list.Add(new Parameter((int)SettingsParameter.BankName, bankName, 0, 50, BankTerminalStrings.GetString((int)Message.BankNameDescription)));
                list.Add(new Parameter((int)SettingsParameter.MFO, mfo, 0, 50, BankTerminalStrings.GetString((int)Message.MFODescription)));
                // The mode is exposed as its string form, with the helper's descriptions as the
                // list of allowed choices.
                list.Add(new Parameter((int)SettingsParameter.TransactionMode, BankTerminalHelper.BankTerminalTransactionModeToString(transactionMode), BankTerminalHelper.GetBankTerminalTransactionModeDescriptions(), BankTerminalStrings.GetString((int)Message.TransactionModeDescription)));
                // The yes/no flag is exposed as text, and the two localized strings are its only
                // choices.
                list.Add(new Parameter((int)SettingsParameter.DiscountBlock, isBlockDiscount ? yes : no, new string[] { yes, no }, BankTerminalStrings.GetString((int)Message.DiscountBlock)));
                return list.ToArray();
            }
            set 
            {
                // Items are applied in array order. Unknown keys are skipped, a repeated key
                // leaves the last value, and settings missing from the array keep their current
                // values.
                foreach (Parameter item in value)
                {
                    switch (item.Key)
                    {
                        case (int)SettingsParameter.DiscountBlock:
                            // This is an exact string comparison with the localized yes, so "no",
                            // an empty value or text from another locale all turn the block off.
                            isBlockDiscount = item.StringValue == yes;
                            break;
                        case (int)SettingsParameter.BankName:
                            bankName = item.StringValue;
                            break;
                        case (int)SettingsParameter.MFO:
                            mfo = item.StringValue;
                            break;
                        case (int)SettingsParameter.TransactionMode:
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
            // Returns a new COM port description on each read.
            get { return new Port(PortType.COM_Port); }
        }


        /// <summary>
        /// Поддерживаемые порты
        /// </summary>
        public PortType[] PortTypes { get { return new PortType[] { PortType.COM_Port }; } }


        /// <summary>
        /// Each protocol family has an authorization, a payment and a refund type, and all three
        /// are accepted only when transactionMode names that family. For example, with mode NBU102,
        /// Payment_v_1_02 returns true and Payment returns false. Any other type returns false.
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
            // The type check comes first, so an unsupported type fails before the receipt is
            // looked up.
            if (!CanExecuteTransaction(transactionType))
            {
                throw new DeviceException(BankTerminalStrings.GetString((int)Message.TransactionTypeNotSupport));
            }

            if (isBlockDiscount)
            {
                // Reads the current receipt through the CashDeskDomainService singleton. A total
                // discount of 0.01 throws here, and a discount of 0 lets the transaction go on.
                if (CashDeskDomainService.GetUniqueInstance().Market.CurrentReceipt.TotalDiscount.DecimalAmount > 0)
                {
                    throw new DeviceException(BankTerminalStrings.GetString((int)Message.DiscountBlockMessage));
                }
            }
            // Authorization cases pass false and payment cases pass true. In both, the incoming
            // summa and transactionType are passed through unchanged.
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
                // A refund needs the PaymentParameters of an earlier authorization in the same
                // family. Its result reuses that record's Summa, ignores the summa argument and is
                // typed as that family's payment. A refund of any other kind of original throws.
                // The same pattern repeats for each family below.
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
                // Each type that CanExecuteTransaction accepts has its own case above, so this is
                // reached only if the two lists stop matching.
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
            // No extra data is needed, so a new empty array is returned, and
            // CheckExtendedParameters accepts any input.
            return new TransactionInfoParameter[] {};
        }

        public void CheckExtendedParameters(TransactionInfoParameter[] extParameters, TransactionType transactionType)
        {
        }


        /// <summary>
        /// The emulator needs no setup, so the ids are not used.
        /// </summary>
        public void Init(int sareaId, int systemId, int currencyId, int deviceId)
        {
        }


        public void Stop()
        {
            isStop = true;
        }


        /// <summary>
        /// No port is touched. Open clears a pending stop and marks the device open.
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


        /// <summary>
        /// A fixed identifier string, distinct from the one OfflineBankTerminal returns.
        /// </summary>
        public string DeviceName
        {
            get { return "D06DCC04-D06B-4fbf-ABB6-4C1823EDE993"; }
        }


        public string DeviceFriendlyName
        {
            get { return BankTerminalStrings.GetString((int)Message.BankTerminalEmuFriendlyName); }
        }

        /// <summary>
        /// The emulator is always online, so OfflineAuthorization and VirtualPort do nothing.
        /// </summary>
        public bool IsOfflineMode
        {
            get { return false; }
        }

        public void OfflineAuthorization(string authorizationCode) { }

        public void VirtualPort(string message) { }

        #endregion

        #region QuaneRen.Devices.IBankTerminal Members


        public event StatusMessageEventHandler StatusMessage;
        public event PrintMessageEventHandler PrintMessage;

        /// <summary>
        /// Raises StatusMessage only when there is a subscriber.
        /// </summary>
        protected void OnStatusMessage(string message)
        {
            MessageEventArgs args = new MessageEventArgs(message);
            if (StatusMessage != null)
                StatusMessage(this, args);
        }
        

        /// <summary>
        /// Returns null rather than an empty array.
        /// </summary>
        public AccountInfo[] GetAccountsInfo(string cardCode) { return null; }

        public void OpenWorkDay() { }

        public void CloseWorkDay() { }

        /// <summary>
        /// The same settings are returned for every port type. GetDefaultParameters returns these
        /// current values, not a fixed default set.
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
        /// Linear scan of PortTypes, so only COM_Port returns true.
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
        /// The result carries a new Money built from summa.Amount, empty text fields, the
        /// configured mfo and the given type. The bool argument has no effect here.
        /// </summary>
        private PaymentParameters RunTransaction(Money summa, bool refund, TransactionType transactionType)
        {
            return new PaymentParameters(new Money(summa.Amount), string.Empty, string.Empty, "", this.mfo, transactionType);
        }
        #endregion

        public BankTerminalTransactionMode TransactionMode
        {
            get { return transactionMode; }
        }

        /// <summary>
        /// Выдача наличных клиенту на карту терминалом не выполняется.
        /// </summary>
        public void CreateClientWithdraw(Money summa)
        {
            // Cash withdrawal to a card is refused in every case.
            throw new DeviceException(BankTerminalStrings.GetString((int)Message.TransactionTypeNotSupport));
        }
    }
}
