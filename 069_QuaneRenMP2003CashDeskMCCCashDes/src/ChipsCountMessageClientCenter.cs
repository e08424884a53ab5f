/*
 * Works out how many chips (tokens) a cash-desk receipt earns and turns each configured message
 * template into a message carrying that count. CheckEvent runs only when the event is in the
 * client's event list and a current receipt is supplied. For each MessageParam it tallies the
 * receipt's non-cancelled articles and lets the article combination rules consume them in order.
 * It then adds chips for the sum, either the whole receipt or only the items GetSubSum admits.
 * MessageParam.Parse builds those rules from a semicolon-separated condition string, and
 * GroupArtCondition and ArtCondition hold the parsed article combinations.
 */
using System.Collections.Generic;
using System.Collections;
using QuaneRen.MP2003.CashDesk.CashDeskSys.MessageService;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk; 
using QuaneRen.MP2003.Globals.CashDesk.MessageService;
using System;
using System.Runtime.CompilerServices;

namespace QuaneRen.MP2003.CashDesk.MCCCashDeskStd{
    /// <summary>
    /// Кассовая подсистема обработки сообщений о чипсах (фишках, жетонах).
    /// </summary>
    public class ChipsCountMessageClientCenter : MessageCenterClient<ChipsCountMessageClientCenter.MessageParam>, ICashDeskMessageClient {
        /// <summary>
        /// Список подсистем для выводов
        /// Каждая запись должна содержать ключ - идентификатор подсистемы 
        /// и значение - комментарий под полем настроек выода для этой подсистемы, который будет 
        /// в столбце (Комментарий) в параметрах вывода. 
        /// Если пустой комментарий, тогда этот вывод не используется.
        /// например,
        /// return new Dictionary<string, string>()
        /// {
        ///     {"InputSubsystemsName",      "comment for data-grid"}
        ///}
        /// </summary>
        public override Dictionary<string, string> InputSubsystemsInfo {
            get {
                // Each call builds a new dictionary, so a caller that changes it does not affect
                // later calls; the three subsystem keys all share the same comment string.
                return new Dictionary<string, string>() {
                    {"PaymentWindow" , CultureStrings.MCCChipsCountComment}, 
                    {"ReceiptPrint" , CultureStrings.MCCChipsCountComment}, 
                    {"ReceiptSecondaryPrint" , CultureStrings.MCCChipsCountComment}
                };
            }
        }
        /// <summary>
        ///  Наименование клиента для отображения, не должно быть длинным, так как попадет в DataGridView.
        /// </summary>
        public string ClientName {
            get {
                return CultureStrings.MCCChipsCountName;
            }
        }
        /// <summary>
        /// Уникальный идентификатор (GUID) клиента подсистемы
        /// </summary>
        public override System.Guid ClientId {
            get {
                // The GUID literal is parsed on every call but always yields the same value, so
                // the client's identity stays stable.
                return new Guid("902602F3-8806-48bb-A04E-B48AF62F1CE1");
            }
        }
        /// <summary>
        /// Список ивентов, для которых будет фильтроваться сообщение по дилеру.
        /// </summary>
        protected override CashDeskEvents[] BottomLineEvents {
            get {
                // An empty array means no event is listed for dealer filtering by this client.
                return new CashDeskEvents[] { };
            }
        }

