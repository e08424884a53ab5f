/*
 * Evaluates discount, bonus, sale-permit and closed-loop bonus rules for a receipt item and
 * returns the value of the first rule whose date, time and condition tree all match. Each public
 * entry stores the receipt, item, client and mode flags in instance fields. It then gets a
 * DiscountParser, cached on the DiscValues for receipt rules, and walks its DiscountList in order.
 * The parsed expression calls back into CheckDiscCondition or CheckClosedLoopBonusCondition, which
 * pick a Parse method by the condition's runtime type from dictionaries filled in the constructor.
 * Article-set and M-by-N checks record consumed quantities in dictionaries kept in the receipt's
 * ReceiptTmpEnvironment, so results depend on earlier calls for the same receipt. SetDiscValue
 * then marks the returned value, and an MPDiscountException is logged and rethrown as
 * MPDomainException.
 */
using System;
using System.Data;
using System.Globalization;
using System.Collections.Generic;

using QuaneRen.Globals;
using QuaneRen.Globals.Units;

using QuaneRen.MP2003.CashDesk.Discount.DiscParser;
using QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode;
using static QuaneRen.MP2003.CashDesk.Discount.DiscParser.ExpessionParser;

using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.DataProviders;
using ArticleSubSetInfo = QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode.ArticleSubSetInfo;
using ArticleSubSetType = QuaneRen.MP2003.CashDesk.Discount.DiscParser.ConditionNode.ArticleSubSetType;
using Client = QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.Client;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.CashDesk.Discount;

namespace QuaneRen.MP2003.CashDesk.Discount
{
    /// <summary>
    /// Парсер условий
    /// </summary>
    public class ConditionalParser
    {

        #region CLASS ArtSetInfo LOCALIZATION

        /// <summary>
        /// Per-article or per-group result of counting sets inside one subset;
        /// ParseArticleSetCondition and ParseMbyNCondition build lists of these, and
        /// SetArtSetCounts reads Code, IsArticle, SetCount and AtrCoeff to charge consumed
        /// quantities back to the used-count dictionaries.
        /// </summary>
        private class ArtSetInfo
        {

            /// <summary>
            /// Stores all six values unchanged; callers pass a coefficient that is already scaled
            /// for piece quantities.
            /// </summary>
            public ArtSetInfo(bool isArticle, int code, Quantity count, decimal setCount, uint atrCoeff, ArticleSetType articleSetType)
            {
                this.isArticle = isArticle;
                this.code = code;
                this.count = count;
                this.setCount = setCount;
                this.atrCoeff = atrCoeff;
                this.articleSetType = articleSetType;
            }

            public ArticleSetType ArticleSetType
            {
                get { return articleSetType; }
                set { articleSetType = value; }
            }

            /// <summary>
            /// true means Code is an article code and consumption is recorded in the article
            /// dictionary; false means a group code and the group dictionary.
            /// </summary>
            public bool IsArticle
            {
                get
                {
                    return this.isArticle;
                }
                set
                {
                    this.isArticle = value;
                }
            }

            public int Code
            {
                get
                {
                    return code;
                }
                set
                {
                    code = value;
                }
            }

            public Quantity Count
            {
                get
                {
                    return this.count;
                }
                set
                {
                    this.count = value;
                }
            }

            /// <summary>
            /// Number of sets this article or group can supply: fractional for Partial subsets,
            /// whole for Full subsets and for M-by-N; SetArtSetCounts never charges an entry more
            /// than this.
            /// </summary>
            public decimal SetCount
            {
                get
                {
                    return this.setCount;
                }
                set
                {
                    this.setCount = value;
                }
            }

            /// <summary>
            /// Quantity of the article per set; SetArtSetCounts multiplies the sets it charges by
            /// this value to get the quantity recorded as used.
            /// </summary>
            public uint AtrCoeff
            {
                get
                {
                    return this.atrCoeff;
                }
                set
                {
                    this.atrCoeff = value;
                }
            }

            #region PRIVATE MEMBERS

            private bool isArticle;
            private int code;
            private Quantity count;
            private decimal setCount;
            private uint atrCoeff;
            private ArticleSetType articleSetType;
            #endregion

        }

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public ConditionalParser()
        {
            //расчет стандартных условий
            conditionFunctions = new Dictionary<Type, CalcExpressionObjectDelegate>();
            // Keys are matched by exact runtime type in CheckDiscCondition, so a condition class
            // is evaluated only if registered here under its own type; the delegates are bound to
            // this instance and read the per-call fields.
            conditionFunctions.Add(typeof(ClientSummaCondition), new CalcExpressionObjectDelegate(this.ParseClientSummaCondition));
            conditionFunctions.Add(typeof(SummaCondition), new CalcExpressionObjectDelegate(this.ParseSummaCondition));
            conditionFunctions.Add(typeof(TotalSummaCondition), new CalcExpressionObjectDelegate(this.ParseTotalSummaCondition));
            conditionFunctions.Add(typeof(QuantityCondition), new CalcExpressionObjectDelegate(this.ParseQuantityCondition));
            conditionFunctions.Add(typeof(RandomCondition), new CalcExpressionObjectDelegate(this.ParseRandomCondition));
            conditionFunctions.Add(typeof(ClientGroupCondition), new CalcExpressionObjectDelegate(this.ParseClientGroupCondition));
            conditionFunctions.Add(typeof(ArticleSetCondition), new CalcExpressionObjectDelegate(this.ParseArticleSetCondition));
            conditionFunctions.Add(typeof(HappyBirthdayCondition), new CalcExpressionObjectDelegate(this.ParseHappyBirthdayCondition));
            conditionFunctions.Add(typeof(CashDeskCondition), new CalcExpressionObjectDelegate(this.ParseCashDeskCondition));
            conditionFunctions.Add(typeof(GamesCountCondition), new CalcExpressionObjectDelegate(this.ParseGamesCountCondition));
            conditionFunctions.Add(typeof(ClientFormPropertyCondition), new CalcExpressionObjectDelegate(this.ParseClientFormPropertyCondition));
            conditionFunctions.Add(typeof(BarcExtDataCondition), new CalcExpressionObjectDelegate(this.ParseBarcExtDataCondition));
            conditionFunctions.Add(typeof(MbyNCondition), new CalcExpressionObjectDelegate(this.ParseMbyNCondition));
            conditionFunctions.Add(typeof(DiscountArtIdCondition), new CalcExpressionObjectDelegate(this.ParseDiscountArtIdCondition));
            conditionFunctions.Add(typeof(DiscountClientIdCondition), new CalcExpressionObjectDelegate(this.ParseDiscountClientIdCondition));


            //расчет условий для закрытого кольца
            closedLoopConditionFunctions = new Dictionary<Type, CalcExpressionObjectDelegate>();
            // Closed-loop rules support only these four condition types, each mapped to a method
            // that reads closedLoopBonusData instead of the receipt; any other type makes
            // CheckClosedLoopBonusCondition throw.
            closedLoopConditionFunctions.Add(typeof(TotalSummaCondition), new CalcExpressionObjectDelegate(this.ParseClosedLoopTotalSummaCondition));
            closedLoopConditionFunctions.Add(typeof(ClientGroupCondition), new CalcExpressionObjectDelegate(this.ParseClosedLoopClientGroupCondition));
            closedLoopConditionFunctions.Add(typeof(HappyBirthdayCondition), new CalcExpressionObjectDelegate(this.ParseClosedLoopHappyBirthdayCondition));
            closedLoopConditionFunctions.Add(typeof(CashDeskCondition), new CalcExpressionObjectDelegate(this.ParseClosedLoopCashDeskCondition));
        }

