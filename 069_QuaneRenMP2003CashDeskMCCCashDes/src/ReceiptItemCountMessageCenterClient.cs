/*
 * Issues configured messages once a receipt's count of non-cancelled items passes configured
 * thresholds. InitSubsystem turns each numeric condition into a MessageParam and keeps the list
 * sorted by that count. On each qualifying event, CheckEvent compares the current item count with
 * every threshold and with the count already reached for the same receipt and subsystem, which is
 * stored in receipts. Loading a receipt drops its stored counts. Interrupted payment or a commit
 * resets the payment window and print counts to 0, so their messages can be issued again. Matching
 * messages get their Count and receipt barcode tags filled by ParseMessageStirng.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using QuaneRen.MP2003.CashDesk.CashDeskSys.MessageService;
using QuaneRen.MP2003.Globals.CashDesk.MessageService;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.Globals.CashDesk;
using System.Runtime.CompilerServices;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk.Plugin;

namespace QuaneRen.MP2003.CashDesk.MCCCashDeskStd
{
    public class ReceiptItemCountMessageCenterClient : MessageCenterClient<ReceiptItemCountMessageCenterClient.MessageParam>, ICashDeskMessageClient
    {
        #region Переменные

        /// <summary>
        /// Tag name under which ParseMessageStirng passes the item count to
        /// base.ParseMessageString.
        /// </summary>
        private const string countTag = "Count";
        /// <summary>
        /// Keyed by receipt SystemNumber; for each receipt it holds, per message subsystem, the
        /// item count recorded when a message was last issued there. CheckEvent creates an entry
        /// with all four subsystems at 0 and removes it on ReceiptWasLoaded, always under its
        /// synchronized lock.
        /// </summary>
        private Dictionary<int, Dictionary<ICashDeskMessage, int>> receipts = new Dictionary<int, Dictionary<ICashDeskMessage, int>>();

        #endregion

        #region Классы

        /// <summary>
        /// Threshold of one configured message: the item count taken from its condition, plus the
        /// message text.
        /// </summary>
        public class MessageParam : MessageParamBase
        {
            int count;

            public MessageParam()
            {
            }

            /// <summary>
            /// The number is turned back into a string only so that it goes through Parse, which is
            /// what sets count.
            /// </summary>
            public MessageParam(int condition, string text)
            {
                this.Text = text;
                this.Parse(condition.ToString());
            }

            #region MessageParamBase Members

            /// <summary>
            /// int.Parse throws for a condition that is not a whole number; InitSubsystem runs
            /// int.TryParse first and skips such conditions, so this constructor path never sees
            /// them.
            /// </summary>
            public override void Parse(string condition)
            {
                /*Разбор условия*/
                this.count = int.Parse(condition);
            }

            #endregion

            #region Свойства

            /// <summary>Количество позиций в чеке на которое срабатывает сообщение</summary>
            public int Count
            {
                get { return this.count; }
            }

            #endregion
        }

        #endregion

        #region ICashDeskMessageClient Members

        public string ClientName
        {
            get { return CultureStrings.MCCReceiptItemCountName; }
        }

        /// <summary>GUID Message Control Center</summary>
        public override Guid ClientId
        {
            // A new Guid is built on each read, but always from the same string, so the identifier
            // does not change.
            get { return new Guid("{08B682E5-4BF2-4ae6-B933-5F51EEDDD140}"); }
        }

        /// <summary>Информация о подсистемах, использующих данный механизм</summary>
        public override Dictionary<string, string> InputSubsystemsInfo
        {
            // Builds a new dictionary on each read; its keys are the only subsystem names
            // InitSubsystem accepts, and both map to the same description text.
            get
            {
                Dictionary<string, string> result = new Dictionary<string, string>();
                result.Add("BottomLine", CultureStrings.MCCReceiptItemCountBottomComment);
                result.Add("PaymentWindow", CultureStrings.MCCReceiptItemCountBottomComment);
                return result;
            }
        }

        /// <summary>
        /// Rebuilds the message list for one input subsystem. The list is emptied first, so an
        /// unknown subsystem ends with no messages and false. Conditions that are not whole numbers
        /// are skipped without error. Each new entry goes before the first one with a larger count,
        /// keeping ascending order, with equal counts in configuration order. Example: conditions
        /// 5, 2, 5 give [5], then [2, 5], then [2, 5, 5]. Returns true only if at least one
        /// condition was accepted.
        /// </summary>
        protected override bool InitSubsystem(
            string inputSubsystem, 
            List<MessageParam> messages, 
            CashDeskMessageClientParam[] parameters)
        {
            messages.Clear();
            if (!this.InputSubsystemsInfo.ContainsKey(inputSubsystem))
            {
                return false;
            }
            foreach (CashDeskMessageClientParam cltParam in parameters)
            {
                int count;
                if (int.TryParse(cltParam.Condition, out count))
                {
                    MessageParam messageParam = new MessageParam(count, cltParam.Text);
                    for (int i = 0; i < messages.Count; i++)
                    {
                        if (messageParam.Count < messages[i].Count)
                        {
                            messages.Insert(i, messageParam);
                            break;
                        }
                    }
                    // The loop inserts only when a larger count exists; when it did not insert,
                    // the message is appended at the end.
                    if (!messages.Contains(messageParam))
                    {
                        messages.Add(messageParam);
                    }
                }
            }
            return messages.Count > 0;
        }
        /// <summary>
        /// Synchronized makes calls on one instance run one at a time, so updates to receipts from
        /// different events do not interleave.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected override MessageInfo[] CheckEvent(ICashDeskMessage msgSubsystem, CashDeskEvents eventCode,
            Hashtable parameters, IEnumerable<MessageParam> subsystemMessages,
            IEnumerable<CashDeskEvents> events, bool receiptMustBeInPaymentMode)
        {
            // ReceiptWasLoaded is handled even when the subsystem did not list it in events, so
            // stored counts are dropped whenever a receipt is loaded.
            List<MessageInfo> result = new List<MessageInfo>();
            /*В зависимости от того, что подсистема заявила о событиях, создаем список сообщений*/
            if (new List<CashDeskEvents>(events).Contains(eventCode) || eventCode == CashDeskEvents.ReceiptWasLoaded)
            {
                /*Определяем чек, с которым работаем*/
                if (parameters.Contains(CashDeskEventInfo.Receipt))
                {
                    Receipt receipt = parameters[CashDeskEventInfo.Receipt] as Receipt;
                    if (receipt != null)
                    {
                        if (eventCode == CashDeskEvents.ReceiptWasLoaded)
                        {
                            // Forgets the counts reached for the loaded receipt so its thresholds
                            // can fire again; this event itself produces no messages.
                            receipts.Remove(receipt.SystemNumber);
                        }
                        else
                        {
                            /*Если для добавления сообщения требуется, чтобы чек был в состоянии оплаты*/
                            if (!receiptMustBeInPaymentMode || receipt.IsPaymentMode)
                            {
                                /*Проверка, был ли чек уже в состоянии переподготовка оплаты (IsPaymentMode = false)*/
                                if (eventCode == CashDeskEvents.PaymentWasInterruptedByUser && receipts.ContainsKey(receipt.SystemNumber))
                                {
                                    // After the user interrupts payment, the payment window count
                                    // returns to 0, so its thresholds are open again when payment
                                    // is reached once more.
                                    receipts[receipt.SystemNumber][this.PaymentWindowMessageSubsystem]
                                        = 0;
                                }
                                /*Проверка, был ли чек уже в состоянии переподготовка печати*/
                                if (eventCode == CashDeskEvents.ReceiptWasCommited && receipts.ContainsKey(receipt.SystemNumber))
                                {
                                    // A commit resets both print subsystem counts (here and in the
                                    // next block), so earlier counts do not hold back print
                                    // messages.
                                    receipts[receipt.SystemNumber][this.ReceiptPrintMessageSubsystem]
                                        = 0;
                                }
                                /*Проверка, был ли чек уже в состоянии переподготовка печати*/
                                if (eventCode == CashDeskEvents.ReceiptWasCommited && receipts.ContainsKey(receipt.SystemNumber))
                                {
                                    receipts[receipt.SystemNumber][this.ReceiptSecondaryPrintMessageSubsystem]
                                        = 0;
                                }
                                // Cancelled positions are not counted.
                                int count = receipt.ReceiptItemsWithoutCancel.Length;
                                if (!receipts.ContainsKey(receipt.SystemNumber))
                                {
                                    // First qualifying event for this receipt: every subsystem
                                    // starts at 0, so any threshold of 0 or more is open.
                                    Dictionary<ICashDeskMessage, int> rcptInfo = new Dictionary<ICashDeskMessage, int>();
                                    rcptInfo.Add(BottomLineMessageSubsystem, 0);
                                    rcptInfo.Add(PaymentWindowMessageSubsystem, 0);
                                    rcptInfo.Add(ReceiptPrintMessageSubsystem, 0);
                                    rcptInfo.Add(ReceiptSecondaryPrintMessageSubsystem, 0);
                                    receipts.Add(receipt.SystemNumber, rcptInfo);
                                }
                                // Read once before the loop, so a message issued in this loop does
                                // not block the next ones. msgSubsystem must be one of the four
                                // keys added above, otherwise the indexer throws
                                // KeyNotFoundException.
                                int itemCount = receipts[receipt.SystemNumber][msgSubsystem];
                                foreach (MessageParam msgInfo in subsystemMessages)
                                {
                                    // Fires when the item count is strictly above the threshold
                                    // and the threshold is not below the count recorded last time.
                                    // Example with thresholds 2 and 5: at 3 items message 2 fires
                                    // and 3 is stored. At 4 items 2 >= 3 fails, so it is not
                                    // repeated. At 6 items message 5 fires and 6 is stored. A jump
                                    // from 0 straight to 6 fires both in one call.
                                    if (count > msgInfo.Count && msgInfo.Count >= itemCount)
                                    {
                                        receipts[receipt.SystemNumber][msgSubsystem] = count;
                                        result.Add(ParseMessageStirng(msgInfo.Text, count, receipt));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Fills the Count tag and, when a receipt is given, the ReceipNumber tag with its barcode,
        /// then lets the base class substitute them into the text.
        /// </summary>
        private MessageInfo ParseMessageStirng(string message, int count, Receipt receipt)
        {
            Dictionary<string, string> tags = new Dictionary<string, string>();
            tags.Add(countTag, count.ToString());
            if (receipt != null)
            {
                tags.Add("ReceipNumber", receipt.ReceiptBarcode);
            }
            return base.ParseMessageString(message, tags, receipt);
        }

        /// <summary>
        /// Event list handed to the base class for the bottom line subsystem; here it holds only
        /// the article-added event, in a new array on each read.
        /// </summary>
        protected override CashDeskEvents[] BottomLineEvents
        {
            get { return new CashDeskEvents[]{
                                            CashDeskEvents.ArticleHasBeenAddedToReceipt,            
                                        }; }
        }

        /// <summary>
        /// Explicit interface implementation that forwards both ways to the inherited
        /// ParametersLoader property.
        /// </summary>
        ICashDeskMessageClientParamLoader ICashDeskMessageClient.ParametersLoader
        {
            get
            {
                return this.ParametersLoader;
            }
            set
            {
                this.ParametersLoader = value;
            }
        }

        #endregion
    }
}