        /// <summary>
        /// Проверить, должно ли сообщение обрабатывать клиент
        /// </summary>
        /// <param name="msgSubsystem">Интерфейс для запроса к подсистеме, где хранятся сообщения</param>
        /// <param name="eventCode">Событие для проверки</param>
        /// <param name="parameters">Параметр события</param>
        /// <param name="subsystemMessages">Сообщения из подсистемы сообщений</param>
        /// <param name="events">Список событий для клиента</param>
        /// <param name="receiptMustBeInPaymentMode">Чек должен быть только в режиме оплаты</param>
        /// <returns>Найденные сообщения с параметрами для обработки</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        protected override MessageInfo[] CheckEvent(ICashDeskMessage msgSubsystem, CashDeskEvents eventCode, Hashtable parameters, IEnumerable<MessageParam> subsystemMessages, IEnumerable<CashDeskEvents> events, bool receiptMustBeInPaymentMode) {
            // The Synchronized attribute lets only one call at a time run on the same instance.
            // One MessageInfo is collected for each message parameter that ends with a positive
            // chip count.
            List<MessageInfo> returnMessages = new List<MessageInfo>();
            // The events sequence is copied into a list only to use Contains. Both the event match
            // and the presence of the receipt key are required, otherwise an empty array is
            // returned.
            if (new List<CashDeskEvents>(events).Contains(eventCode) &&
                parameters.Contains(CashDeskEventInfo.CurrentReceipt)) {

                // The as cast gives null when the stored value is not a Receipt, and a null
                // receipt produces no messages.
                Receipt receipt = parameters[CashDeskEventInfo.CurrentReceipt] as Receipt;
                // When receiptMustBeInPaymentMode is false any receipt passes; when it is true
                // only a receipt whose IsPaymentMode is set is processed.
                if (receipt != null && (!receiptMustBeInPaymentMode || (receiptMustBeInPaymentMode && receipt.IsPaymentMode))) {
                    // Every message parameter is judged independently against the same receipt, so
                    // the article tally and the sums are rebuilt from scratch for each one.
                    foreach (MessageParam messageParam in subsystemMessages) {
                        decimal subSum = 0;
                        // The whole receipt sum is the default base for sum-based chips; it is
                        // replaced by the filtered subtotal only when the parameter lists products
                        // or groups.
                        Money sumReceipt = receipt.ReceiptSum;
                        // Counts of the same article are merged across receipt lines, for example
                        // lines of article 7 with counts 2 and 3 give {7:5}.
                        Dictionary<int/*ArticleId*/, int/*Count*/> arts = new Dictionary<int, int>();
                        foreach (Receipt.ReceiptItem receiptItem in receipt.ReceiptItems)
                        {
                            // Cancelled lines add neither to the filtered subtotal nor to the
                            // article tally.
                            if(!receiptItem.IsCancel){
                            if (messageParam.ProductGroups.Count > 0 || messageParam.Products.Count > 0) {
                                // GetSubSum returns the running subtotal, with this item's total
                                // cost added only if the product and group filters admit it.
                                subSum = this.GetSubSum(receiptItem, messageParam, subSum);
                            }
                            if (arts.ContainsKey(receiptItem.ArticleCode)) {
                                arts[receiptItem.ArticleCode] += receiptItem.Count.Amount;
                            }
                            else {
                                arts.Add(receiptItem.ArticleCode, receiptItem.Count.Amount);
                            }
                            }
                        }
                        if (messageParam.ProductGroups.Count > 0 || messageParam.Products.Count > 0) {
                            // This applies even when no item qualified, in which case the base
                            // becomes zero and no sum-based chips are earned.
                            sumReceipt = new Money(subSum);
                        }
                        // Chips from article combinations and chips from the sum are added
                        // together into one count.
                        int countChips = 0;
                        // Conditions run in the order they were parsed, and each successful match
                        // removes articles from the shared tally, so an earlier condition can use
                        // up items a later one would have matched.
                        foreach (GroupArtCondition artCondition in messageParam.ArtConditions) {
                            foreach (ArtCondition condition in artCondition.ArtConditions) {
                                // An "&" condition needs every listed article in its quantity and
                                // repeats while a full set remains. For example, with tally {5:5}
                                // and condition {5:2}, two passes succeed and leave {5:1}, and the
                                // third fails, giving 2 × CountChips.
                                if (condition.IsAdd) {
                                    bool next = true;
                                    while (next)
                                    {
                                        // Matching works on a copy so that a partly matched set
                                        // consumes nothing; the copy replaces the tally only when
                                        // every article was found.
                                        Dictionary<int/*ArticleId*/, int/*Count*/> cArts = new Dictionary<int, int>(arts);
                                        // If condition.Arts is empty the inner loop never runs,
                                        // next stays false, and the condition awards nothing.
                                        next = false;
                                        foreach (KeyValuePair<int, int> keyValuePair in condition.Arts)
                                        {
                                            bool isFind = false;
                                            // Leaving the scan right after changing cArts stops
                                            // the enumeration from going on over the modified
                                            // dictionary.
                                            foreach (KeyValuePair<int, int> item in cArts)
                                            {
                                                if (item.Key == keyValuePair.Key && item.Value >= keyValuePair.Value)
                                                {
                                                    cArts[item.Key] -= keyValuePair.Value;
                                                    isFind = true;
                                                    break;
                                                }
                                            }
                                            if (isFind)
                                            {
                                                next = true;
                                            }
                                            else
                                            {
                                                // A single missing or short article ends the attempt
                                                // for the whole set, and the loop stops repeating.
                                                next = false;
                                                break;
                                            }
                                        }
                                        if (next)
                                        {
                                            // The reduced copy becomes the tally, so the next pass
                                            // and all later conditions see only the remaining
                                            // articles.
                                            arts = cArts;
                                            countChips += artCondition.CountChips;
                                        }
                                    }
                                }
                                else {
                                    // A "|" condition consumes the first listed article present in
                                    // enough quantity, once, and awards CountChips once without
                                    // repeating. For example, tally {3:1,4:2} with condition
                                    // {3:2,4:1} skips 3, takes one of 4 and leaves {3:1,4:1}.
                                    Dictionary<int/*ArticleId*/, int/*Count*/> cArts = new Dictionary<int, int>(arts);
                                    bool isFind = false;
                                    foreach (KeyValuePair<int, int> keyValuePair in condition.Arts)
                                    {
                                        foreach (KeyValuePair<int, int> item in cArts)
                                        {
                                            if (item.Key == keyValuePair.Key && item.Value >= keyValuePair.Value)
                                            {
                                                cArts[item.Key] -= keyValuePair.Value;
                                                isFind = true;
                                                break;
                                            }
                                        }
                                        // The search stops at the first matching article, so at
                                        // most one article is consumed per "|" condition.
                                        if (isFind)
                                        {
                                            break;
                                        }
                                    }
                                    
                                    // With no match the tally is left unchanged and no chips are
                                    // added.
                                    if (isFind) {
                                        arts = cArts;
                                        countChips += artCondition.CountChips;
                                    }
                                }
                            }
                        }
                        // A Summa of zero, the default when the condition string starts with no
                        // bare number, disables sum-based chips.
                        if (messageParam.Summa > 0) {
                            // The cast truncates the quotient, for example a sum of 2500 with
                            // Summa 1000 gives 2.5 and so 2 chips.
                            countChips += (int)(sumReceipt.DecimalAmount / messageParam.Summa);
                        }
                        // A parameter that earns no chips produces no message.
                        if (countChips > 0) {
                            returnMessages.Add(this.ParseMessageStirng(messageParam.Text, countChips, receipt));
                        }
                    }
                }
            }
            // The array is empty when the event is not listed, the receipt is missing or out of
            // payment mode, or no parameter earned chips.
            return returnMessages.ToArray();
        }

