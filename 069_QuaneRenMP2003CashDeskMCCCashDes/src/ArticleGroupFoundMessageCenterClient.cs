/*
 * Shows configured messages when an article on the receipt belongs to one of the configured
 * article groups. InitSubsystem turns each parameter's comma-separated condition into one
 * MessageParam per group code, and every MessageParam keeps that parameter's text. CheckEvent runs
 * when the event code is in the subsystem's event list. It either scans the receipt's
 * non-cancelled items or only the article that came with the event. ParseArticle then adds one
 * message for each configured group that the article contains. The two print handlers always scan
 * the whole receipt and send each message they get back.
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
    public class ArticleGroupFoundMessageCenterClient : MessageCenterClient<ArticleGroupFoundMessageCenterClient.MessageParam>, ICashDeskMessageClient
    {
        #region Соедржит описание параметра
        /// <summary>
        /// Holds exactly one article group code, so a condition "3,7" becomes two params that share
        /// the same text.
        /// </summary>
        public class MessageParam : MessageParamBase
        {
            #region Конструкторы
            public MessageParam() : base() { }
            /// <summary>
            /// The code goes to string and back through Parse, so 42 is stored as "42" and read
            /// back as 42.
            /// </summary>
            public MessageParam(int condition, string text) 
            {
                this.Text = text;
                this.Parse(condition.ToString());
            }
            #endregion

            #region Публичные поля только для чтения

            /// <summary>
            /// Группа товаров, которая содержится хотя бы в одном товаре чека. 
            /// </summary>
            public int ArtGrpCode
            {
                get { return artGrpCode; }
            }
            #endregion
            
            #region MessageParamBase Members

            /// <summary>
            /// Takes a single integer only: int.Parse throws on "3,7" or on empty text, which is
            /// why InitSubsystem splits and checks each code with TryParse first.
            /// </summary>
            public override void Parse(string condition)
            {
                this.artGrpCode = int.Parse(condition);
            }
            #endregion

            int artGrpCode;
        }
        #endregion

        /// <summary>
        /// Tag key under which the article name is passed to ParseMessageString.
        /// </summary>
        const string artNameTag = "Article";

        #region Обязательная информация

        public string ClientName
        {
            get { return CultureStrings.MCCArticleGroupFoundName; }
        }

        public override Guid ClientId
        {
            get { return new Guid("{9AF87A43-FD7E-480f-93EB-1CE7C160FA82}"); }
        }

        /// <summary>
        /// The keys are the subsystem names that InitSubsystem accepts, and the values are their
        /// descriptions. A new dictionary is built on every read.
        /// </summary>
        public override Dictionary<string, string> InputSubsystemsInfo
        {
            get
            {
                Dictionary<string, string> result = new Dictionary<string, string>();
                result.Add("BottomLine", CultureStrings.MCCArticleGroupFoundBottomComment);
                result.Add("PaymentWindow", CultureStrings.MCCArticleGroupFoundBottomComment);
                result.Add("ReceiptPrint", CultureStrings.MCCArticleGroupFoundBottomComment);
                result.Add("ReceiptSecondaryPrint", CultureStrings.MCCArticleGroupFoundSecondaryPrintBottomComment);
                return result;
            }
        }
        #endregion

        #region Логика для работы параметров подсистем
        /// <summary>
        /// The list is cleared first, so an unknown subsystem keeps no old params. The method
        /// returns false for an unknown name and also when nothing parses. For example, "5, x,,9"
        /// drops the empty entry, " x" fails TryParse and 5 and 9 give two params.
        /// </summary>
        protected override bool InitSubsystem(string inputSubsystem, List<MessageParam> messages, CashDeskMessageClientParam[] parameters)
        {
            messages.Clear();
            if (!this.InputSubsystemsInfo.ContainsKey(inputSubsystem))
                return false;

            foreach (CashDeskMessageClientParam param in parameters)
            {
                int artGrpCode;
                foreach (string condition in param.Condition.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    if(int.TryParse(condition, out artGrpCode))
                        messages.Add(new MessageParam(artGrpCode, param.Text));
            }

            return messages.Count > 0;
        }
        #endregion

        #region Преобразование строки сообщения
        /// <summary>
        /// The article name is always tagged, while the receipt barcode is tagged under
        /// "ReceipNumber" only when a receipt is passed.
        /// </summary>
        MessageInfo ParseMessageStirng(string message, Article article, Receipt receipt)
        {
            Dictionary<string, string> tags = new Dictionary<string, string>();
            tags.Add(artNameTag, article.ArticleName);
            if (receipt != null)
                tags.Add("ReceipNumber", receipt.ReceiptBarcode);
            return this.ParseMessageString(message, tags, receipt);
        }
        #endregion

        #region Обязательные события
        /// <summary>
        /// The bottom line reacts only to Receipt_add_position_and_close. This is the only event
        /// list overridden here.
        /// </summary>
        protected override CashDeskEvents[] BottomLineEvents
        {
            get { return new CashDeskEvents[] { CashDeskEvents.Receipt_add_position_and_close }; }
        }
        #endregion

        #region Проверка событий

        /// <summary>
        /// Synchronized locks the instance, so events from different subsystems are checked one at
        /// a time. The result is an empty array when the event is not listed, when no Receipt is
        /// present, or when the last-article mode has no Article.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected override MessageInfo[] CheckEvent(ICashDeskMessage msgSubsystem, CashDeskEvents eventCode, Hashtable parameters, IEnumerable<MessageParam> subsystemMessages, IEnumerable<CashDeskEvents> events, bool parseAllReceiptPosition)
        {
            List<MessageInfo> result = new List<MessageInfo>();

            // The enumerable is copied into a list on every call only so that Contains can be
            // used.
            if (new List<CashDeskEvents>(events).Contains(eventCode))
                if (parameters.Contains(CashDeskEventInfo.Receipt))
                {   
                    Receipt receipt = parameters[CashDeskEventInfo.Receipt] as Receipt;
                    if (receipt != null)
                        if (parseAllReceiptPosition)
                        {
                            foreach (Receipt.ReceiptItem item in receipt.ReceiptItemsWithoutCancel)
                                this.ParseArticle(receipt, item.GetArticle(), subsystemMessages, result);
                        }
                        else if (parameters.Contains(CashDeskEventInfo.Article))
                        {
                            Article lastItemArticle = parameters[CashDeskEventInfo.Article] as Article;
                            if (lastItemArticle != null)
                                this.ParseArticle(receipt, lastItemArticle, subsystemMessages, result);
                        }
                }

            return result.ToArray();
        }

        /// <summary>
        /// Adds one message for each configured group that the article contains. Nothing removes
        /// duplicates, so with a whole-receipt scan three items in group 5 give three messages, and
        /// a group listed twice gives two.
        /// </summary>
        void ParseArticle(Receipt receipt, Article article, IEnumerable<MessageParam> subsystemMessages, List<MessageInfo> messages)
        {
            foreach(MessageParam artGrp in subsystemMessages)
                if(article.ContainsGroup(artGrp.ArtGrpCode))
                    messages.Add(this.ParseMessageStirng(artGrp.Text, article, receipt));        
        }

        #endregion

        /// <summary>
        /// Passes true so the whole receipt is scanned. Any exception is logged and does not reach
        /// the event source.
        /// </summary>
        protected override void ReceiptPrintMessageSubsystem_EventRecived(object sender, EventRecivedEventArgs e)
        {
            try
            {
                foreach (MessageInfo message in this.CheckEvent((ICashDeskMessage)sender, e.EventCode, e.Parameters, this.ReceiptPrintMessages, ReceiptPrintEvents, true))
                    this.ReceiptPrintMessageSubsystem.SendMessage(message);
            }
            catch (Exception exc) { QuaneRen.Globals.Log.Write(exc, this); }
        }

        protected override void ReceiptSecondaryPrintMessageSubsystem_EventRecived(object sender, EventRecivedEventArgs e)
        {
            try
            {
                foreach (MessageInfo message in this.CheckEvent((ICashDeskMessage)sender, e.EventCode, e.Parameters, this.ReceiptSecondaryPrintMessages, ReceiptSecondaryPrintEvents, true))
                    this.ReceiptSecondaryPrintMessageSubsystem.SendMessage(message);
            }
            catch (Exception exc) { QuaneRen.Globals.Log.Write(exc, this); }
        }

        #region ICashDeskMessageClient Members
        /// <summary>
        /// Explicit interface member that only forwards to the base class property.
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
