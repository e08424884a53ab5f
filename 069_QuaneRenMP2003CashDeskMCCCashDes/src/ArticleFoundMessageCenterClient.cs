/*
 * Builds messages for cash-desk display and print subsystems when an article in a receipt has one
 * of a configured set of article codes. InitSubsystem turns each parameter's comma-separated code
 * list into one MessageParam per code, each carrying that parameter's text. When a subscribed
 * event arrives, CheckEvent takes the receipt (and, for a single-article check, the article) from
 * the event hashtable. It compares article codes and fills the Article and ReceipNumber tags
 * before handing the template to the base ParseMessageString. Both print handlers scan every
 * non-cancelled receipt item, send each resulting message and log exceptions instead of rethrowing
 * them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using QuaneRen.Globals;

using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.CashDesk.CashDeskSys;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.Globals.CashDesk.MessageService;
using QuaneRen.MP2003.CashDesk.CashDeskSys.MessageService;

namespace QuaneRen.MP2003.CashDesk.MCCCashDeskStd
{
    public class ArticleFoundMessageCenterClient : MessageCenterClient<ArticleFoundMessageCenterClient.MessageParam>,
                                                ICashDeskMessageClient
    {
        //--------------------------------------------------------------//
        public class MessageParam : MessageParamBase
        {
            /// <summary>
            /// Set only through Parse, so the code stays 0 for an instance built with the
            /// parameterless constructor until Parse is called.
            /// </summary>
            private Int32 artCode;

            public MessageParam()
            {
            }

            /// <summary>
            /// The integer is converted to a string and parsed back so that Parse remains the
            /// single place that sets artCode.
            /// </summary>
            public MessageParam(Int32 condition, string text)
            {
                this.Text = text;
                Parse(condition.ToString());
            }

            public override void Parse(String condition)
            {
                // Int32.Parse throws on non-numeric or out-of-range text; InitSubsystem only
                // passes values that already passed Int32.TryParse.
                artCode = Int32.Parse(condition);
            }

            public Int32 ArtCode
            {
                get
                {
                    return artCode;
                }
            }

        }

        //--------------------------------------------------------------//
        private const string artNameTag = "Article";

        //--------------------------------------------------------------//
        public ArticleFoundMessageCenterClient()
            : base()
        {
        }

        #region ICashDeskMessageClient Members

        public string ClientName
        {
            get { return CultureStrings.MCCArticleFoundName; }
        }

        public override Guid ClientId
        {
            //Для того, чтобы избежать дублирования кодов используйте генератор GUID ВСТРОЕННЫЙ в MSVisualStudio
            get
            {
                // A new Guid is built on every get, but always from the same literal, so the id is
                // stable across calls.
                return new Guid("{58EB7AD7-A21B-41b2-A6F6-98DFD5EDBFE4}");
            }
        }

        /// <summary>
        /// A fresh dictionary is built on each call; its keys are the only subsystem names
        /// InitSubsystem accepts, and the values are descriptive comments.
        /// </summary>
        public override Dictionary<string, string> InputSubsystemsInfo
        {
            get
            {
                Dictionary<string, string> subsystemsInfo = new Dictionary<string, string>();

                subsystemsInfo.Add("BottomLine",
                    CultureStrings.MCCArticleFoundBottomComment);

                subsystemsInfo.Add("PaymentWindow",
                    CultureStrings.MCCArticleFoundBottomComment);

                subsystemsInfo.Add("ReceiptPrint",
                    CultureStrings.MCCArticleFoundBottomComment);

                subsystemsInfo.Add("ReceiptSecondaryPrint",
                    CultureStrings.MCCArticleFoundSecondaryPrintBottomComment);

                return subsystemsInfo;
            }
        }

        protected override bool InitSubsystem(string inputSubsystem, List<MessageParam> messages,
            CashDeskMessageClientParam[] parameters)
        {
            // Clearing comes before the name check, so an unknown subsystem also leaves the list
            // empty.
            messages.Clear();
            if (!this.InputSubsystemsInfo.ContainsKey(inputSubsystem))
                return false;

            Int32 artCode;
            foreach (CashDeskMessageClientParam param in parameters)
            {
                // Empty entries are dropped and unparseable ones are skipped silently:
                // "101,,205,x" yields codes 101 and 205. A code repeated in two parameters gives
                // two MessageParam entries and therefore two messages.
                String[] arts = param.Condition.Split(new Char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (String str in arts)
                {
                    if (Int32.TryParse(str, out artCode))
                        messages.Add(new MessageParam(artCode, param.Text));
                }
            }

            // True only when at least one code was parsed from all parameters together.
            return (messages.Count > 0);
        }


        /// <summary>
        /// Appends one MessageInfo for each configured entry whose code equals the article's code,
        /// so duplicate codes produce duplicate messages.
        /// </summary>
        private void ParseArticle(Receipt receipt, Article article,
                                            IEnumerable<MessageParam> subsystemMessages, 
                                            List<MessageInfo> messages)
        {
            foreach (MessageParam message in subsystemMessages)
            {
                if (article.ArticleCode == message.ArtCode)
                {
                    messages.Add(ParseMessageStirng(message.Text, article,
                                    receipt ));
                }
            }
        }

        /// <summary>
        /// Synchronized locks on this instance, so the event handlers calling this method are
        /// serialized.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected override MessageInfo[] CheckEvent(ICashDeskMessage msgSubsystem,
            CashDeskEvents eventCode, Hashtable parameters, IEnumerable<MessageParam> subsystemMessages,
            IEnumerable<CashDeskEvents> events, bool parseAllReceiptPosition)
        {
            List<MessageInfo> messages = new List<MessageInfo>();
            // The events sequence is copied into a list only to test membership; an event not in
            // the list produces an empty array.
            if (!(new List<CashDeskEvents>(events)).Contains(eventCode))
                return messages.ToArray();

            if (!parameters.Contains(CashDeskEventInfo.Receipt))
                return messages.ToArray();

            Receipt receipt = parameters[CashDeskEventInfo.Receipt] as Receipt;
            if (receipt == null)
                return messages.ToArray();

            // In full mode every item in ReceiptItemsWithoutCancel is checked, so cancelled
            // positions produce no message. Otherwise only the article passed with the event is
            // checked, and a missing or non-Article value yields nothing.
            if (parseAllReceiptPosition)
            {
                foreach (Receipt.ReceiptItem br in receipt.ReceiptItemsWithoutCancel)
                {
                    ParseArticle(receipt, br.GetArticle(), subsystemMessages, messages);
                }
            }
            else
            {
                if (parameters.Contains(CashDeskEventInfo.Article))
                {
                    Article article = parameters[CashDeskEventInfo.Article] as Article;
                    if (article != null)
                    {
                        ParseArticle(receipt, article, subsystemMessages, messages);
                    }
                }
            }
            return messages.ToArray();
        }

        private MessageInfo ParseMessageStirng(string message, Article article,
                    Receipt receipt)
        {
            Dictionary<string, string> tagsInfo = new Dictionary<string, string>();
            // CheckEvent always passes a non-null receipt here, so ReceipNumber is normally
            // present alongside the article name.
            tagsInfo.Add(artNameTag, article.ArticleName); if (receipt != null)
                tagsInfo.Add("ReceipNumber", receipt.ReceiptBarcode);

            return ParseMessageString(message, tagsInfo, receipt);
        }

        protected override void ReceiptPrintMessageSubsystem_EventRecived(object sender, EventRecivedEventArgs e)
        {
            try
            {
                // A sender that is not an ICashDeskMessage throws InvalidCastException, which is
                // caught and logged below like any other failure.
                foreach (MessageInfo msg in CheckEvent((ICashDeskMessage)sender, e.EventCode, e.Parameters,
                    ReceiptPrintMessages, this.ReceiptPrintEvents, true))
                {
                    ReceiptPrintMessageSubsystem.SendMessage(msg);
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
            }

        }

        protected override void ReceiptSecondaryPrintMessageSubsystem_EventRecived(object sender, EventRecivedEventArgs e)
        {
            try
            {
                foreach (MessageInfo msg in CheckEvent((ICashDeskMessage)sender, e.EventCode, e.Parameters,
                    ReceiptSecondaryPrintMessages, this.ReceiptSecondaryPrintEvents, true))
                {
                    ReceiptSecondaryPrintMessageSubsystem.SendMessage(msg);
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
            }

        }

        /// <summary>
        /// ArticleAdd is the only event listed for the bottom line.
        /// </summary>
        protected override CashDeskEvents[] BottomLineEvents
        {
            get
            {
                return new CashDeskEvents[]
                {
                    CashDeskEvents.ArticleAdd
                };
            }
        }

        /// <summary>
        /// Explicit interface implementation that simply forwards to the base class property.
        /// </summary>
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