        /// <summary>
        /// The article is looked up first among the product ids, and groups are checked only when
        /// no product matched, so a product match decides before a group match.
        /// </summary>
        private decimal GetSubSum(Receipt.ReceiptItem receiptItem, MessageParam msgInfo, decimal subSum) {
            Article art = receiptItem.GetArticle();
            bool art_product = false;
            bool art_group = false;
            foreach (int productId in msgInfo.Products)
            {
                if (art.ArticleId == productId)
                {
                    art_product = true;
                    break;
                }
            }
            if (!art_product)
            {
                foreach (int groupId in msgInfo.ProductGroups)
                {
                    if (art.ContainsGroup(groupId))
                    {
                        art_group = true;
                        break;
                    }
                }
            }
            decimal addSum;
            // An article named explicitly under a "T!=" exclusion is left out of the subtotal.
            if (art_product && !msgInfo.IsInProduct) {
                addSum = 0;
            }
            else if (art_group && !msgInfo.IsInGroup) {
                // An article in a group listed under "G!=" is left out.
                addSum = 0;
            }
            else if (!art_product && !art_group && msgInfo.IsInProduct
                 && msgInfo.Products.Count > 0 && msgInfo.IsInGroup
                 && msgInfo.ProductGroups.Count > 0)
            {
                // When both "T=" and "G=" lists are set, an article matching neither is left out,
                // so it must belong to at least one of them.
                addSum = 0;
            }
            else if (!art_product && !art_group && msgInfo.IsInProduct
                 && msgInfo.Products.Count > 0 && msgInfo.ProductGroups.Count == 0) {
                // When only a "T=" product list is set, an article outside it is left out.
                addSum = 0;
            }
            else if (!art_product && !art_group && (msgInfo.Products.Count == 0 || !msgInfo.IsInProduct)
                 && msgInfo.IsInGroup && msgInfo.ProductGroups.Count > 0) {
                // When only a "G=" group list applies, with no products or with products given as
                // "T!=", an article in none of those groups is left out.
                addSum = 0;
            }
            else {
                // All other cases count the item's full cost, for example article 11 under "T!=10"
                // with no groups reaches here and is included.
                addSum = receiptItem.TotalCost.DecimalAmount;
            }

            return subSum + addSum;
        }