        /// <summary>
        /// Возвращает информацию о типе ручного ввода и максимальном размере скидки
        /// </summary>
        /// <param name="disc">Скидка</param>
        /// <returns>Информация о ручном вводе</returns>
        public DiscManualInputValue GetDiscManualInputValue(DiscValues disc)
        {
            // Takes the input type from the first rule in the list and, when that value is
            // limited, uses its amount as the upper bound; dates, times and conditions are not
            // evaluated here.
            try
            {
                DiscManualInputValue discInputType = null;
                DiscountParser discountParser = this.GetDiscountParser(disc);
                // An empty rule list has no value to take the input type from, so it is reported
                // as a domain error.
                if (discountParser.DiscountList.Count == 0)
                    throw new MPDomainException(DiscountStrings.GetString(1070));
                DiscValue discValue = discountParser.DiscountList[0].Value;
                switch (discValue.Type)
                {
                    case DiscValueType.Money:
                        discInputType = new DiscManualInputValue(DiscountInputType.Money, discValue.IsUnlimited);
                        if (!discValue.IsUnlimited)
                            discInputType.MaxMoney = discValue.MoneyValue;
                        break;
                    case DiscValueType.Percent:
                        discInputType = new DiscManualInputValue(DiscountInputType.Percent, discValue.IsUnlimited);
                        if (!discValue.IsUnlimited)
                            discInputType.MaxPercent = discValue.PercentValue;
                        break;
                    case DiscValueType.PrcLevel:
                        discInputType = new DiscManualInputValue(DiscountInputType.PriceLevel, discValue.IsUnlimited);
                        if (!discValue.IsUnlimited)
                        {
                            // For price levels every limited PrcLevel entry in the list is
                            // offered, not only the first; rules with levels 2 and 3 give two
                            // choices, while unlimited entries and entries of other types are
                            // skipped.
                            List<DiscManualInputValue.PriceLevel> prcLevels = new List<QuaneRen.MP2003.CashDesk.CashDeskSys.Domain.DiscManualInputValue.PriceLevel>();
                            foreach (DiscInfo info in discountParser.DiscountList)
                                if (info.Value.Type == DiscValueType.PrcLevel && !info.Value.IsUnlimited)
                                    prcLevels.Add(new DiscManualInputValue.PriceLevel(info.Value.PrcLevel));
                            discInputType.PriceLevelValues = prcLevels.ToArray();
                        }
                        break;
                    case DiscValueType.AbsSumma:
                        discInputType = new DiscManualInputValue(DiscountInputType.AbsolutSumma, discValue.IsUnlimited);
                        if (!discValue.IsUnlimited)
                            discInputType.MaxMoney = discValue.MoneyValue;
                        break;
                    case DiscValueType.Price:
                        discInputType = new DiscManualInputValue(DiscountInputType.Price, discValue.IsUnlimited);
                        if (!discValue.IsUnlimited)
                            discInputType.MaxMoney = discValue.MoneyValue;
                        break;
                    // Any other value type has no matching manual input type and is reported as an
                    // error.
                    default:
                        throw new MPDomainException(DiscountStrings.GetString(1070));
                }
                return discInputType;
            }
            catch (MPDiscountException e)
            {
                // Only MPDiscountException is logged and wrapped; an MPDomainException thrown
                // inside reaches the caller unchanged.
                Log.Write(e, this);
                throw new MPDomainException(e.Message, e);
            }
        }

        /// <summary>
        /// Расчет бонуса
        /// </summary>
        /// <param name="disc">Скидка</param>
        /// <param name="receipt">Рецепт</param>
        /// <param name="receiptItem">Элемент рецепта</param>
        /// <returns>Значение бонуса</returns>
        public DiscValue GetBonusValue(DiscValues disc, Receipt receipt, Receipt.ReceiptItem receiptItem)
        {
            try
            {
                // The condition methods read these fields through the delegate; bonus mode selects
                // the Bonus dictionaries in ReceiptTmpEnvironment for set conditions, and with
                // sale mode off set conditions record what they consume.
                this.receipt = receipt;
                this.client = disc.Client;
                this.receiptItem = receiptItem;
                this.isGetSalesValue = false;
                this.isGetBonusValue = true;

                DiscountParser discountParser = this.GetBonusParser(disc);
                // A rule tied to an offer code applies only when the receipt holds that coupon;
                // the parser is built and cached before this check.
                if (!string.IsNullOrEmpty(disc.OfferCode) && !receipt.ContainsCoupon(disc.OfferCode))
                    return null;
                foreach (DiscInfo info in discountParser.DiscountList)
                {
                    // Only entries marked as receipt bonus values are candidates; the other
                    // entries of the same parser are ignored.
                    if (info.Value.IsReceiptBonusValue)
                    {
                        // Reset for each entry so that a set condition that succeeded in an
                        // earlier, rejected entry does not mark this entry's value.
                        this.isSetArticle = false;
                        this.isMbyN = false;
                        // Date, then time, then the condition tree are checked, so condition
                        // methods, which may consume shared set counts, run only for entries whose
                        // date and time match; the first entry that passes all three wins.
                        if (this.CheckDiscDate(info.Date, receipt.DiscountDateTime))
                            if (this.CheckDiscTime(info.Time, receipt.DiscountDateTime))
                                if (info.Condition.ExpessionParser.CalculateExpression(new CalcExpressionObjectDelegate(this.CheckDiscCondition)))
                                    return this.SetDiscValue(info.Value);
                    }
                }
                // null means no entry matched.
                return null;
            }
            catch (MPDiscountException e)
            {
                Log.Write(e, this);
                throw new MPDomainException(e.Message, e);
            }
        }

        /// <summary>
        /// Расчет скидки
        /// </summary>
        /// <param name="disc">Скидка</param>
        /// <param name="receipt">Рецепт</param>
        /// <param name="receiptItem">Элемент рецепта</param>
        /// <returns>Значение скидки</returns>
        public DiscValue GetDisconutValue(DiscValues disc, Receipt receipt, Receipt.ReceiptItem receiptItem)
        {
            try
            {
                this.receipt = receipt;
                this.client = disc.Client;
                this.receiptItem = receiptItem;
                this.isGetSalesValue = false;
                this.isGetBonusValue = false;

                // Manual discounts skip the rules and return the cashier-entered amount; a zero
                // amount breaks out of the switch and ends in the null return, so ManualPercent 0
                // gives no discount instead of a zero-percent one.
                if (disc.ManualInput)
                {
                    switch (disc.ManualInputType)
                    {
                        case DiscountInputType.Money:
                            if (disc.ManualMoney != new Money(0))
                                return new DiscValue(disc.ManualMoney, DiscValueType.Money);
                            break;
                        case DiscountInputType.AbsolutSumma:
                            if (disc.ManualMoney != new Money(0))
                                return new DiscValue(disc.ManualMoney, DiscValueType.AbsSumma);
                            break;
                        case DiscountInputType.Price:
                            if (disc.ManualMoney != new Money(0))
                                return new DiscValue(disc.ManualMoney, DiscValueType.Price);
                            break;
                        case DiscountInputType.Percent:
                            if (disc.ManualPercent != new Percent(0))
                                return new DiscValue(disc.ManualPercent);
                            break;
                        case DiscountInputType.PriceLevel:
                            if (disc.ManualPriceLevel != 0)
                                return new DiscValue(disc.ManualPriceLevel);
                            break;
                    }
                }
                else
                {
                    // Unlike the bonus and sale entries, the coupon check here runs before the
                    // parser is built.
                    if (!string.IsNullOrEmpty(disc.OfferCode) && !receipt.ContainsCoupon(disc.OfferCode))
                        return null;
                    DiscountParser discountParser = this.GetDiscountParser(disc);

                    foreach (DiscInfo info in discountParser.DiscountList)
                    {
                        // Only entries marked as receipt discount values are evaluated.
                        if (info.Value.IsReceiptDiscountValue)
                        {
                            this.isSetArticle = false;
                            this.isMbyN = false;
                            if (this.CheckDiscDate(info.Date, receipt.DiscountDateTime))
                                if (this.CheckDiscTime(info.Time, receipt.DiscountDateTime))
                                    if (info.Condition.ExpessionParser.CalculateExpression(new CalcExpressionObjectDelegate(this.CheckDiscCondition)))
                                        return this.SetDiscValue(info.Value);
                        }
                    }
                }
                return null;
            }
            catch (MPDiscountException e)
            {
                Log.Write(e, this);
                throw new MPDomainException(e.Message, e);
            }
        }

        /// <summary>
        /// Расчет льготы
        /// </summary>
        /// <param name="disc">Скидка</param>
        /// <param name="receipt">Рецепт</param>
        /// <param name="receiptItem">Элемент рецепта</param>
        /// <returns>Значение скидки</returns>
        public DiscValue GetSaleValue(DiscValues disc, Receipt receipt, Receipt.ReceiptItem receiptItem)
        {
            try
            {
                this.receipt = receipt;
                this.client = disc.Client;
                this.receiptItem = receiptItem;
                // Sale mode adds the item's own cost or count to sum and quantity checks, and set
                // conditions only test that a set exists without recording consumption.
                this.isGetSalesValue = true;
                this.isGetBonusValue = false;

                DiscountParser discountParser = this.GetSaleParser(disc);
                if (!string.IsNullOrEmpty(disc.OfferCode) && !receipt.ContainsCoupon(disc.OfferCode))
                    return null;
                foreach (DiscInfo info in discountParser.DiscountList)
                {
                    // Only sale-permit entries are candidates.
                    if (info.Value.IsSalePermitValue)
                    {
                        this.isSetArticle = false;
                        this.isMbyN = false;
                        if (this.CheckDiscDate(info.Date, receipt.DiscountDateTime))
                            if (this.CheckDiscTime(info.Time, receipt.DiscountDateTime))
                                if (info.Condition.ExpessionParser.CalculateExpression(new CalcExpressionObjectDelegate(this.CheckDiscCondition)))
                                    return this.SetDiscValue(info.Value);
                    }
                }
                return null;
            }
            catch (MPDiscountException e)
            {
                Log.Write(e, this);
                throw new MPDomainException(e.Message, e);
            }
        }

