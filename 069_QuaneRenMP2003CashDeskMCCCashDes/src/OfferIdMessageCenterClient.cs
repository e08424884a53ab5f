/*
 * Issues receipt messages when a non-cancelled item on the receipt carries an offer id listed in a
 * message's condition. For each receipt SystemNumber, CheckEvent keeps a list of already-issued
 * messages for each of four subsystems. As a result, a message appears once per subsystem until
 * that list is emptied. Cancelling a receipt drops its record, and payment-window print end and
 * receipt close empty the matching lists. The nested MessageParam turns the comma-separated
 * condition into offer ids, and issued text passes through ParseMessageStirng with the receipt
 * barcode.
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
    /// Выдача информационного сообщения на основе текущих товаров чека
    /// </summary>
    public class OfferIdMessageCenterClient : MessageCenterClient<OfferIdMessageCenterClient.MessageParam>, ICashDeskMessageClient
    {
        #region ICashDeskMessageClient Members

        public string ClientName
        {
            get { return CultureStrings.MCCOfferIdName;}
        }

        public override Guid ClientId
        {
            get
            {
                // The value is the same on every read, even though a new Guid object is created
                // each time.
                return new Guid("{E0E97CB0-4B55-4554-99B1-CDF6B7865795}");
            }
        }

        /// <summary>
        /// Описание препроцессоров для входных подсистем информационных сообщений
        /// </summary>
        public override Dictionary<string, string> InputSubsystemsInfo
        {
            get
            {
                // A new dictionary is built per read. The three main subsystems share the bottom
                // comment text, and the secondary print subsystem gets its own.
                var info = new Dictionary<string, string>();
                info.Add("BottomLine", CultureStrings.MCCOfferIdBottomComment);
                info.Add("PaymentWindow", CultureStrings.MCCOfferIdBottomComment);
                info.Add("ReceiptPrint", CultureStrings.MCCOfferIdBottomComment);
                info.Add("ReceiptSecondaryPrint", CultureStrings.MCCOfferIdSecondaryPrintBottomComment);
                return info;
            }
        }

        #endregion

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
      
            // MethodImplOptions.Synchronized locks the instance for the whole call, so changes to
            // receipts from concurrent calls are serialized.
            List<MessageInfo> messages = new List<MessageInfo>();

            // EVENT_RECEIPT_CANCEL is accepted even when it is not in events, so a receipt's
            // record can be removed in any subsystem. Other events must be listed.
            if (new List<CashDeskEvents>(events).Contains(eventCode) || eventCode == CashDeskEvents.EVENT_RECEIPT_CANCEL)
            {
                if (parameters.Contains(CashDeskEventInfo.Receipt))
                {
                    // A missing or non-Receipt value leaves receipts untouched, and the call
                    // returns an empty array.
                    Receipt receipt = parameters[CashDeskEventInfo.Receipt] as Receipt;
                    if (receipt != null)
                    {
                        if (eventCode == CashDeskEvents.EVENT_RECEIPT_CANCEL)
                        {
                            // Remove ignores unknown numbers, and cancel is handled before the
                            // payment-mode check.
                            receipts.Remove(receipt.SystemNumber);
                        }
                        else
                        {
                            // If payment mode is required and the receipt is not in it, the call
                            // returns without changing any state.
                            if (!receiptMustBeInPaymentMode || receipt.IsPaymentMode)
                            {
                                //Если событие - печать (слип или нормальная печать), то сообщения обнуляются
                                if (eventCode == CashDeskEvents.EVENT_RECEIPT_PAYMENT_WINDOW_PRINT_END && receipts.ContainsKey(receipt.SystemNumber))
                                {
                                    // Clearing happens before matching. On print end in the
                                    // payment-window subsystem, messages already shown there can
                                    // therefore be issued again in the same call.
                                    receipts[receipt.SystemNumber][PaymentWindowMessageSubsystem].Clear();
                                }
                                // These close branches can only run when events contains
                                // EVENT_RECEIPT_CLOSE. They empty the print and secondary print
                                // lists but keep the receipt's entry.
                                if (eventCode == CashDeskEvents.EVENT_RECEIPT_CLOSE && receipts.ContainsKey(receipt.SystemNumber))
                                {
                                    receipts[receipt.SystemNumber][ReceiptPrintMessageSubsystem].Clear();
                                }

                                if (eventCode == CashDeskEvents.EVENT_RECEIPT_CLOSE && receipts.ContainsKey(receipt.SystemNumber))
                                {
                                    receipts[receipt.SystemNumber][ReceiptSecondaryPrintMessageSubsystem].Clear();
                                }

                                // All four lists are created together, so indexing by msgSubsystem
                                // works whenever it equals one of these four subsystem keys.
                                // Otherwise a KeyNotFoundException is thrown.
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
                                    // For each message, the items are scanned only up to the first
                                    // non-cancelled item whose offer matches.
                                    foreach (Receipt.ReceiptItem item in receipt.ReceiptItems)
                                    {
                                        // Cancelled items never trigger a message, even if their
                                        // offer id matches.
                                        if (!item.IsCancel && message.CheckOffer(item.OfferId))
                                        {
                                            //если сообщение уже было выдано ранее                                            
                                            if (receipts[receipt.SystemNumber][msgSubsystem].Contains(message))
                                            {
                                                // The message was already recorded for this
                                                // subsystem, so the scan stops here instead of going
                                                // on to later matching items.
                                                break;
                                            }

                                            receipts[receipt.SystemNumber][msgSubsystem].Add(message);
                                            messages.Add(ParseMessageStirng(message.Text, receipt));
                                            // Breaking after issuing means a message is added at
                                            // most once per call, however many items match. For
                                            // example, with items carrying offers 7 (cancelled), 7
                                            // and 9 and condition "7,9", the first item is
                                            // skipped, the second issues the message, and the
                                            // third is never examined.
                                            break;     
                                        }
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
            // ReceipNumber is the key as spelled here, and its value is the receipt barcode.
            dict.Add("ReceipNumber", receipt.ReceiptBarcode);

            return ParseMessageString(message, dict, receipt);
        }

        /// <summary>
        /// События по которым может быть выдано сообщение при использовании подсистемы SubsysInfo.BOTTOM_LINE
        /// </summary>
        protected override CashDeskEvents[] BottomLineEvents
        {
            // Bottom-line messages react only to the sum recalculation notification.
            get { return new[] { CashDeskEvents.EVENT_RECALC_SUM_NOTIFY }; }
        }

        /// <summary>
        /// События по которым может быть выдано сообщение при использовании подсистемы SubsysInfo.PAYMENT_WINDOW
        /// </summary>
        protected override CashDeskEvents[] PaymentWindowEvents
        {
            // Because print end is listed here, it both empties the payment-window list and allows
            // immediate reissue within the same call.
            get { return new[] { CashDeskEvents.EVENT_RECALC_SUM_NOTIFY, CashDeskEvents.EVENT_RECEIPT_PAYMENT_WINDOW_PRINT_END }; }
        }

        #region ICashDeskMessageClient Members


        ICashDeskMessageClientParamLoader ICashDeskMessageClient.ParametersLoader
        {
            // Both directions forward to the base class loader, so the interface and the base
            // class share one value.
            get { return base.ParametersLoader; }
            set { base.ParametersLoader = value; }
        }

        #endregion

        /// <summary>
        /// Переопределенный класс предметной области с инструментом для хранения/сравнения информации из БД
        /// </summary>
        public class MessageParam : MessageParamBase
        {
            const string offerSeparator = ",";
            /// <summary>
            /// The list only grows, because Parse adds ids without resetting it.
            /// </summary>
            List<int> offers = new List<int>();

            public MessageParam() { }

            public override void Parse(string condition)
            {
                // An empty condition splits into a single empty part that fails to parse, leaving
                // no offers, so the message never matches. A null condition throws.
                string[] array = condition.Split(offerSeparator.ToCharArray());
                int temp;
                foreach (string value in array)
                {
                    // Parts such as " 12" parse, because TryParse accepts surrounding white space.
                    // Non-numeric parts are dropped silently.
                    if (int.TryParse(value, out temp))
                    {
                        offers.Add(temp);
                    }
                }
            }

            public bool CheckOffer(int offerId)
            {
                // This is a linear search over the parsed ids.
                return offers.Contains(offerId);
            }
        }
    }
}