        /// <summary>
        /// The chip count is passed to the base template formatter under the key "Chips" together
        /// with the receipt.
        /// </summary>
        private MessageInfo ParseMessageStirng(string message, int chipsCount, Receipt receipt) {
            Dictionary<string, string> values = new Dictionary<string, string>()
                                                    {
                                                        {"Chips", chipsCount.ToString()}
                                                    };
            return this.ParseMessageString(message, values, receipt);
        }

        /// <summary>
        /// The interface property forwards to the base class property, so both share one parameter
        /// loader.
        /// </summary>
        ICashDeskMessageClientParamLoader ICashDeskMessageClient.ParametersLoader {
            get {
                return base.ParametersLoader;
            }
            set {
                base.ParametersLoader = value;
            }
        }

        #region Класс параметров для сообщения
        /// <summary>
        /// Holds one parsed condition: a minimum-sum step, product and group filters with include
        /// or exclude flags, and article combination rules. It is filled by Parse, which the
        /// two-argument constructor calls.
        /// </summary>
        public class MessageParam : MessageParamBase {
            /// <summary>
            /// Разделитель между группами
            /// </summary>
            private const string BlockSeparator = ";";

            /// <summary>
            /// Разделитель между идентификаторами товаров или групп товаров
            /// </summary>
            private const string ItemSeparator = ",";

            /// <summary>
            /// Группа равна (true проверяется, входит ли группа в группы чека, если да - true)
            /// </summary>
            private const string GroupEqual = "G=";

            /// <summary>
            /// Группа не равна (true проверяется, входит ли группа в группы чека, если да - false )
            /// </summary>
            private const string GroupNoEqual = "G!=";

            /// <summary>
            /// Товар равен (true проверяется, входит ли товар в чек, если да - true)
            /// </summary>
            private const string ProductEqual = "T=";

            /// <summary>
            /// Товар не равен (true проверяется, входит ли товар в чек, если да - false )
            /// </summary>
            private const string ProductNoEqual = "T!=";

            /// <summary>
            /// Товары
            /// </summary>
            private const string ArtEqual = "A:";

            /// <summary>
            /// Начало группы товаров
            /// </summary>
            private const string StartArtGroup = "{";

            /// <summary>
            /// Конец группы товаров
            /// </summary>
            private const string EndArtGroup = "}";

            /// <summary>
            /// И (только товары имеющиеся в этой условии, и ни каких больше)
            /// </summary>
            private const string ArtAnd = "&";

            /// <summary>
            /// ИЛИ (в чеке какой либо товар)
            /// </summary>
            private const string ArtOr = "|";

            /// <summary>
            /// Разделитель количества(1) и ид. товара(2)
            /// </summary>
            private const string CountArtSeparator = ":";

            /// <summary>
            /// Сумма, при которой показывать сообщение наименьшее значение.
            /// </summary>
            private decimal _summa = 0;

            /// <summary>
            /// Группы товаров
            /// </summary>
            readonly List<int /*groupId*/> _productGroups = new List<int>();

            /// <summary>
            /// Товары
            /// </summary>
            List<int /*productId*/> _products = new List<int>();

            /// <summary>
            /// Условия для выдачи фишек.
            /// </summary>
            readonly List<GroupArtCondition> _artConditions = new List<GroupArtCondition>(); 
            
            /// <summary>
            /// This flag stays false unless a "G=" block is parsed; a "G!=" block also sets it to
            /// false.
            /// </summary>
            private bool _isInGroup;

            /// <summary>
            /// Сумма, при которой показывать сообщение наименьшее значение.
            /// </summary>
            public decimal Summa
            {
                get { return _summa; }
            }