        /// <summary>
        /// Расчет скидки для закрытого кольца
        /// </summary>
        /// <param name="bonus">Скидка</param>
        /// <param name="closedLoopBonusData">Рецепт</param>
        /// <returns>Значение скидки</returns>
        public DiscValue GetClosedLoopBonusValue(Bonus bonus, ClosedLoopBonusData closedLoopBonusData)
        {
            try
            {
                // Only closedLoopBonusData is set; the receipt fields keep whatever an earlier
                // call left, and the closed-loop condition methods never read them.
                this.closedLoopBonusData = closedLoopBonusData;
                // This overload builds a new parser on each call; nothing is cached on the bonus.
                DiscountParser discountParser = this.GetDiscountParser(bonus);
                foreach (DiscInfo info in discountParser.DiscountList)
                {
                    if (info.Value.IsClosedLoopBonusValue)
                    {
                        // Closed-loop rules are checked against the machine's current date and
                        // time rather than a receipt time, and the matching value is returned
                        // without SetDiscValue marking.
                        if (this.CheckDiscDate(info.Date, DateTime.Now))
                            if (this.CheckDiscTime(info.Time, DateTime.Now))
                                if (info.Condition.ExpessionParser.CalculateExpression(new CalcExpressionObjectDelegate(this.CheckClosedLoopBonusCondition)))
                                    return info.Value;
                    }
                }
                return null;
            }
            catch (MPDiscountException e)
            {
                Log.Write(e, this);
                throw new MPDomainException(e.Message, e);
            }
        }

        #region PRIVATE METHODS

        #region CHECK DISCOUNT DATE AND TIME

        /// <summary>
        /// Определение соответствия дат для расчета
        /// </summary>
        /// <param name="discDate">Период действия</param>
        /// <param name="nowDate">Дата и время справки</param>
        /// <returns>
        /// true - рассчитывать скидку
        /// false - скидка не действует в данном периоде
        /// </returns>
        private bool CheckDiscDate(DiscDate discDate, DateTime nowDate)
        {
            // An empty date restriction lets the rule apply on any day.
            if (discDate.IsEmpty)
                return true;

            //оставляем только дату
            nowDate = nowDate.Date;

            switch (discDate.Type)
            {
                case DiscDateType.Period:
                    // Both bounds are inclusive and compared with the date only, so a period
                    // ending on the receipt's day still applies at any time that day; a null bound
                    // leaves that side open.
                    if (discDate.BeginPeriod != null && discDate.BeginPeriod.Value > nowDate)
                        return false;
                    if (discDate.EndPeriod != null && discDate.EndPeriod.Value < nowDate)
                        return false;
                    break;
                case DiscDateType.DaysOfWeek:
                    // The day-of-week test is left to the DiscDate itself.
                    if (!discDate.CheckDayOfWeek(nowDate.DayOfWeek))
                        return false;
                    break;
                default:
                    // Any other date type is reported as an error instead of being treated as
                    // matching.
                    throw new MPDomainException(DiscountStrings.GetString(1071));
            }
            return true;
        }

        /// <summary>
        /// Определение соответствия времени для расчета
        /// </summary>
        /// <param name="discTime">Период действия</param>
        /// <param name="nowDate">Дата и время справки</param>
        /// <returns>
        /// true - рассчитывать скидку
        /// false - Скидка не действует в данный период времени
        /// </returns>
        private bool CheckDiscTime(DiscTime discTime, DateTime nowDate)
        {
            if (discTime.IsEmpty)
                return true;

            // Only the time of day is compared, inclusive at both ends: with a window of 09:00 to
            // 18:00, 18:00:00 matches and 18:00:01 does not.
            TimeSpan nowTime = nowDate.TimeOfDay;
            if (nowTime < discTime.BeginTime || nowTime > discTime.EndTime)
                return false;

            return true;
        }

        #endregion

        #region BASIC CONDITION

        #region BASIC DISCOUNT

        /// <summary>
        /// Проверяет условие ClientSummaCondition
        /// </summary>
        /// <param name="expressionObject">Condition</param>
        /// <returns>Результат проверки условия</returns>
        private bool ParseClientSummaCondition(ExpressionObject expressionObject)
        {
            // Each Parse method throws if given an object of another type; through the dispatch
            // dictionaries it only receives the type it was registered for.
            ClientSummaCondition condition = expressionObject as ClientSummaCondition;
            if (condition == null)
                throw new MPDomainException(DiscountStrings.GetString(1073));

            // Uses the client of the DiscValues passed to the public entry, not the receipt
            // discount client used by the group and birthday checks; with no client the condition
            // fails.
            if (this.client == null)
                return false;

            //расчитываем сумму клиента
            Money clientSumma = this.receipt.ReceiptSumWithoutDiscount + client.ClientSumma;

            // The client's accumulated sum plus this receipt's undiscounted sum is checked against
            // an inclusive range; 900 accumulated and 150 on the receipt give 1050, which passes a
            // range starting at 1000.
            if (condition.BeginSumma != null && clientSumma < condition.BeginSumma.Value)
                return false;
            if (condition.EndSumma != null && clientSumma > condition.EndSumma.Value)
                return false;
            return true;
        }

        /// <summary>
        /// Проверяет условие SummaCondition
        /// </summary>
        /// <param name="expressionObject">Condition</param>
        /// <returns>Результат проверки условия</returns>
        private bool ParseSummaCondition(ExpressionObject expressionObject)
        {
            SummaCondition condition = expressionObject as SummaCondition;
            if (condition == null)
                throw new MPDomainException(DiscountStrings.GetString(1073));

            //расчитываем 
            Money itemSumma = this.receipt.GetReceiptItemsCost(this.receiptItem);
            // In sale mode the item's own cost is added to the figure from GetReceiptItemsCost.
            if (this.isGetSalesValue)
                itemSumma += this.receiptItem.Cost;
            // Bounds are inclusive; a null bound leaves that side open.
            if (condition.BeginSumma != null && itemSumma < condition.BeginSumma.Value)
                return false;
            if (condition.EndSumma != null && itemSumma > condition.EndSumma.Value)
                return false;
            return true;
        }

        /// <summary>
        /// Проверяет условие TotalSummaCondition
        /// </summary>
        /// <param name="expressionObject">Condition</param>
        /// <returns>Результат проверки условия</returns>
        private bool ParseTotalSummaCondition(ExpressionObject expressionObject)
        {
            TotalSummaCondition condition = expressionObject as TotalSummaCondition;
            if (condition == null)
                throw new MPDomainException(DiscountStrings.GetString(1073));

            //расчитываем 
            Money receiptSumma = this.receipt.ReceiptSumWithoutDiscount;
            // As in SummaCondition, sale mode adds the current item's cost to the receipt sum
            // before the inclusive range check.
            if (this.isGetSalesValue)
                receiptSumma += this.receiptItem.Cost;

            if (condition.BeginSumma != null && receiptSumma < condition.BeginSumma.Value)
                return false;
            if (condition.EndSumma != null && receiptSumma > condition.EndSumma.Value)
                return false;
            return true;
        }

        /// <summary>
        /// Проверяет условие RandomCondition
        /// </summary>
        /// <param name="expressionObject">Condition</param>
        /// <returns>Результат проверки условия</returns>
        private bool ParseRandomCondition(ExpressionObject expressionObject)
        {
            RandomCondition condition = expressionObject as RandomCondition;
            if (condition == null)
                throw new MPDomainException(DiscountStrings.GetString(1073));

            // With a number N set, only receipts whose system number is a multiple of N match, so
            // N of 5 matches numbers 5, 10 and 15; with no N every receipt matches.
            if (condition.ReceiptNumber != null)
                return this.receipt.SystemNumber % condition.ReceiptNumber.Value == 0;
            return true;
        }

        /// <summary>
        /// Проверяет условие ClientGroupCondition
        /// </summary>
        /// <param name="expressionObject">Condition</param>
        /// <returns>Результат проверки условия</returns>
        private bool ParseClientGroupCondition(ExpressionObject expressionObject)
        {
            ClientGroupCondition condition = expressionObject as ClientGroupCondition;
            if (condition == null)
                throw new MPDomainException(DiscountStrings.GetString(1073));
            // Needs a client on the receipt discount; after that, an empty Groups list accepts any
            // group.
            if (this.receipt.ReceiptDiscount == null || this.receipt.ReceiptDiscount.Client == null)
                return false;
            return condition.Groups.Count == 0 || condition.Groups.Contains(this.receipt.ReceiptDiscount.Client.ClientGroupId);
        }

