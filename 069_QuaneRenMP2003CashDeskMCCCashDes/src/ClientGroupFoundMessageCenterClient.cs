/*
 * Shows configured messages when the client on the receipt's discount belongs to one of the
 * configured client groups. InitSubsystem splits each parameter's comma-separated condition into
 * one MessageParam per group code. CheckEvent compares the discount client's ClientGroupId with
 * each code and fills the message with the client name and the receipt barcode. No state is kept
 * between calls, so every listed event that matches shows the messages again.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.CompilerServices;

using QuaneRen.MP2003.Globals.CashDesk.MessageService;
using QuaneRen.MP2003.Globals.CashDesk;

using QuaneRen.MP2003.CashDesk.CashDeskSys.MessageService;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.CashDesk.CashDeskSys.CashDeskEventService;

namespace QuaneRen.MP2003.CashDesk.MCCCashDeskStd
{
    public class ClientGroupFoundMessageCenterClient : MessageCenterClient<ClientGroupFoundMessageCenterClient.MessageParam>, ICashDeskMessageClient
    {
        #region Соедржит описание параметра
         /// <summary>
         /// Holds one client group code, so a condition "2,6" becomes two params with the same
         /// text.
         /// </summary>
         public class MessageParam : MessageParamBase
        {
             #region Конструкторы
            public MessageParam() : base() { }
            /// <summary>
            /// The code goes to string and back through Parse, so 6 is stored as "6" and read back
            /// as 6.
            /// </summary>
            public MessageParam(int condition, string text) 
            {
                this.Text = text;
                 this.Parse(condition.ToString());   
            }
            #endregion
 
             #region Публичные поля только для чтения

              /// <summary>
              /// Код группы клиента
              /// </summary>
              public int ClntGrpCode
              {
                  get { return clntGrpCode; }
              }
              #endregion

            #region MessageParamBase Members

            /// <summary>
            /// int.Parse throws on text that is not a single number. InitSubsystem checks each code
            /// with TryParse before constructing.
            /// </summary>
            public override void Parse(string condition)
            {
                this.clntGrpCode = int.Parse(condition);
            }
            #endregion

            int clntGrpCode
            ;
        }
        #endregion

        /// <summary>
        /// Tag key under which the client's name is passed to ParseMessageString.
        /// </summary>
        const string clientNameTag = "Client";

        #region Обязательная информация

        public string ClientName
        {
            get { return CultureStrings.MCCClientGroupFoundName; }
        }

        public override Guid ClientId
        {
            get { return new Guid("{DDCD0086-CFE4-48b3-A907-31441FA5904C}"); }
        }

        public override Dictionary<string, string> InputSubsystemsInfo
        {
            get
            {
                Dictionary<string, string> result = new Dictionary<string, string>();
                result.Add("BottomLine", CultureStrings.MCCClientGroupFoundBottomComment);
                result.Add("PaymentWindow", CultureStrings.MCCClientGroupFoundBottomComment);
                result.Add("ReceiptPrint", CultureStrings.MCCClientGroupFoundBottomComment);
                result.Add("ReceiptSecondaryPrint", CultureStrings.MCCClientGroupFoundSecondaryPrintBottomComment);
                return result;
            }
        }
        #endregion

        #region Логика для работы параметров подсистем
        /// <summary>
        /// The list is cleared first, then the method returns false for an unknown subsystem name
        /// or when no code parses. For example, "2, 6,q" gives params 2 and 6.
        /// </summary>
        protected override bool InitSubsystem(string inputSubsystem, List<MessageParam> messages, CashDeskMessageClientParam[] parameters)
        {
            messages.Clear();
            if (!this.InputSubsystemsInfo.ContainsKey(inputSubsystem))
                return false;

            foreach (CashDeskMessageClientParam param in parameters)
            {
                int clntGrpCode;
                foreach (string condition in param.Condition.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    if(int.TryParse(condition, out clntGrpCode))
                        messages.Add(new MessageParam(clntGrpCode, param.Text));
            }

            return messages.Count > 0;
        }
        #endregion

        #region Преобразование строки сообщения
        /// <summary>
        /// The client name is always tagged, while the barcode is tagged under "ReceipNumber" only
        /// when a receipt is passed.
        /// </summary>
        MessageInfo ParseMessageStirng(string message, Client client, Receipt receipt)
        {
            Dictionary<string, string> tags = new Dictionary<string, string>();
            tags.Add(clientNameTag, client.ClientName);
            if (receipt != null)
                tags.Add("ReceipNumber", receipt.ReceiptBarcode);
            return this.ParseMessageString(message, tags, receipt);
        }
        #endregion

        #region Обязательные события
        protected override CashDeskEvents[] BottomLineEvents
        {
            get { return new CashDeskEvents[] { CashDeskEvents.Cash_discount_changed }; }
        }

        /// <summary>
        /// The payment window also reacts to entering payment mode, so its messages show there when
        /// the cashier switches to payment.
        /// </summary>
        protected override CashDeskEvents[] PaymentWindowEvents
        {
            get { return new CashDeskEvents[] { CashDeskEvents.Cash_discount_changed, CashDeskEvents.Receipt_enter_payment_mode }; }
        }
        #endregion

        #region Проверка событий

        /// <summary>
        /// The method is synchronized on the instance. When the flag is true, the receipt must be
        /// in payment mode. Without a discount or without a client on it, the result is empty. One
        /// message is added for each param whose code equals the client's group, so a code listed
        /// twice gives two messages.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected override MessageInfo[] CheckEvent(ICashDeskMessage msgSubsystem, CashDeskEvents eventCode, Hashtable parameters, IEnumerable<MessageParam> subsystemMessages, IEnumerable<CashDeskEvents> events, bool receiptMustBeInPaymentMode)
        {
            List<MessageInfo> result = new List<MessageInfo>();

            if (new List<CashDeskEvents>(events).Contains(eventCode))
                if (parameters.Contains(CashDeskEventInfo.Receipt))
                {
                    Receipt receipt = parameters[CashDeskEventInfo.Receipt] as Receipt;
                    if (receipt != null)
                        if (!receiptMustBeInPaymentMode || receipt.IsPaymentMode)
                            if (receipt.ReceiptDiscount != null && receipt.ReceiptDiscount.Client != null)
                                foreach (MessageParam clntGrp in subsystemMessages)
                                    if (receipt.ReceiptDiscount.Client.ClientGroupId == clntGrp.ClntGrpCode)
                                        result.Add(this.ParseMessageStirng(clntGrp.Text, receipt.ReceiptDiscount.Client, receipt));
                }

            return result.ToArray();
        }
        #endregion

        #region ICashDeskMessageClient Members
        ICashDeskMessageClientParamLoader ICashDeskMessageClient.ParametersLoader
        {
            get
            {
                return base.ParametersLoader;
            }
            set
            {
                base.ParametersLoader = value;
            }
        }
        #endregion
    }
}