            /// <summary>
            /// Группы товаров
            /// </summary>
            public List<int /*groupId*/> ProductGroups {
                get {
                    return this._productGroups;
                }
            }

            /// <summary>
            /// Товары
            /// </summary>
            public List<int /*productId*/> Products {
                get {
                    return this._products;
                }
            }

            public List<GroupArtCondition> ArtConditions {
                get {
                    return this._artConditions;
                }
            }

            public bool IsInGroup {
                get {
                    return this._isInGroup;
                }
            }

            public bool IsInProduct {
                get {
                    return this._isInProduct;
                }
            }

            /// <summary>
            /// This flag defaults to true, which matters only once a "T=" or "T!=" block adds
            /// product ids.
            /// </summary>
            private bool _isInProduct = true;

            /// <summary>
            /// The parameterless constructor leaves all lists empty and Summa at zero until Parse
            /// is called.
            /// </summary>
            public MessageParam() {
                
            }

            public MessageParam(string condition, string text) {
                // Parse throws MPException on malformed input, so a bad condition makes
                // construction fail.
                Text = text;
                Parse(condition);
            }

            public override sealed void Parse(string condition) {
                // Blocks are split on ";" with empty entries dropped, and only the whole string is
                // trimmed. For example, "1000;T=5,6;A:2{&5:1,6:1}" gives Summa 1000, products
                // [5,6] included, and one "&" set needing articles 5 and 6 that awards 2 chips.
                string[] conditions = condition.Trim().Split(BlockSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                // A condition made only of whitespace or separators is rejected.
                if (conditions.Length < 1) {
                    throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                }
                // i counts the blocks processed, so a bare number is accepted only as the first
                // block.
                int i = 0;
                foreach (string cond in conditions) {
                    if (cond.StartsWith(ArtEqual, StringComparison.Ordinal)) {
                        var item = cond.Substring(ArtEqual.Length, cond.Length - ArtEqual.Length);
                        GroupArtCondition artCondition = new GroupArtCondition();
                        // The digits before the first "{" are the chips awarded by each successful
                        // match of the rules that follow.
                        var index = item.IndexOf(StartArtGroup, StringComparison.Ordinal);
                        int count;
                        if (!Int32.TryParse(item.Substring(0, index), out count)) {
                            throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                        }
                        artCondition.CountChips = count;
                        item = item.Substring(index, item.Length - index);
                        // Splitting on "}" leaves chunks that each start with "{", for example
                        // "{&5:2}{|7:1}" gives "{&5:2" and "{|7:1"; the next line drops that first
                        // character.
                        string[] groups = item.Split(EndArtGroup.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        foreach (string group in groups) {
                            var groupCondition = new ArtCondition();
                            var c = group.Substring(StartArtGroup.Length, group.Length - StartArtGroup.Length);
                            // Each chunk must start with "&" or "|", otherwise the whole condition
                            // is rejected.
                            if (c.Substring(0, ArtAnd.Length) == ArtAnd ||
                                c.Substring(0, ArtOr.Length) == ArtOr) {
                                groupCondition.IsAdd = c.Substring(0, ArtAnd.Length) == ArtAnd;
                                c = c.Substring(groupCondition.IsAdd ? ArtAnd.Length : ArtOr.Length, c.Length - (groupCondition.IsAdd ? ArtAnd.Length : ArtOr.Length));
                                string[] subItemArts = c.Split(ItemSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                foreach (string arts in subItemArts)
                                {
                                    // Each entry is written count then article id, for example
                                    // "2:15" means two units of article 15.
                                    string[] params1 = arts.Split(CountArtSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                    if (params1.Length != 2)
                                    {
                                        throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                                    }
                                    int countArt;
                                    if (!Int32.TryParse(params1[0], out countArt))
                                    {
                                        throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                                    }
                                    int artId;
                                    if (!Int32.TryParse(params1[1], out artId))
                                    {
                                        throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                                    }
                                    // Duplicate article ids within one chunk, ids below 1 and
                                    // counts below 1 are rejected.
                                    if (groupCondition.Arts.ContainsKey(artId) || artId < 1 || countArt < 1)
                                    {
                                        throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                                    }
                                    groupCondition.Arts.Add(artId, countArt);
                                }
                            }
                            else {
                                throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                            }
                            artCondition.ArtConditions.Add(groupCondition);
                        }
                        // Rules are appended in string order, which is the order CheckEvent
                        // applies them and consumes articles.
                        this._artConditions.Add(artCondition);
                    }
                    else if (cond.StartsWith(GroupEqual, StringComparison.Ordinal) ||
                        cond.StartsWith(GroupNoEqual, StringComparison.Ordinal)) {
                        string groups;
                        // "G!=" does not start with "G=", so it reaches the else branch. Repeated
                        // group blocks append to the same list, and the last block's operator sets
                        // the flag.
                        if (cond.Substring(0, GroupEqual.Length) == GroupEqual) {
                            this._isInGroup = true;
                            groups = cond.Substring(GroupEqual.Length, cond.Length - GroupEqual.Length);
                        }
                        else {
                            this._isInGroup = false;
                            groups = cond.Substring(GroupNoEqual.Length, cond.Length - GroupNoEqual.Length);
                        }
                        // Group ids are not range-checked, and a bare "G=" adds none.
                        string[] subItemGroups = groups.Split(ItemSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        foreach (string id in subItemGroups) {
                            int g;
                            if (!Int32.TryParse(id, out g)) {
                                throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                            }
                            this._productGroups.Add(g);
                        }
                    }
                    else if (cond.StartsWith(ProductEqual, StringComparison.Ordinal) ||
                        cond.StartsWith(ProductNoEqual, StringComparison.Ordinal)) {
                        string products;
                        // As with groups, repeated product blocks share one list and the last
                        // operator decides IsInProduct.
                        if (cond.Substring(0, ProductEqual.Length) == ProductEqual) {
                            this._isInProduct = true;
                            products = cond.Substring(ProductEqual.Length, cond.Length - ProductEqual.Length);
                        }
                        else {
                            this._isInProduct = false;
                            products = cond.Substring(ProductNoEqual.Length, cond.Length - ProductNoEqual.Length);
                        }
                        string[] subItemProducts = products.Split(ItemSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        foreach (string id in subItemProducts) {
                            int g;
                            if (!Int32.TryParse(id, out g)) {
                                throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                            }
                            this._products.Add(g);
                        }
                    }
                    else if(i == 0) {
                        int summa;
                        // Only a whole number is accepted, so "1000.50" is rejected; the value is
                        // stored as a decimal.
                        if (!Int32.TryParse(cond, out summa)) {
                            throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                        }
                        this._summa = (decimal)summa;
                    }
                    else {
                        // Any block after the first that has no known prefix makes the whole
                        // condition invalid.
                        throw new MPException(String.Format("{0} {1}", CultureStrings.MessageCenterClientCondParsError, condition));
                    }
                    i++;
                }
            }
        }
        #endregion
        #region Класс для условия комбинации товаров
        /// <summary>
        /// Класс для условия комбинации товаров
        /// </summary>
        public class GroupArtCondition  {

            /// <summary>
            /// The list starts empty so Parse can add to it directly. Each ArtCondition in it that
            /// matches earns CountChips on its own.
            /// </summary>
            public GroupArtCondition() {
                this.ArtConditions = new List<ArtCondition>();
            }

            /// <summary>
            /// Количество фишек.
            /// </summary>
            public int CountChips { get; set; }

            /// <summary>
            /// Товары
            /// </summary>
            public List<ArtCondition> ArtConditions { get; set; }
        }
        #endregion

        #region УСловия для чека с товарами.
        /// <summary>
        /// УСловия для чека с товарами.
        /// </summary>
        public class ArtCondition {
            /// <summary>
            /// Arts maps article id to the required count and starts empty; IsAdd is true for
            /// "&amp;" sets and false for "|" alternatives.
            /// </summary>
            public  ArtCondition() {
                this.Arts = new Dictionary<int/*ArtId*/, int/*Count*/>();
            }

            /// <summary>
            /// Условие для добавления Условий в список.
            /// удаляет из списка товары и проверяет можно ли еще их добавлять в список
            /// </summary>
            public bool IsAdd { get; set; }

            /// <summary>
            /// Ключ - ArtId
            /// Значение - Count
            /// </summary>
            public Dictionary<int, int> Arts { get; set; }
        }
        #endregion
    }
}