        /// <summary>
        /// Проверяет условие DiscountArtIdCondition
        /// </summary>
        /// <param name="expressionObject">Condition</param>
        /// <returns>Результат проверки условия</returns>
        private bool ParseDiscountArtIdCondition(ExpressionObject expressionObject)
        {
            DiscountArtIdCondition condition = expressionObject as DiscountArtIdCondition;
            if (condition == null)
                throw new MPDomainException(DiscountStrings.GetString(1073));
            // Without an item there is no applied offer to test.
            if (this.receiptItem == null)
                return false;

            // With an empty list, any offer with a positive id that gave this item a positive
            // offer sum matches; with a list, the item's offer id must be in it and its offer sum
            // positive, so a listed id with a zero sum fails.
            return //если список пуст, то проверяем, применялась ли хотя бы одна скидка к данному элементу справки
                (condition.DiscountsId.Count == 0 && this.receiptItem.OfferId > 0 && this.receiptItem.OfferSum > new Money(0)) ||
                //если в списке есть идентификатор скидки, то проверяем была ли применена данная скидка к данному элементу справки
                (condition.DiscountsId.Contains(this.receiptItem.OfferId) && this.receiptItem.OfferSum > new Money(0));
        }

        /// <summary>
        /// Проверяет условие DiscountClientIdCondition
        /// </summary>
        /// <param name="expressionObject">Condition</param>
        /// <returns>Результат проверки условия</returns>
        private bool ParseDiscountClientIdCondition(ExpressionObject expressionObject)
        {
            DiscountClientIdCondition condition = expressionObject as DiscountClientIdCondition;
            if (condition == null)
                throw new MPDomainException(DiscountStrings.GetString(1073));
            // Same rules as DiscountArtIdCondition, but tested against the receipt discount's
            // DiscId and the item's ReceiptDiscountSum.
            if (receipt == null || this.receipt.ReceiptDiscount == null || this.receiptItem == null)
                return false;

            return //если список пуст, то проверяем, применялась ли хотя бы одна скидка к данному элементу справки
                (condition.DiscountsId.Count == 0 && this.receipt.ReceiptDiscount.DiscId > 0 && this.receiptItem.ReceiptDiscountSum > new Money(0)) ||
                //если в списке есть идентификатор скидки, то проверяем была ли применена данная скидка к данному элементу справки
                (condition.DiscountsId.Contains(this.receipt.ReceiptDiscount.DiscId) && this.receiptItem.ReceiptDiscountSum > new Money(0));
        }

        /// <summary>
        /// Проверяет условие QuantityCondition
        /// </summary>
        /// <param name="expressionObject">Condition</param>
        /// <returns>Результат проверки условия</returns>
        private bool ParseQuantityCondition(ExpressionObject expressionObject)
        {
            try
            {
                QuantityCondition condition = expressionObject as QuantityCondition;
                if (condition == null)
                    throw new MPDomainException(DiscountStrings.GetString(1073));

                Quantity? beginQuantity = null;
                Quantity? endQuantity = null;
                uint value;

                //расчитываем 
                Quantity itemCount = this.receipt.GetReceiptItemsCount(this.receiptItem);
                // In sale mode the item's own count is added.
                if (this.isGetSalesValue)
                    itemCount += this.receiptItem.Count;

                if (condition.BeginQuantity != null)
                {
                    value = condition.BeginQuantity.Value;
                    // For piece quantities the configured bound is divided by 1000 with integer
                    // division: 2000 becomes 2 and 2500 also becomes 2; other quantity types use
                    // the bound unchanged.
                    if (itemCount.Type == Quantity.QuantityTypes.piece)
                        value = value / 1000;
                    // The bound takes the item count's type and partial type so both Quantity
                    // values are compared on the same terms.
                    beginQuantity = new Quantity(value, itemCount.Type, itemCount.PartialType);
                }
                if (condition.EndQuantity != null)
                {
                    value = condition.EndQuantity.Value;
                    if (itemCount.Type == Quantity.QuantityTypes.piece)
                        value = value / 1000;
                    endQuantity = new Quantity(value, itemCount.Type, itemCount.PartialType);
                }

                if (beginQuantity != null && itemCount < beginQuantity.Value)
                    return false;
                if (endQuantity != null && itemCount > endQuantity.Value)
                    return false;
                return true;
            }
            catch (MPDomainException)
            {
                throw;
            }
            catch (Exception e)
            {
                // Exceptions other than MPDomainException, such as from Quantity arithmetic, are
                // wrapped so callers see a single exception type.
                throw new MPDomainException(e.Message, e);
            }
        }

        /// <summary>
        /// Проверяет условие HappyBirthdayCondition
        /// </summary>
        /// <param name="expressionObject">Condition</param>
        /// <returns>Результат проверки условия</returns>
        private bool ParseHappyBirthdayCondition(ExpressionObject expressionObject)
        {
            HappyBirthdayCondition condition = expressionObject as HappyBirthdayCondition;
            if (condition == null)
                throw new MPDomainException(DiscountStrings.GetString(1073));

            // Needs a client with a birthday on the receipt discount; otherwise the condition
            // fails.
            if (this.receipt.ReceiptDiscount == null ||
                this.receipt.ReceiptDiscount.Client == null ||
                this.receipt.ReceiptDiscount.Client.ClientBirthday == null)
                return false;

            DateTime birthDay = this.receipt.ReceiptDiscount.Client.ClientBirthday.Value;
            DateTime nowDate = this.receipt.DiscountDateTime.Date;
            //корректируем дату рождения для текущего года
            int day = birthDay.Day;
            // A birth day past the end of its month in the current year is moved to the month's
            // last day, so 29 February becomes 28 February in a non-leap year.
            if (day > DateTime.DaysInMonth(nowDate.Year, birthDay.Month))
                day = DateTime.DaysInMonth(nowDate.Year, birthDay.Month);

            // The window runs DayPeriod days either side of this year's birthday, inclusive at
            // both ends.
            DateTime end = new DateTime(nowDate.Year, birthDay.Month, day).AddDays(condition.DayPeriod);
            DateTime begin = new DateTime(nowDate.Year, birthDay.Month, day).AddDays(-condition.DayPeriod);

            // The window is also tried shifted one year forward and one year back, so a window
            // that crosses the year boundary still matches; a birthday in early January checked in
            // late December falls in the forward-shifted window. An empty Groups list accepts any
            // group.
            return
                (condition.Groups.Count == 0 ||
                condition.Groups.Contains(this.receipt.ReceiptDiscount.Client.ClientGroupId)) &&
                ((nowDate >= begin && nowDate <= end) ||
                 (nowDate >= begin.AddYears(1) && nowDate <= end.AddYears(1)) ||
                 (nowDate >= begin.AddYears(-1) && nowDate <= end.AddYears(-1)));
        }

