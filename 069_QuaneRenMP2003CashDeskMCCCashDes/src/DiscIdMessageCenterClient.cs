/*
 * Issues receipt messages when the receipt's active discount is one listed in a message's
 * condition. CheckEvent receives the subsystem, the event, its parameter table and the configured
 * messages. The per-receipt dictionary records which messages each subsystem has already issued,
 * so repeated events for one receipt do not reissue them. The nested MessageParam turns a
 * condition into a list of discount ids, and matched text goes through ParseMessageStirng together
 * with the receipt barcode. Cancelling a receipt drops its record, while payment-window print end
 * and receipt close empty the matching subsystem lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using QuaneRen.MP2003.CashDesk.CashDeskSys.MessageService;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;

using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Globals.CashDesk.CashDeskParams;
using QuaneRen.MP2003.Globals.CashDesk.MessageService;

namespace QuaneRen.MP2003.CashDesk.MCCCashDeskStd
{
    /// <summary>
    /// Выдача информационного сообщения на основе скидок
    /// </summary>
    public class DiscIdMessageCenterClient : MessageCenterClient<DiscIdMessageCenterClient.MessageParam>, ICashDeskMessageClient
    {
        #region ICashDeskMessageClient Members

        public string ClientName
        {
            get { return CultureStrings.MCCDiscIdName; }
        }

        public override Guid ClientId
        {
            get
            {
                // A new Guid is built on each read, but its value is the same every time.
                return new Guid("{557F2C6B-6636-4bd0-9F5B-D333BBCA6662}");
            }
        }

        /// <summary>
        /// Описание препроцессоров для входных подсистем информационных сообщений
        /// </summary>
        public override Dictionary<string, string> InputSubsystemsInfo
        {
            get
            {
                // A fresh dictionary is built on each read. BottomLine, PaymentWindow and
                // ReceiptPrint share one description, and ReceiptSecondaryPrint has its own.
                var info = new Dictionary<string, string>();
                info.Add("BottomLine", CultureStrings.MCCDiscIdBottomComment);
                info.Add("PaymentWindow", CultureStrings.MCCDiscIdBottomComment);
                info.Add("ReceiptPrint", CultureStrings.MCCDiscIdBottomComment);
                info.Add("ReceiptSecondaryPrint", CultureStrings.MCCDiscIdSecondaryPrintBottomComment);
                return info;
            }
        }
        
        #endregion

        ICashDeskMessageClientParamLoader ICashDeskMessageClient.ParametersLoader
        {
            // This explicit interface member forwards to the base class property, so both views
            // read and write the same loader.
            get { return base.ParametersLoader; }
            set { base.ParametersLoader = value; }
        }

        /// <summary>
        /// Запись о каждом из текущих чеков, о каждой из требуемых ей подсистем, 
        /// о выданых сообщениях в этих подсистемах
        /// </summary>
        Dictionary<int, Dictionary<ICashDeskMessage, List<MessageParam>>> receipts = new Dictionary<int, Dictionary<ICashDeskMessage, List<MessageParam>>>();

        /// <summary>
        /// Проверяет необходимость выдачи сообщения
        /// </summary>
        /// <param name="msgSubsystem">требуемая подсистема выдачи сообщений</param>
        /// <param name="eventCode">обрабатываемое событие</param>
        /// <param name="parameters">параметры обрабатываемого события</param>
        /// <param name="subsystemMessages">доступные сообщения</param>
        /// <param name="events">обрабатываемые события</param>
        /// <param name="receiptMustBeInPaymentMode">чек должен быть в режиме оплаты</param>
        /// <returns>массив сообщений</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected override MessageInfo[] CheckEvent(ICashDeskMessage msgSubsystem,
            CashDeskEvents eventCode,
            Hashtable parameters,
            IEnumerable<MessageParam> subsystemMessages,
            IEnumerable<CashDeskEvents> events,
            bool receiptMustBeInPaymentMode)
        {
            // The method is marked Synchronized, so each call holds the instance lock and only one
            // call at a time changes receipts.
            List<MessageInfo> messages = new List<MessageInfo>();

            // Cancel passes even when it is not in events, so a cancelled receipt's record is
            // dropped whatever events this subsystem lists. Any other event must appear in the
            // list.
            if (new List<CashDeskEvents>(events).Contains(eventCode) || eventCode == CashDeskEvents.EVENT_RECEIPT_CANCEL)
            {
                if (parameters.Contains(CashDeskEventInfo.Receipt))
                {
                    // The as-cast gives null for a value that is not a Receipt. In that case
                    // nothing happens and an empty array is returned.
                    Receipt receipt = parameters[CashDeskEventInfo.Receipt] as Receipt;
                    if (receipt != null)
                    {
                        if (eventCode == CashDeskEvents.EVENT_RECEIPT_CANCEL)
                        {
                            // The payment-mode check is skipped on cancel. Remove on a
                            // SystemNumber that was never recorded does nothing.
                            receipts.Remove(receipt.SystemNumber);
                        }
                        else
                        {
                            // When receiptMustBeInPaymentMode is true, a receipt outside payment
                            // mode gets no messages and no state change.
                            if (!receiptMustBeInPaymentMode || receipt.IsPaymentMode)
                            {
                                //Если событие - печать (слип или нормальная печать), то сообщения обнуляются                            
                                if (eventCode == CashDeskEvents.EVENT_RECEIPT_PAYMENT_WINDOW_PRINT_END && receipts.ContainsKey(receipt.SystemNumber))
                                {
                                    // This clearing comes before the matching loop. So on
                                    // EVENT_RECEIPT_PAYMENT_WINDOW_PRINT_END in the payment-window
                                    // subsystem, the same messages can be issued again within this
                                    // call.
                                    receipts[receipt.SystemNumber][PaymentWindowMessageSubsystem].Clear();
                                }
                                if (eventCode == CashDeskEvents.EVENT_RECEIPT_CLOSE && receipts.ContainsKey(receipt.SystemNumber))
                                {
                                    // The close branches run only when the caller's events include
                                    // EVENT_RECEIPT_CLOSE. They empty both print lists but leave
                                    // the receipt's entry in place.
                                    receipts[receipt.SystemNumber][ReceiptPrintMessageSubsystem].Clear();
                                }

                                if (eventCode == CashDeskEvents.EVENT_RECEIPT_CLOSE && receipts.ContainsKey(receipt.SystemNumber))
                                {
                                    receipts[receipt.SystemNumber][ReceiptSecondaryPrintMessageSubsystem].Clear();
                                }

                                // The entry gets all four subsystem lists at once, so the lookup
                                // by msgSubsystem below finds a list whenever msgSubsystem equals
                                // one of these four. Any other key throws KeyNotFoundException.
                                if (!receipts.ContainsKey(receipt.SystemNumber))
                                {
                                    Dictionary<ICashDeskMessage, List<MessageParam>> sybsysMessages = new Dictionary<ICashDeskMessage, List<MessageParam>>();
                                    sybsysMessages.Add(BottomLineMessageSubsystem, new List<MessageParam>());
                                    sybsysMessages.Add(PaymentWindowMessageSubsystem, new List<MessageParam>());
                                    sybsysMessages.Add(ReceiptPrintMessageSubsystem, new List<MessageParam>());
                                    sybsysMessages.Add(ReceiptSecondaryPrintMessageSubsystem, new List<MessageParam>());
                                    receipts.Add(receipt.SystemNumber, sybsysMessages);
                                }
                                //если сообщений требуемой мс подходят доступным сообщениям
                                foreach (MessageParam message in subsystemMessages)
                                {
                                    // A message is issued only if the discount is active and
                                    // present, its DiscId is in the message's list, and this
                                    // subsystem has not recorded it yet. For example, with
                                    // condition "3,8" and DiscId 8, the message is issued on the
                                    // first matching event and skipped afterwards until its list
                                    // is cleared.
                                    if (receipt.ReceiptDiscountActive && receipt.ReceiptDiscount != null &&
                                        message.CheckDisc(receipt.ReceiptDiscount.DiscId) &&
                                        !receipts[receipt.SystemNumber][msgSubsystem].Contains(message))
                                    {
                                        receipts[receipt.SystemNumber][msgSubsystem].Add(message);
                                        messages.Add(ParseMessageStirng(message.Text, receipt));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return messages.ToArray();
        }

        private MessageInfo ParseMessageStirng(string message, Receipt receipt)
        {
            var dict = new Dictionary<string, string>();
            // The key keeps the spelling ReceipNumber and holds the receipt barcode, not the
            // SystemNumber used to key receipts.
            dict.Add("ReceipNumber", receipt.ReceiptBarcode);

            return ParseMessageString(message, dict, receipt);
        }

        /// <summary>
        /// События по которым может быть выдано сообщение при использовании подсистемы SubsysInfo.BOTTOM_LINE
        /// </summary>
        protected override CashDeskEvents[] BottomLineEvents
        {
            // Only the sum recalculation notification can trigger bottom-line messages.
            get { return new[] { CashDeskEvents.EVENT_RECALC_SUM_NOTIFY }; }
        }

        /// <summary>
        /// События по которым может быть выдано сообщение при использовании подсистемы SubsysInfo.PAYMENT_WINDOW
        /// </summary>
        protected override CashDeskEvents[] PaymentWindowEvents
        {
            // Print end is listed here as well, so that event both clears the payment-window list
            // and lets its messages be issued again in the same call.
            get { return new[] {CashDeskEvents.EVENT_RECALC_SUM_NOTIFY, CashDeskEvents.EVENT_RECEIPT_PAYMENT_WINDOW_PRINT_END}; }
        }

        /// <summary>
        /// Переопределенный класс предметной области с инструментом для хранения/сравнения скидок из БД
        /// </summary>
        public class MessageParam : MessageParamBase
        {
            const string discSeparator = ",";
            /// <summary>
            /// Parse appends to this list without clearing it, so parsing twice keeps the ids from
            /// both conditions.
            /// </summary>
            List<int> discounts = new List<int>();

            public MessageParam() { }

            public override void Parse(string condition)
            {
                int discId;
                // Only the comma-separated parts that int.TryParse accepts are kept. For example,
                // "5, 12,x" gives 5 and 12, because TryParse allows surrounding spaces. An empty
                // condition gives no ids, so the message never matches, and a null condition
                // throws.
                foreach (string part in condition.Split(discSeparator.ToCharArray()))
                {
                    if (int.TryParse(part, out discId))
                    {
                        discounts.Add(discId);
                    }
                }
            }

            public bool CheckDisc(int discId)
            {
                // This is a linear search, so duplicate ids in the condition do no harm.
                return discounts.Contains(discId);
            }
        }
    }
}
