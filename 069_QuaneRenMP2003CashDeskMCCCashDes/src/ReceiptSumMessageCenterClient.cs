/*
 * Issues configured messages once a receipt's sum reaches configured thresholds, optionally
 * limited to client groups and to chosen articles or article groups. MessageParam parses each
 * condition into a threshold plus include or exclude id lists, and InitSubsystem keeps the parsed
 * messages sorted by threshold. CheckEvent works out, per message, either the whole receipt sum or
 * the filtered sum built by GetSubSum. It compares that sum with the threshold, with the sum
 * stored for that receipt and subsystem in receipts, and with the client's group. Loading a
 * receipt drops its stored sums, while interrupted payment and commit reset some of them to zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using QuaneRen.MP2003.Globals.CashDesk.Plugin;
using QuaneRen.MP2003.CashDesk.CashDeskSys.MessageService;
using QuaneRen.MP2003.Globals.CashDesk.MessageService;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.Globals.CashDesk;
using System.Runtime.CompilerServices;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.CashDesk.MCCCashDeskStd
{
    public class ReceiptSumMessageCenterClient : MessageCenterClient<ReceiptSumMessageCenterClient.MessageParam>, ICashDeskMessageClient
    {
        #region Переменные

        /// <summary>
        /// Tag names under which ParseMessageStirng passes the sum and the client name to
        /// base.ParseMessageString.
        /// </summary>
        private const string sumTag = "Sum";
        private const string cltNameTag = "Client";
        /// <summary>
        /// Keyed by receipt SystemNumber; for each receipt it holds, per message subsystem, the sum
        /// computed when a message last fired there. CheckEvent creates an entry with four zero
        /// sums and removes it on ReceiptWasLoaded, always under its synchronized lock.
        /// </summary>
        private Dictionary<int, Dictionary<ICashDeskMessage, Money>> receipts = new Dictionary<int, Dictionary<ICashDeskMessage, Money>>();

        #endregion

        #region Классы

        /// <summary>
        /// One configured message: its threshold sum, its text and the optional filters on client
        /// group, article group and article, each in include or exclude mode.
        /// </summary>
        public class MessageParam : MessageParamBase
        {
            private Money summa;
            /// <summary>
            /// ';' splits a condition into the sum and up to three filter parts, and ',' splits a
            /// filter part into ids. The prefixes mark client groups (G), article groups (C) and
            /// articles (T), with = for an include list and != for an exclude list.
            /// </summary>
            private const string SumSeparator = ";";
            private const string GroupSeparator = ",";
            private const string GroupEqual = "G=";
            private const string GroupNoEqual = "G!=";
            private const string ArtGroupEqual = "C=";
            private const string ArtGroupNoEqual = "C!=";
            private const string ArtEqual = "T=";
            private const string ArtNoEqual = "T!=";
            /// <summary>
            /// Include mode is the default, so a kind that has no filter part keeps true; only a !=
            /// prefix clears the flag.
            /// </summary>
            private bool isInGroup = true;
            private bool isInArtGroup = true;
            private bool isInArt = true;
            /// <summary>
            /// Ids read from the condition; an empty list means no filter of that kind.
            /// </summary>
            private List<int> clientGroups = new List<int>();
            private List<int> artGroups = new List<int>();
            private List<int> arts = new List<int>();

            public MessageParam()
            {
            }

            /// <summary>
            /// Any malformed condition makes this constructor throw MPException, which
            /// InitSubsystem catches and logs.
            /// </summary>
            public MessageParam(string condition, string text)
            {
                this.Text = text;
                this.Parse(condition);
            }

            #region MessageParamBase Members

            /// <summary>
            /// Accepts 1 to 4 ';'-separated parts: a whole-number sum, then filter parts in any
            /// order. Every malformed piece throws MPException, with the condition appended to a
            /// localized error text. Example: 500;G=3,7;C!=12 gives summa 500, clientGroups [3, 7]
            /// with isInGroup true, and artGroups [12] with isInArtGroup false.
            /// </summary>
            public override void Parse(string condition)
            {
                /*Разбор условия*/
                string[] parts = condition.Split(SumSeparator.ToCharArray());
                // Split returns at least one element, so in practice only five or more parts are
                // rejected here.
                if (parts.Length > 4 || parts.Length < 1)
                {
                    throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                }
                int sum;
                // The sum must be a whole number; a fractional, empty or non-numeric first part
                // throws.
                if (!int.TryParse(parts[0], out sum))
                {
                    throw new MPException(string.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                }
                this.summa = new Money(sum);
                // -1 means no part of that kind; otherwise the value is the index into parts of
                // the part to parse.
                int groupPart = -1;
                int artGroupPart = -1;
                int artPart = -1;
                /*Получение индекса частей условия, в которых могут находиться группы*/
                if (parts.Length == 2)
                {
                    // Kinds are tried in the order G, C, T, so a part containing several prefixes
                    // counts as the first one found, and a part with none throws. The 3- and
                    // 4-part branches repeat this test for each further part. A later part of the
                    // same kind replaces the earlier index, so only the last such part is parsed.
                    if (parts[1].Contains(GroupEqual) || parts[1].Contains(GroupNoEqual))
                    {
                        groupPart = 1;
                    }
                    else
                        if (parts[1].Contains(ArtGroupEqual) || parts[1].Contains(ArtGroupNoEqual))
                    {
                        artGroupPart = 1;
                    }
                    else
                            if (parts[1].Contains(ArtEqual) || parts[1].Contains(ArtNoEqual))
                    {
                        artPart = 1;
                    }
                    else
                    {
                        throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                    }
                }
                else if (parts.Length == 3)
                {
                    if (parts[1].Contains(GroupEqual) || parts[1].Contains(GroupNoEqual))
                    {
                        groupPart = 1;
                    }
                    else
                        if (parts[1].Contains(ArtGroupEqual) || parts[1].Contains(ArtGroupNoEqual))
                    {
                        artGroupPart = 1;
                    }
                    else
                        if (parts[1].Contains(ArtEqual) || parts[1].Contains(ArtNoEqual))
                    {
                        artPart = 1;
                    }
                    else
                    {
                        throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                    }
                    if (parts[2].Contains(GroupEqual) || parts[2].Contains(GroupNoEqual))
                    {
                        groupPart = 2;
                    }
                    else
                        if (parts[2].Contains(ArtGroupEqual) || parts[2].Contains(ArtGroupNoEqual))
                    {
                        artGroupPart = 2;
                    }
                    else
                            if (parts[2].Contains(ArtEqual) || parts[2].Contains(ArtNoEqual))
                    {
                        artPart = 2;
                    }
                    else
                    {
                        throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                    }
                }
                else if (parts.Length == 4)
                {
                    if (parts[1].Contains(GroupEqual) || parts[1].Contains(GroupNoEqual))
                    {
                        groupPart = 1;
                    }
                    else
                        if (parts[1].Contains(ArtGroupEqual) || parts[1].Contains(ArtGroupNoEqual))
                    {
                        artGroupPart = 1;
                    }
                    else
                            if (parts[1].Contains(ArtEqual) || parts[1].Contains(ArtNoEqual))
                    {
                        artPart = 1;
                    }
                    else
                    {
                        throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                    }
                    if (parts[2].Contains(GroupEqual) || parts[2].Contains(GroupNoEqual))
                    {
                        groupPart = 2;
                    }
                    else
                        if (parts[2].Contains(ArtGroupEqual) || parts[2].Contains(ArtGroupNoEqual))
                    {
                        artGroupPart = 2;
                    }
                    else
                            if (parts[2].Contains(ArtEqual) || parts[2].Contains(ArtNoEqual))
                    {
                        artPart = 2;
                    }
                    else
                    {
                        throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                    }
                    if (parts[3].Contains(GroupEqual) || parts[3].Contains(GroupNoEqual))
                    {
                        groupPart = 3;
                    }
                    else
                        if (parts[3].Contains(ArtGroupEqual) || parts[3].Contains(ArtGroupNoEqual))
                    {
                        artGroupPart = 3;
                    }
                    else
                            if (parts[3].Contains(ArtEqual) || parts[3].Contains(ArtNoEqual))
                    {
                        artPart = 3;
                    }
                    else
                    {
                        throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                    }
                }
                /*Разбор групп клиентов*/
                if (groupPart >= 0)
                {
                    // Only the first id carries the prefix; the following ids are plain numbers,
                    // as in G!=3,7,9.
                    string[] groups = parts[groupPart].Split(GroupSeparator.ToCharArray());
                    if (groups.Length == 0)
                    {
                        throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                    }
                    string searchGroup = null;
                    // The prefix must start the part and be followed by at least one character, so
                    // a part such as xG=1, which passed the Contains test above, throws here.
                    if (groups[0].IndexOf(GroupEqual) == 0 && groups[0].Length > GroupEqual.Length)
                    {
                        searchGroup = groups[0].Substring(GroupEqual.Length, groups[0].Length - GroupEqual.Length);
                        this.isInGroup = true;
                    }
                    else if (groups[0].IndexOf(GroupNoEqual) == 0 && groups[0].Length > GroupNoEqual.Length)
                    {
                        searchGroup = groups[0].Substring(GroupNoEqual.Length, groups[0].Length - GroupNoEqual.Length);
                        this.isInGroup = false;
                    }
                    else
                    {
                        throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                    }
                    // Every id, including the one after the prefix, must be a whole number,
                    // otherwise the whole condition is rejected.
                    for (int i = 0; i < groups.Length; i++)
                    {
                        string group;
                        if (i == 0)
                        {
                            group = searchGroup;
                        }
                        else
                        {
                            group = groups[i];
                        }
                        Int32 groupId;
                        if (!int.TryParse(group, out groupId))
                        {
                            throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                        }
                        this.clientGroups.Add(groupId);
                    }
                }
                /*Разбор групп товаров*/
                if (artGroupPart >= 0)
                {
                    // Article groups use the same layout as client groups, with the C= and C!=
                    // prefixes; GetSubSum matches them with Article.ContainsGroup.
                    string[] groups = parts[artGroupPart].Split(GroupSeparator.ToCharArray());
                    if (groups.Length == 0)
                    {
                        throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                    }
                    string searchGroup = null;
                    if (groups[0].IndexOf(ArtGroupEqual) == 0 && groups[0].Length > ArtGroupEqual.Length)
                    {
                        searchGroup = groups[0].Substring(ArtGroupEqual.Length, groups[0].Length - ArtGroupEqual.Length);
                        this.isInArtGroup = true;
                    }
                    else if (groups[0].IndexOf(ArtGroupNoEqual) == 0 && groups[0].Length > ArtGroupNoEqual.Length)
                    {
                        searchGroup = groups[0].Substring(ArtGroupNoEqual.Length, groups[0].Length - ArtGroupNoEqual.Length);
                        this.isInArtGroup = false;
                    }
                    else
                    {
                        throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                    }
                    for (int i = 0; i < groups.Length; i++)
                    {
                        string group;
                        if (i == 0)
                        {
                            group = searchGroup;
                        }
                        else
                        {
                            group = groups[i];
                        }
                        Int32 groupId;
                        if (!int.TryParse(group, out groupId))
                        {
                            throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                        }
                        this.artGroups.Add(groupId);
                    }
                }
                /*Разбор товаров*/
                if (artPart >= 0)
                {
                    // Articles use the same layout with T= and T!=; GetSubSum compares these ids
                    // with ArticleId.
                    string[] groups = parts[artPart].Split(GroupSeparator.ToCharArray());
                    if (groups.Length == 0)
                    {
                        throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                    }
                    string searchGroup = null;
                    if (groups[0].IndexOf(ArtEqual) == 0 && groups[0].Length > ArtEqual.Length)
                    {
                        searchGroup = groups[0].Substring(ArtEqual.Length, groups[0].Length - ArtEqual.Length);
                        this.isInArt = true;
                    }
                    else if (groups[0].IndexOf(ArtNoEqual) == 0 && groups[0].Length > ArtNoEqual.Length)
                    {
                        searchGroup = groups[0].Substring(ArtNoEqual.Length, groups[0].Length - ArtNoEqual.Length);
                        this.isInArt = false;
                    }
                    else
                    {
                        throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                    }
                    for (int i = 0; i < groups.Length; i++)
                    {
                        string group = i == 0 ? searchGroup : groups[i];
                        Int32 artId;
                        if (!int.TryParse(group, out artId))
                        {
                            throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                        }
                        this.arts.Add(artId);
                    }
                }
            }

            #endregion

            #region Свойства

            /// <summary>Сумма на которую сообщение будет выдано</summary>
            public Money Summa
            {
                get { return this.summa; }
            }

            /// <summary>Список групп товаров</summary>
            public List<int> ArtGroups
            {
                get { return this.artGroups; }
            }

            /// <summary>Список товаров</summary>
            public List<int> Arts
            {
                get { return this.arts; }
            }

            /// <summary>Флаг условия: IsInArtGroup</summary>
            public bool IsInArtGroup
            {
                get { return this.isInArtGroup; }
            }

            /// <summary>Флаг условия: Arts</summary>
            public bool IsInArt
            {
                get { return this.isInArt; }
            }

            #endregion

            /// <summary>Проверка соответствия группы клиента группам, указанным в параметрах</summary>
            /// <param name="client">Клиент для сравнения</param>
            public bool CheckGroup(Client client)
            {
                /*Не указаны группы - группа клиента проигнорирована*/
                if (clientGroups.Count == 0)
                {
                    // With no client groups configured, the client does not matter, even when
                    // there is no client.
                    return true;
                }
                /*Клиентская карта отсутствует*/
                if (client == null)
                {
                    // Without a client, any group filter fails, and this includes exclude mode.
                    return false;
                }
                bool result = this.clientGroups.Contains(client.ClientGroupId);
                // Exclude mode inverts membership: with G!=3, a client in group 3 fails and one in
                // group 5 passes.
                return this.isInGroup ? result : !result;
            }
        }

        #endregion

        #region ICashDeskMessageClient Members

        public string ClientName
        {
            get { return CultureStrings.MCCReceiptSumName; }
        }

        /// <summary>GUID Message Control Center</summary>
        public override Guid ClientId
        {
            // A new Guid is built on each read, but always from the same string.
            get { return new Guid("{BFC1AA53-2820-4e44-A185-D8834093DB7F}"); }
        }

        /// <summary>Информация о подсистемах, использующих данный механизм</summary>
        public override Dictionary<string, string> InputSubsystemsInfo
        {
            // Four subsystems are accepted; ReceiptSecondaryPrint gets its own description text.
            get
            {
                Dictionary<string, string> result = new Dictionary<string, string>();
                result.Add("BottomLine", CultureStrings.MCCReceiptSumBottomComment);
                result.Add("PaymentWindow", CultureStrings.MCCReceiptSumBottomComment);
                result.Add("ReceiptPrint", CultureStrings.MCCReceiptSumBottomComment);
                result.Add("ReceiptSecondaryPrint", CultureStrings.MCCReceiptSumSecondaryPrintBottomComment);
                return result;
            }
        }

        /// <summary>
        /// Rebuilds the message list for one input subsystem. The list is emptied first, so an
        /// unknown subsystem ends with no messages and false. A condition that fails to parse is
        /// logged through Log.Write and left out; the rest still load. Entries are kept in
        /// ascending Summa order through Money's &lt; operator, with equal sums in configuration
        /// order. Returns true only when at least one entry parsed.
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
                try
                {
                    MessageParam messageParam = new MessageParam(cltParam.Condition, cltParam.Text);
                    for (int i = 0; i < messages.Count; i++)
                    {
                        if (messageParam.Summa < messages[i].Summa)
                        {
                            messages.Insert(i, messageParam);
                            break;
                        }
                    }
                    // The loop inserts only before a larger sum; when it did not insert, the
                    // message is appended at the end.
                    if (!messages.Contains(messageParam))
                    {
                        messages.Add(messageParam);
                    }
                }
                catch (MPException err) { Log.Write(err, this); }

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
            // stored sums are dropped whenever a receipt is loaded.
            List<MessageInfo> result = new List<MessageInfo>();
            /*В зависимости от того, что подсистема заявила о событиях, создаем список сообщений*/
            if ((new List<CashDeskEvents>(events)).Contains(eventCode) || eventCode == CashDeskEvents.ReceiptWasLoaded)
            {
                /*Определяем чек, с которым работаем*/
                if (parameters.Contains(CashDeskEventInfo.Receipt))
                {
                    Receipt receipt = parameters[CashDeskEventInfo.Receipt] as Receipt;
                    if (receipt != null)
                    {
                        if (eventCode == CashDeskEvents.ReceiptWasLoaded)
                        {
                            // Forgets the sums reached for the loaded receipt so its thresholds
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
                                    // After the user interrupts payment, the payment window sum
                                    // returns to zero, so its thresholds are open again.
                                    receipts[receipt.SystemNumber][this.PaymentWindowMessageSubsystem]
                                        = new Money(0);
                                }
                                /*Проверка, был ли чек уже в состоянии переподготовка печати*/
                                if (eventCode == CashDeskEvents.ReceiptWasCommited && receipts.ContainsKey(receipt.SystemNumber))
                                {
                                    // A commit resets both print subsystem sums (here and in the
                                    // next block), so earlier sums do not hold back print
                                    // messages.
                                    receipts[receipt.SystemNumber][this.ReceiptPrintMessageSubsystem]
                                        = new Money(0);
                                }
                                /*Проверка, был ли чек уже в состоянии переподготовка печати*/
                                if (eventCode == CashDeskEvents.ReceiptWasCommited && receipts.ContainsKey(receipt.SystemNumber))
                                {
                                    receipts[receipt.SystemNumber][this.ReceiptSecondaryPrintMessageSubsystem]
                                        = new Money(0);
                                }
                                /*Определяем ФЛ, к которому привязан этот чек*/
                                Client client = null;
                                // A receipt without a discount has no client, which makes any
                                // client group filter fail in CheckGroup.
                                if (receipt.ReceiptDiscount != null)
                                {
                                    client = receipt.ReceiptDiscount.Client;
                                }
                                if (!receipts.ContainsKey(receipt.SystemNumber))
                                {
                                    // First qualifying event for this receipt: every subsystem
                                    // starts at a zero sum.
                                    Dictionary<ICashDeskMessage, Money> rcptInfo = new Dictionary<ICashDeskMessage, Money>();
                                    rcptInfo.Add(BottomLineMessageSubsystem, new Money(0));
                                    rcptInfo.Add(PaymentWindowMessageSubsystem, new Money(0));
                                    rcptInfo.Add(ReceiptPrintMessageSubsystem, new Money(0));
                                    rcptInfo.Add(ReceiptSecondaryPrintMessageSubsystem, new Money(0));
                                    receipts.Add(receipt.SystemNumber, rcptInfo);
                                }
                                // Read once before the loop, so a message fired in this loop does
                                // not block the next ones. msgSubsystem must be one of the four
                                // keys added above, otherwise the indexer throws
                                // KeyNotFoundException.
                                Money subSum = receipts[receipt.SystemNumber][msgSubsystem];
                                foreach (MessageParam msgInfo in subsystemMessages)
                                {
                                    /*Подсчет суммы с учетом входящих\исключающих условий по подгруппам*/
                                    Money summa = receipt.ReceiptSum;
                                    /*Отфильтровываем позиции по товаром\группе товаров*/
                                    if (msgInfo.ArtGroups.Count > 0 || msgInfo.Arts.Count > 0)
                                    {
                                        // With article or article-group filters, the threshold is
                                        // compared with the total of matching positions rather
                                        // than the receipt sum; cancelled positions are left out
                                        // of that total.
                                        decimal sum = 0;
                                        foreach (Receipt.ReceiptItem receiptItem in receipt.ReceiptItems)
                                        {
                                            if (!receiptItem.IsCancel)
                                            {
                                                // The running total is threaded through GetSubSum,
                                                // which returns it increased by the position's cost
                                                // or unchanged.
                                                sum = GetSubSum(receiptItem, msgInfo, sum);
                                            }
                                        }
                                        summa = new Money(sum);
                                    }
                                    /*Если сумма чека больше определенной в условиях сообщения,*/
                                    /*и больше суммы вычисленной для предыдущих сообщений,*/
                                    /*и выполняется условие на группу,*/
                                    /*то добавляем это сообщение в результат*/
                                    if (summa >= msgInfo.Summa && msgInfo.Summa >= subSum && msgInfo.CheckGroup(client))
                                    {
                                        // Reached when the computed sum is at or above the
                                        // threshold, the threshold is not below the stored sum,
                                        // and the group check passes. Example with thresholds 100
                                        // and 300, no filters, stored 0: a receipt of 350 fires
                                        // both in one call and stores 350, so at 400 neither 100
                                        // >= 350 nor 300 >= 350 holds. With filters, the computed
                                        // sum differs per message, and the last one fired is what
                                        // gets stored.
                                        receipts[receipt.SystemNumber][msgSubsystem] = summa;
                                        result.Add(ParseMessageStirng(msgInfo.Text, summa, client, receipt));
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
        /// Получение суммы на которую могут распространяться условия согласно параметрам группы и товара сообщения
        /// </summary>
        /// <param name="receiptItem">Рассматриваемая позиция</param>
        /// <param name="msgInfo">Параметры сообщения</param>
        /// <param name="subSum">Сумма на которую могут распространяться условия сообщения</param>
        /// <returns>Сумма на которую могут распространяться условия сообщения</returns>
        private decimal GetSubSum(Receipt.ReceiptItem receiptItem, MessageParam msgInfo, decimal subSum)
        {
            // Decides whether one position counts toward a message's filtered total, returning
            // subSum plus the position's TotalCost or subSum unchanged.
            Article article = receiptItem.GetArticle();
            decimal itemCost;
            bool inArt = false, inGroup = false;
            // An article listed in Arts matches directly, and its groups are then not checked, so
            // a listed article is not dropped by a group exclusion.
            foreach (Int32 art in msgInfo.Arts)
            {
                if (article.ArticleId == art)
                {
                    inArt = true;
                    break;
                }
            }
            if (!inArt)
            {
                foreach (Int32 artGrp in msgInfo.ArtGroups)
                {
                    if (article.ContainsGroup(artGrp))
                    {
                        inGroup = true;
                        break;
                    }
                }
            }
            // The zero cases are: a matched article under T!=; a matched group under C!=; and a
            // position that matches nothing while some include list is non-empty. Example
            // T=10;C!=4: article 10 counts even if it is in group 4. Another article in group 4
            // adds 0. An article in group 5 counts, because the only group filter is an exclusion.
            if (inArt && !msgInfo.IsInArt)
            {
                itemCost = 0;
            }
            else if (inGroup && !msgInfo.IsInArtGroup)
            {
                itemCost = 0;
            }
            else if (!inArt && !inGroup && msgInfo.IsInArt && msgInfo.Arts.Count > 0 &&
                msgInfo.IsInArtGroup && msgInfo.ArtGroups.Count > 0)
            { // если входящие и не по одному - то 0
                itemCost = 0;
            }
            else if (!inArt && !inGroup && msgInfo.IsInArt && msgInfo.Arts.Count > 0 &&
                msgInfo.ArtGroups.Count == 0)
            {//если только входящие и среди них нет позиции - 0
                itemCost = 0;
            }
            else if (!inArt && !inGroup && (msgInfo.Arts.Count == 0 || !msgInfo.IsInArt) && msgInfo.IsInArtGroup &&
                msgInfo.ArtGroups.Count > 0)
            {//если входящие только по группам - и среди них нет позиции - 0
                itemCost = 0;
            }
            else
            {
                // Remaining cases count the position. Example with T!=10 alone: article 10 adds 0,
                // and every other article adds its full cost.
                itemCost = receiptItem.TotalCost.DecimalAmount;
            }
            return (subSum + itemCost);
        }

        /// <summary>
        /// Fills Sum with the Money text, Client with the client name or a single space when there
        /// is no client, and, when a receipt is given, ReceipNumber with its barcode.
        /// </summary>
        private MessageInfo ParseMessageStirng(string message, Money sum, Client client, Receipt receipt)
        {
            Dictionary<string, string> tags = new Dictionary<string, string>();
            tags.Add(sumTag, sum.ToString());
            tags.Add(cltNameTag, client != null ? client.ClientName : " ");
            if (receipt != null)
            {
                tags.Add("ReceipNumber", receipt.ReceiptBarcode);
            }
            return base.ParseMessageString(message, tags, receipt);
        }

        /// <summary>
        /// Event list handed to the base class for the bottom line subsystem: article added, item
        /// count changed and group discount added, in a new array on each read.
        /// </summary>
        protected override CashDeskEvents[] BottomLineEvents
        {
            get { return new CashDeskEvents[]{
                                            CashDeskEvents.ArticleHasBeenAddedToReceipt,
                                            CashDeskEvents.ReceiptItemCountHasChanged,
                                            CashDeskEvents.ReceiptGroupDiscountHasBeenAdded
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