        /// <summary>
        /// Проверяет условие ArticleSetCondition
        /// </summary>
        /// <param name="expressionObject">Condition</param>
        /// <returns>Результат проверки условия</returns>
        private bool ParseArticleSetCondition(ExpressionObject expressionObject)
        {
            try
            {
                ArticleSetCondition condition = expressionObject as ArticleSetCondition;
                if (condition == null)
                    throw new MPDomainException(DiscountStrings.GetString(1073));


                // These dictionaries, expected to exist already in ReceiptTmpEnvironment, hold
                // quantities that set rules have consumed on this receipt; bonus evaluation has
                // its own set, so bonuses and discounts do not use up each other's sets.
                Dictionary<int, decimal> artSetCounts = (Dictionary<int, decimal>)this.receipt.ReceiptTmpEnvironment[this.isGetBonusValue ? ReceiptEnvironments.BonusArtSetCounts : ReceiptEnvironments.ArtSetCounts];
                Dictionary<int, decimal> artSetGroupCounts = (Dictionary<int, decimal>)this.receipt.ReceiptTmpEnvironment[this.isGetBonusValue ? ReceiptEnvironments.BonusArtSetGroupCounts : ReceiptEnvironments.ArtSetGroupCounts];
                // Keyed by the condition's DBData string, this holds the unused fraction of sets
                // already granted for that condition.
                Dictionary<string, decimal> artSetRest = (Dictionary<string, decimal>)this.receipt.ReceiptTmpEnvironment[this.isGetBonusValue ? ReceiptEnvironments.BonusArtSetRest : ReceiptEnvironments.ArtSetRest];

                //подсчитываем наборы
                List<List<ArtSetInfo>> artSetCountsTmp = new List<List<ArtSetInfo>>();
                decimal totalSetCount = 0;
                uint? recieptSetCount = null;
                // Within a subset the set counts of its articles are added, so they act as
                // alternatives; across subsets the smallest total is kept, so every subset must be
                // present.
                foreach (ArticleSubSet subSet in condition.SubSets)
                {
                    totalSetCount = 0;
                    List<ArtSetInfo> tmpList = new List<ArtSetInfo>();
                    artSetCountsTmp.Add(tmpList);
                    foreach (ArticleSubSetInfo subSetInfo in subSet.Articles)
                    {
                        decimal artSetCount = 0;
                        Quantity itemCount;

                        if (subSetInfo.CodeType == ArticleSubSetType.Article)
                        {
                            // Count on the receipt for this article code or group code, less the
                            // quantity already consumed from the matching dictionary.
                            itemCount = this.receipt.GetReceiptItemsArtCodeCount(subSetInfo.Code);
                            if (artSetCounts.ContainsKey(subSetInfo.Code))
                                artSetCount = artSetCounts[subSetInfo.Code];
                        }
                        else
                        {
                            itemCount = this.receipt.GetReceiptItemsArtGrpCodeCount(subSetInfo.Code);
                            if (artSetGroupCounts.ContainsKey(subSetInfo.Code))
                                artSetCount = artSetGroupCounts[subSetInfo.Code];
                        }

                        uint artCoefficient = subSetInfo.ArtCoefficient;
                        // For piece quantities the coefficient is divided by 1000 with integer
                        // division, so a coefficient below 1000 becomes 0 and is rejected.
                        if (itemCount.Type == Quantity.QuantityTypes.piece)
                            artCoefficient = artCoefficient / 1000;
                        if (artCoefficient == 0)
                            throw new MPDomainException(DiscountStrings.GetString(1073));
                        decimal setCount;
                        // Partial subsets keep fractional sets, while Full subsets truncate the
                        // free quantity before dividing: 5 pieces, none used, with coefficient 2
                        // give 2.5 sets for Partial and 2 for Full.
                        if (subSet.Type == ArticleSetType.Partial)
                            setCount = ((decimal)itemCount.Amount - artSetCount) / artCoefficient;
                        else
                            setCount = (int)((decimal)itemCount.Amount - artSetCount) / artCoefficient;
                        totalSetCount += setCount;
                        tmpList.Add(new ArtSetInfo(
                            subSetInfo.CodeType == ArticleSubSetType.Article,
                            subSetInfo.Code,
                            itemCount,
                            setCount,
                            artCoefficient,
                            subSet.Type));
                    }
                    // The subset total is rounded to three decimals, then truncated by the uint
                    // cast when it becomes the new minimum; subset totals of 2.5 and 4 leave
                    // recieptSetCount at 2.
                    totalSetCount = Decimal.Round(totalSetCount, 3);
                    if (recieptSetCount == null || totalSetCount < recieptSetCount)
                        recieptSetCount = (uint)totalSetCount;
                }

                //проверяем количество наборов
                if (recieptSetCount == null)
                    throw new MPDomainException(DiscountStrings.GetString(1073));

                // A remainder stored by an earlier grant of this condition lets it match even when
                // no whole set is left.
                decimal restArtSetNum = artSetRest.ContainsKey(expressionObject.DBData) ? artSetRest[expressionObject.DBData] : Decimal.Zero;
                if (recieptSetCount == 0 && restArtSetNum == Decimal.Zero)
                    return false;

                //проверяем набор
                uint setNum = 0;
                // ArtCount, the quantity granted per set, gets the same piece scaling as the
                // coefficients; the Enum.Parse round trip yields the piece value itself.
                if (receiptItem.Count.Type == (Quantity.QuantityTypes)Enum.Parse(typeof(Quantity.QuantityTypes), Quantity.QuantityTypes.piece.ToString()))
                    setNum = condition.ArtCount / 1000;
                else
                    setNum = condition.ArtCount;

                // Granted quantity is the per-set quantity times whole sets plus stored remainder,
                // truncated to uint: 1 per set, 2 sets and a remainder of 0.5 give 2.
                this.articleSetQuantity = new Quantity(
                    (uint)(setNum * ((decimal)recieptSetCount.Value + restArtSetNum)),
                    this.receiptItem.Count.Type,
                    this.receiptItem.Count.PartialType);
                // Sale mode only reports whether a set exists and records nothing, so repeated
                // sale checks do not consume sets.
                if (isGetSalesValue)
                {
                    if (this.articleSetQuantity.IsEmpty)
                    {
                        return false;
                    }
                    else
                    {
                        //устанавливаем признак, что скидка по набору рассчитана
                        this.isSetArticle = true;
                        return true;
                    }
                }
                if (this.articleSetQuantity.IsEmpty)
                    return false;
                else
                {
                    // Never grant more than this item's own count; the granted quantity divided by
                    // the per-set quantity is then the number of sets charged to the dictionaries.
                    if (this.articleSetQuantity > this.receiptItem.Count)
                        this.articleSetQuantity = this.receiptItem.Count;
                    this.SetArtSetCounts(
                        (decimal)this.articleSetQuantity.Amount / (decimal)setNum,
                        artSetCountsTmp,
                        artSetCounts,
                        artSetGroupCounts,
                        expressionObject.DBData,
                        artSetRest);
                    //устанавливаем признак, что скидка по набору рассчитана
                    this.isSetArticle = true;
                    return true;
                }
            }
            catch (MPDomainException)
            {
                throw;
            }
            catch (Exception e)
            {
                // Other exceptions, such as a missing environment entry or a failed cast, are
                // wrapped as MPDomainException.
                throw new MPDomainException(e.Message, e);
            }
        }

        /// <summary>
        /// Сохраняет информацию о рассчитанном наборе
        /// </summary>
        /// <param name="setCount">Количество рассчитанных наборов</param>
        /// <param name="artSetCountsTmp">Массив товаров данного набора</param>
        /// <param name="artSetCounts">Товары до расчета скидки</param>
        /// <param name="artSetGroupCounts">Группы товаров до расчета скидки</param>
        /// <param name="artSetName">Имя набора</param>
        /// <param name="artSetRest">Неиспользованная часть наборов</param>
        private void SetArtSetCounts(decimal setCount, List<List<ArtSetInfo>> artSetCountsTmp, Dictionary<int, decimal> artSetCounts, Dictionary<int, decimal> artSetGroupCounts, string artSetName, Dictionary<string, decimal> artSetRest)
        {
            //расчет остатка
            if (artSetRest != null && artSetName != null)
            {
                // 1e-28, the smallest positive decimal step, offsets every stored remainder.
                decimal delta = new decimal(1, 0, 0, false, 28);
                // If the stored remainder covers the requested sets it is reduced and nothing is
                // charged to the articles; a remainder of 0.5 and a request of 0.5 leave 1e-28.
                if (artSetRest.ContainsKey(artSetName))
                {
                    if (setCount <= artSetRest[artSetName])
                    {
                        artSetRest[artSetName] -= (setCount - delta);
                        return;
                    }
                    else
                    {
                        // Otherwise the remainder is used first and the new remainder is the
                        // unused part of the rounded-up sets: a request of 2.5 with a remainder of
                        // 0.3 leaves 2.2, charges 3 sets and stores 0.8 plus 1e-28.
                        setCount -= artSetRest[artSetName];
                        artSetRest[artSetName] = Decimal.Ceiling(setCount) - (setCount - delta);
                    }
                }
                else
                    artSetRest[artSetName] = Decimal.Ceiling(setCount) - (setCount - delta);
            }
            //округляем в большую сторону, т.к. кол-во наборов может быть дробным
            setCount = Decimal.Ceiling(setCount);

            // Each subset is charged the same number of sets, spread over its articles in list
            // order with each taking at most its own SetCount; 3 sets with article A able to give
            // 2 and B 1.5 charge 2 to A and 1 to B, each times its AtrCoeff.
            foreach (List<ArtSetInfo> artSetInfoList in artSetCountsTmp)
            {
                decimal totalSetCount = setCount;
                foreach (ArtSetInfo artSetInfo in artSetInfoList)
                {
                    decimal artSetInfoSetCount = artSetInfo.SetCount;
                    if (artSetInfoSetCount > totalSetCount)
                        artSetInfoSetCount = totalSetCount;

                    // M-by-N passes a null group dictionary, which is never selected because its
                    // only entry is marked as an article.
                    Dictionary<int, decimal> artSetInfoDictionary = artSetInfo.IsArticle ? artSetCounts : artSetGroupCounts;
                    if (artSetInfoDictionary.ContainsKey(artSetInfo.Code))
                        artSetInfoDictionary[artSetInfo.Code] += artSetInfoSetCount * artSetInfo.AtrCoeff;
                    else
                        artSetInfoDictionary[artSetInfo.Code] = artSetInfoSetCount * artSetInfo.AtrCoeff;
                    totalSetCount -= artSetInfoSetCount;
                }
            }
        }

        /// <summary>
        /// Проверяет условие CashDeskCondition
        /// </summary>
        /// <param name="expressionObject">Condition</param>
        /// <returns>Результат проверки условия</returns>
        private bool ParseCashDeskCondition(ExpressionObject expressionObject)
        {
            //id кассы
            CashDeskCondition condition = expressionObject as CashDeskCondition;
            if (condition == null)
                throw new MPDomainException(DiscountStrings.GetString(1073));

            // An empty list accepts every cash desk.
            return condition.CashDesks.Count == 0 || condition.CashDesks.Contains(receipt.CurrentCashDeskId);
        }

        /// <summary>
        /// Проверяет условие GamesCountCondition
        /// </summary>
        /// <param name="expressionObject">Condition</param>
        /// <returns>Результат проверки условия</returns>
        private bool ParseGamesCountCondition(ExpressionObject expressionObject)
        {
            GamesCountCondition condition = expressionObject as GamesCountCondition;
            if (condition == null)
                throw new MPDomainException(DiscountStrings.GetString(1073));
            // Inclusive bounds on the current item's GamesCount; a null bound leaves that side
            // open.
            if (condition.BeginCount != null && receiptItem.GamesCount < condition.BeginCount.Value)
                return false;
            if (condition.EndCount != null && receiptItem.GamesCount > condition.EndCount.Value)
                return false;
            return true;
        }

        /// <summary>
        /// Выполняет проверку условия ClientFormPropertyCondition
        /// </summary>
        /// <param name="expressionObject">Объект условия</param>
        /// <returns>Результат проверки</returns>
        private bool ParseClientFormPropertyCondition(ExpressionObject expressionObject)
        {
            ClientFormPropertyCondition prCondition = expressionObject as ClientFormPropertyCondition;
            if (prCondition == null)
                throw new MPDomainException(DiscountStrings.GetString(1073));
            if (this.receipt.ReceiptDiscount == null || this.receipt.ReceiptDiscount.Client == null)
                return false;

            // Property values are cached in the receipt environment per client, form and form item
            // under two fixed keys: one holds the client id and one holds the cache.
            int clientId = this.receipt.ReceiptDiscount.Client.ClientId;
            Guid envFormPropertyKey = new Guid("{4283813E-CEA3-4925-B970-759D72E765C4}");
            Guid envClientKey = new Guid("{1ECE5085-B7E8-43e4-B72C-6D69A075F34C}");

            //если в Environment был сохранен другой клиент, то для коректной работы сохраняем только
            //информацию принадлежащую найденному клиенту
            if (!this.receipt.ReceiptTmpEnvironment.ContainsKey(envClientKey) || (int)this.receipt.ReceiptTmpEnvironment[envClientKey] != clientId)
            {
                // A missing client key is treated like a different client, so the cache starts
                // empty.
                this.receipt.ReceiptTmpEnvironment[envClientKey] = clientId;
                this.receipt.ReceiptTmpEnvironment[envFormPropertyKey] = new Dictionary<int, Dictionary<int, string>>();
            }

            string propertyValue = null;
            if (this.receipt.ReceiptTmpEnvironment.ContainsKey(envFormPropertyKey))
            {
                //если информация о доп.полях у клиента уже была загружена, то берем значение из кеша
                Dictionary<int, Dictionary<int, string>> cachedForms = this.receipt.ReceiptTmpEnvironment[envFormPropertyKey] as Dictionary<int, Dictionary<int, string>>;
                // A cached value, including the empty string stored after a miss, avoids another
                // database query.
                if (cachedForms != null && cachedForms.ContainsKey(prCondition.FormId) && cachedForms[prCondition.FormId].ContainsKey(prCondition.FormItemId))
                    propertyValue = cachedForms[prCondition.FormId][prCondition.FormItemId];
            }
            else
                //добавляем информацию о доп.полях в Environment
                this.receipt.ReceiptTmpEnvironment.Add(envFormPropertyKey, new Dictionary<int, Dictionary<int, string>>());

            if (propertyValue == null)
            {
                //загружаем необходимые данные клиента из БД и кэшируем
                string propertyFilter = string.Format("{1}={0}{1} and {2}={0}{2} and {3}={0}{3}", QueryParam.ParamsPref, SyncConst.ClntFormProperty.ClntID, SyncConst.ClntFormProperty.ClntFormID, SyncConst.ClntFormProperty.ClntFormItemID);
                // The filter compares each of the three columns with a parameter named by the
                // parameter prefix plus the column name; the parameters carry client id, form id
                // and form item id.
                QueryParamCollection propertyParams = new QueryParamCollection();
                propertyParams.Add(new QueryParam(SyncConst.ClntFormProperty.TableName, SyncConst.ClntFormProperty.ClntID, SyncConst.ClntFormProperty.ClntID, this.receipt.ReceiptDiscount.Client.ClientId));
                propertyParams.Add(new QueryParam(SyncConst.ClntFormProperty.TableName, SyncConst.ClntFormProperty.ClntFormID, SyncConst.ClntFormProperty.ClntFormID, prCondition.FormId));
                propertyParams.Add(new QueryParam(SyncConst.ClntFormProperty.TableName, SyncConst.ClntFormProperty.ClntFormItemID, SyncConst.ClntFormProperty.ClntFormItemID, prCondition.FormItemId));
                // The DataSet is prepared with only the value column before LoadData fills it.
                DataSet propDataSet = new DataSet();
                DataTable propTable = new DataTable(SyncConst.ClntFormProperty.TableName);
                propTable.Columns.Add(SyncConst.ClntFormProperty.ClntPropertyVal, typeof(string));
                propDataSet.Tables.Add(propTable);
                this.receipt.DomainCommon.DataHolder.LoadData(SyncConst.ClntFormProperty.TableName, propertyFilter, propertyParams, propDataSet, true, true);

                // The first row's value is used; a DBNull value or no row gives an empty string,
                // so a missing property compares as empty.
                if (propDataSet.Tables[SyncConst.ClntFormProperty.TableName].Rows.Count > 0)
                    propertyValue = propDataSet.Tables[SyncConst.ClntFormProperty.TableName].Rows[0][SyncConst.ClntFormProperty.ClntPropertyVal] is DBNull ? string.Empty : (string)propDataSet.Tables[SyncConst.ClntFormProperty.TableName].Rows[0][SyncConst.ClntFormProperty.ClntPropertyVal];
                else
                    propertyValue = string.Empty;

                //кэшируем данные
                Dictionary<int, Dictionary<int, string>> commonFormEnvHash = this.receipt.ReceiptTmpEnvironment[envFormPropertyKey] as Dictionary<int, Dictionary<int, string>>;
                // The cache can be missing or of another type here, so it is recreated before the
                // value is stored for later conditions.
                if (commonFormEnvHash == null)
                {
                    commonFormEnvHash = new Dictionary<int, Dictionary<int, string>>();
                    this.receipt.ReceiptTmpEnvironment[envFormPropertyKey] = commonFormEnvHash;
                }
                if (!commonFormEnvHash.ContainsKey(prCondition.FormId))
                    commonFormEnvHash[prCondition.FormId] = new Dictionary<int, string>();
                commonFormEnvHash[prCondition.FormId][prCondition.FormItemId] = propertyValue == null ? string.Empty : propertyValue;
            }
            // The loaded or cached value is checked by the condition's plain value or tag rule.
            return this.CompareDataValue(prCondition, propertyValue);
        }

        /// <summary>
        /// Выполняет проверку условия BarcExtDataCondition
        /// </summary>
        /// <param name="expressionObject">Объект условия</param>
        /// <returns>Результат проверки</returns>
        private bool ParseBarcExtDataCondition(ExpressionObject expressionObject)
        {
            BarcExtDataCondition condition = expressionObject as BarcExtDataCondition;
            if (condition == null)
                throw new MPDomainException(DiscountStrings.GetString(1073));
            // The item's extra barcode data is the value checked by the condition's plain value or
            // tag rule.
            return CompareDataValue(condition, this.receiptItem.BarcExtData);
        }

        #region MbyN

        /// <summary>
        /// Выполняет проверку условия MbyN
        /// </summary>
        /// <param name="expressionObject">Объект условия</param>
        /// <returns>Результат проверки</returns>
        private bool ParseMbyNCondition(ExpressionObject expressionObject)
        {
            try
            {
                MbyNCondition condition = expressionObject as MbyNCondition;
                if (condition == null)
                    throw new MPDomainException(DiscountStrings.GetString(1073));

                // Only the article dictionary is used; M-by-N keeps no group counts and no
                // remainder.
                Dictionary<int, decimal> artSetCounts = (Dictionary<int, decimal>)this.receipt.ReceiptTmpEnvironment[this.isGetBonusValue ? ReceiptEnvironments.BonusArtSetCounts : ReceiptEnvironments.ArtSetCounts];

                //составляем общий набор
                List<List<ArtSetInfo>> artSetCountsTmp = new List<List<ArtSetInfo>>();
                List<ArtSetInfo> tmpList = new List<ArtSetInfo>();
                artSetCountsTmp.Add(tmpList);

                //определяем колво M и N товаров
                int N = condition.N;
                int M = condition.M;
                // For non-piece items M and N are multiplied by 1000, the inverse of the piece
                // scaling used by other set conditions.
                if (receiptItem.Count.Type != Quantity.QuantityTypes.piece)
                {
                    N *= 1000;
                    M *= 1000;
                }

                // All of this item's article on the receipt counts, less the quantity already
                // consumed by set rules.
                Quantity itemCount = this.receipt.GetReceiptItemsArtCodeCount(this.receiptItem.ArticleCode);
                decimal artSetCount = 0;
                if (artSetCounts.ContainsKey(this.receiptItem.ArticleCode))
                    artSetCount = artSetCounts[this.receiptItem.ArticleCode];
                // M of zero would divide by zero below, so it is rejected as an invalid condition.
                if (M == 0)
                    throw new MPDomainException(DiscountStrings.GetString(1073));

                //колво наборов получается отбрасыванием дробной части, остаток расчитывать не нужно, акция временная
                int setCount = (int)Decimal.Round((decimal)((int)((decimal)itemCount.Amount - artSetCount) / M), 3);

                //в дальнейшем может отбрасываться дробная часть, это нежелательно
                if (setCount == 0) return false;

                // Sets are whole only: with M of 3, N of 2 and 7 unused pieces, setCount is 2; M
                // is stored as the coefficient so each charged set consumes M.
                tmpList.Add(new ArtSetInfo(
                           true,
                           this.receiptItem.ArticleCode,
                           itemCount,
                           setCount,
                           (uint)M,
                           ArticleSetType.Full));

                //колво бесплатных товаров M-N для корзины
                this.articleSetQuantity = new Quantity(
                    (uint)((M - N) * setCount),
                    this.receiptItem.Count.Type,
                    this.receiptItem.Count.PartialType);

                // Free quantity is M minus N per set, 2 in the example; sale mode only reports
                // whether it is non-empty.
                if (isGetSalesValue)
                {
                    if (this.articleSetQuantity.IsEmpty)
                    {
                        return false;
                    }
                    else
                    {
                        //устанавливаем признак, что скидка по набору рассчитана
                        this.isSetArticle = true;

                        //указываем, что используется MbyN скидка
                        this.isMbyN = true;

                        return true;
                    }
                }
                if (this.articleSetQuantity.IsEmpty)
                    return false;
                else
                {
                    // After clamping to the item's count, the sets charged are the granted
                    // quantity divided by M minus N, so 2 divided by 1 charges 2 sets and adds 6
                    // to the article's used count; the null arguments skip the remainder logic.
                    if (this.articleSetQuantity > this.receiptItem.Count)
                        this.articleSetQuantity = this.receiptItem.Count;
                    this.SetArtSetCounts(
                        (decimal)(this.articleSetQuantity.Amount / (M - N)),
                        artSetCountsTmp,
                        artSetCounts,
                        null,
                        null,
                        null);
                    //устанавливаем признак, что скидка по набору рассчитана
                    this.isSetArticle = true;

                    //указываем, что используется MbyN скидка
                    this.isMbyN = true;

                    return true;
                }
            }
            catch (MPDomainException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new MPDomainException(e.Message, e);
            }
        }

        #endregion

        #endregion

        #endregion

        #region MAIN CHECK FUNCTION

        /// <summary>
        /// Определяет, нужно ли рассчитывать данную скидку
        /// </summary>
        /// <param name="expressionObject">Условие</param>
        /// <returns> true - рассчитывать скидку </returns>
        private bool CheckDiscCondition(ExpressionObject expressionObject)
        {
            // Lookup is by exact runtime type, so a subclass of a registered condition is not
            // matched and raises the error.
            if (!this.conditionFunctions.ContainsKey(expressionObject.GetType()))
                throw new MPDomainException(DiscountStrings.GetString(1073));

            return this.conditionFunctions[expressionObject.GetType()](expressionObject);
        }

        #endregion

        #region CLOSED LOOP CONDITION

        /// <summary>
        /// Проверяет условие ClientGroupCondition
        /// </summary>
        /// <param name="expressionObject">Condition</param>
        /// <returns>Результат проверки условия</returns>
        private bool ParseClosedLoopClientGroupCondition(ExpressionObject expressionObject)
        {
            ClientGroupCondition condition = expressionObject as ClientGroupCondition;
            if (condition == null)
                throw new MPDomainException(DiscountStrings.GetString(1073));
            // A client with no group never matches a group condition here.
            if (this.closedLoopBonusData.Client == null || this.closedLoopBonusData.Client.ClientGroup == null)
                return false;
            // The group id is read from the client's ClientGroup object.
            return condition.Groups.Count == 0 || condition.Groups.Contains(this.closedLoopBonusData.Client.ClientGroup.ClientGroupID);
        }

        /// <summary>
        /// Проверяет условие HappyBirthdayCondition
        /// </summary>
        /// <param name="expressionObject">Condition</param>
        /// <returns>Результат проверки условия</returns>
        private bool ParseClosedLoopHappyBirthdayCondition(ExpressionObject expressionObject)
        {
            HappyBirthdayCondition condition = expressionObject as HappyBirthdayCondition;
            if (condition == null)
                throw new MPDomainException(DiscountStrings.GetString(1073));

            // Unlike the receipt version, a client without a group fails here even when Groups is
            // empty.
            if (this.closedLoopBonusData.Client == null ||
                this.closedLoopBonusData.Client.ClientBirthday == null ||
                this.closedLoopBonusData.Client.ClientGroup == null)
                return false;

            DateTime birthDay = this.closedLoopBonusData.Client.ClientBirthday.Value;
            // Uses the machine's current date, consistent with GetClosedLoopBonusValue.
            DateTime nowDate = DateTime.Today;
            //корректируем дату рождения для текущего года
            int day = birthDay.Day;
            if (day > DateTime.DaysInMonth(nowDate.Year, birthDay.Month))
                day = DateTime.DaysInMonth(nowDate.Year, birthDay.Month);

            DateTime end = new DateTime(nowDate.Year, birthDay.Month, day).AddDays(condition.DayPeriod);
            DateTime begin = new DateTime(nowDate.Year, birthDay.Month, day).AddDays(-condition.DayPeriod);

            return
                (condition.Groups.Count == 0 ||
                condition.Groups.Contains(this.closedLoopBonusData.Client.ClientGroup.ClientGroupID)) &&
                ((nowDate >= begin && nowDate <= end) ||
                 (nowDate >= begin.AddYears(1) && nowDate <= end.AddYears(1)) ||
                 (nowDate >= begin.AddYears(-1) && nowDate <= end.AddYears(-1)));
        }

        /// <summary>
        /// Проверяет условие TotalSummaCondition
        /// </summary>
        /// <param name="expressionObject">Condition</param>
        /// <returns>Результат проверки условия</returns>
        private bool ParseClosedLoopTotalSummaCondition(ExpressionObject expressionObject)
        {
            TotalSummaCondition condition = expressionObject as TotalSummaCondition;
            if (condition == null)
                throw new MPDomainException(DiscountStrings.GetString(1073));

            //сумма справки
            Money receiptSumma = this.closedLoopBonusData.Summa;

            // The closed-loop sum is checked against an inclusive range; a null bound leaves that
            // side open.
            if (condition.BeginSumma != null && receiptSumma < condition.BeginSumma.Value)
                return false;
            if (condition.EndSumma != null && receiptSumma > condition.EndSumma.Value)
                return false;
            return true;
        }

        /// <summary>
        /// Проверяет условие CashDeskCondition
        /// </summary>
        /// <param name="expressionObject">Condition</param>
        /// <returns>Результат проверки условия</returns>
        private bool ParseClosedLoopCashDeskCondition(ExpressionObject expressionObject)
        {
            //id кассы
            CashDeskCondition condition = expressionObject as CashDeskCondition;
            if (condition == null)
                throw new MPDomainException(DiscountStrings.GetString(1073));

            // An empty list accepts every cash desk; otherwise the bonus data's cash desk must be
            // listed.
            return condition.CashDesks.Count == 0 || condition.CashDesks.Contains(this.closedLoopBonusData.CashDeskId);
        }

        /// <summary>
        /// Определяет, нужно ли рассчитывать данную скидку для закрытой системы
        /// </summary>
        /// <param name="expressionObject">Условие</param>
        /// <returns>true - рассчитывать скидку</returns>
        private bool CheckClosedLoopBonusCondition(ExpressionObject expressionObject)
        {
            // Only the four types registered in the constructor are accepted; any other condition
            // in a closed-loop rule throws.
            if (!this.closedLoopConditionFunctions.ContainsKey(expressionObject.GetType()))
                throw new MPDomainException(DiscountStrings.GetString(1073));

            return this.closedLoopConditionFunctions[expressionObject.GetType()](expressionObject);
        }

        #endregion

        #region RECEIPT DATA METHODS

        /// <summary>
        /// Установка флагов рассчитанной акции и mbyN условия
        /// </summary>
        /// <param name="discValue">Значение акции</param>
        private DiscValue SetDiscValue(DiscValue discValue)
        {
            // Changes the passed value in place and returns it; only a value whose condition
            // included a successful set or M-by-N check is marked with the granted quantity.
            if (this.isSetArticle)
            {
                discValue.IsArticleSet = true;
                discValue.ArticleSetQuantity = this.articleSetQuantity;

                // For M-by-N the rule's own value type and amount are overwritten with a Percent
                // value of 10000, applied to ArticleSetQuantity.
                if (this.isMbyN)
                {
                    discValue.Type = DiscValueType.Percent;
                    discValue.PercentValue = new Percent(10000);
                }
            }

            return discValue;
        }

        #endregion

        #region DISCOUNT PARSER STORAGE METHODS

        /// <summary>
        /// Builds the parser once from the discount fields of DiscValues and caches it there; later
        /// calls reuse it, so changes to those fields after the first call are not seen.
        /// </summary>
        private DiscountParser GetDiscountParser(DiscValues discValues)
        {
            if (discValues.TmpDiscoutParser != null && discValues.TmpDiscoutParser is DiscountParser)
                return discValues.TmpDiscoutParser as DiscountParser;

            //преобразуем данные в DiscountDBData
            DiscountDBData discDBData = new DiscountDBData();
            discDBData.IsManualInput = discValues.ManualInput;
            discDBData.Time = discValues.DiscTime;
            discDBData.Date = discValues.DiscDate;
            discDBData.Condition = discValues.DiscCondition;
            discDBData.Value = discValues.DiscValue;

            DiscountParser discountParser = new DiscountParser(discDBData);
            discValues.TmpDiscoutParser = discountParser;

            return discountParser;
        }

        /// <summary>
        /// Same caching as GetDiscountParser but from the bonus fields, with manual input always
        /// off.
        /// </summary>
        private DiscountParser GetBonusParser(DiscValues discValues)
        {
            if (discValues.TmpBonusParser != null && discValues.TmpBonusParser is DiscountParser)
                return discValues.TmpBonusParser as DiscountParser;

            //преобразуем данные в DiscountDBData
            DiscountDBData discDBData = new DiscountDBData();
            discDBData.IsManualInput = false;
            discDBData.Time = discValues.BonusTime;
            discDBData.Date = discValues.BonusDate;
            discDBData.Condition = discValues.BonusCondition;
            discDBData.Value = discValues.BonusValue;

            DiscountParser discountParser = new DiscountParser(discDBData);
            discValues.TmpBonusParser = discountParser;

            return discountParser;
        }

        /// <summary>
        /// Same caching but from the sale fields, with manual input always off.
        /// </summary>
        private DiscountParser GetSaleParser(DiscValues discValues)
        {
            if (discValues.TmpSaleParser != null && discValues.TmpSaleParser is DiscountParser)
                return discValues.TmpSaleParser as DiscountParser;

            //преобразуем данные в DiscountDBData
            DiscountDBData discDBData = new DiscountDBData();
            discDBData.IsManualInput = false;
            discDBData.Time = discValues.SaleTime;
            discDBData.Date = discValues.SaleDate;
            discDBData.Condition = discValues.SaleCondition;
            discDBData.Value = discValues.SaleValue;

            DiscountParser discountParser = new DiscountParser(discDBData);
            discValues.TmpSaleParser = discountParser;

            return discountParser;
        }

        /// <summary>
        /// No cache here; each call parses the bonus data again.
        /// </summary>
        private DiscountParser GetDiscountParser(Bonus bonus)
        {
            DiscountDBData discDBData = new DiscountDBData();
            discDBData.IsManualInput = false;
            discDBData.Time = bonus.BonusTime;
            discDBData.Date = bonus.BonusDate;
            discDBData.Condition = bonus.BonusCond;
            discDBData.Value = bonus.BonusVal;

            return new DiscountParser(discDBData);
        }
        #endregion

        private bool CompareDataValue(StringDataConditionBase dataObject, string value)
        {
            // Without a tag the value must equal DataValue by plain ordinal string comparison.
            if (dataObject.DataTag == null)
                return dataObject.DataValue == value;
            //определение параметров
            switch (dataObject.DataTag.Value)
            {
                case StringDataConditionTag.BarcExtData:
                    // The BarcExtData tag compares the current item's BarcExtData with the passed
                    // value.
                    return receiptItem.BarcExtData == value;
                case StringDataConditionTag.DateNow:
                    string dateFormat = "yyyyMMdd";
                    int beginDays = 0;
                    int endDays = 0;

                    // Parameters are begin offset, end offset and date format; empty entries keep
                    // the defaults, a missing end offset equals the begin offset, and a
                    // non-numeric offset fails the check.
                    if (dataObject.DataParameters.Length >= 1 && !String.IsNullOrEmpty(dataObject.DataParameters[0]))
                        if (!Int32.TryParse(dataObject.DataParameters[0], out beginDays))
                            return false;
                    if (dataObject.DataParameters.Length >= 2 && !String.IsNullOrEmpty(dataObject.DataParameters[1]))
                    {
                        if (!Int32.TryParse(dataObject.DataParameters[1], out endDays))
                            return false;
                    }
                    else
                        endDays = beginDays;
                    if (dataObject.DataParameters.Length >= 3 && !String.IsNullOrEmpty(dataObject.DataParameters[2]))
                        dateFormat = dataObject.DataParameters[2];

                    DateTime acnum;
                    DateTime now = DateTime.Today;
                    // The value must parse exactly in the format under the current culture and
                    // fall within today plus the begin offset through today plus the end offset,
                    // inclusive: offsets -3 and 0 accept the last three days and today, while -3
                    // alone accepts only the day three days ago.
                    if (!DateTime.TryParseExact(value, dateFormat, null, DateTimeStyles.None, out acnum))
                        return false;
                    acnum = acnum.Date;
                    if (acnum < now.AddDays(beginDays) || acnum > now.AddDays(endDays))
                        return false;
                    break;
                default:
                    // Unknown tags never match.
                    return false;
            }
            return true;
        }
        #endregion

        #region FIELD MEMBERS

        /// <summary>
        /// Per-call state set by the public entries and read by the condition methods, so one
        /// instance can carry out only one evaluation at a time.
        /// </summary>
        private Receipt receipt;
        /// <summary>
        /// Client from the DiscValues of the current call, read only by the client-sum check.
        /// </summary>
        private Client client;
        private Receipt.ReceiptItem receiptItem;
        /// <summary>
        /// Quantity granted by the last successful set or M-by-N condition, copied into the result
        /// by SetDiscValue.
        /// </summary>
        private Quantity articleSetQuantity;
        /// <summary>
        /// Set by a successful set or M-by-N check and reset before each rule entry.
        /// </summary>
        private bool isSetArticle;
        /// <summary>
        /// Set only by M-by-N, so that SetDiscValue replaces the value with a percent value.
        /// </summary>
        private bool isMbyN;

        //словарь функций для расчета парсером
        private Dictionary<Type, CalcExpressionObjectDelegate> conditionFunctions;
        private Dictionary<Type, CalcExpressionObjectDelegate> closedLoopConditionFunctions;

        //скидка или льгота
        private bool isGetSalesValue;
        /// <summary>
        /// Sale mode adds the item itself to sum and count checks and stops set consumption; bonus
        /// mode selects the Bonus set dictionaries.
        /// </summary>
        private bool isGetBonusValue;

        /// <summary>
        /// Input to closed-loop evaluation, set only by GetClosedLoopBonusValue.
        /// </summary>
        private ClosedLoopBonusData closedLoopBonusData;
        #endregion

    }
}
