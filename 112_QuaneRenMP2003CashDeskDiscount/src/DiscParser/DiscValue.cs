/*
 * Holds the amount part of a discount: a type plus a percent, money amount or price level. It
 * converts to and from text made of one type letter followed by an integer, such as "%15". Parse
 * picks the type from the letter and stores the number in the field that type uses, and DBData
 * writes the letter and that field back. The typed accessors throw MPDiscountException when the
 * current type does not carry the value asked for. Type itself can be changed freely, so after a
 * change the accessors expose whatever the matching field already held.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.CashDesk.Discount.DiscParser
{
    public class DiscValue
    {
        /// <summary>
        /// Selects which of the value fields below is meaningful; the accessors and DBData branch
        /// on it.
        /// </summary>
        DiscValueType type;

        private Money moneyValue;

        private Percent percentValue;

        /// <summary>
        /// Meaningful only when the type is PrcLevel.
        /// </summary>
        private int prcLevel;

        private bool isArticleSet = false;

        private Quantity articleSetQuantity;

        /// <summary>
        /// Set when the text has a type letter but no number; DBData then writes the letter alone.
        /// </summary>
        private bool isUnlimited = false;

        /// <summary>
        /// When isManualInput is true, a bare type letter is accepted. Otherwise a bare letter is
        /// rejected unless it is the no-sale letter.
        /// </summary>
        internal DiscValue(string value, bool isManualInput)
        {
            this.Parse(value, isManualInput);
        }

        /// <summary>
        /// Leaves every value field at its default, so the matching accessor must be set before the
        /// value is serialized.
        /// </summary>
        public DiscValue(DiscValueType valueType)
        {
            this.type = valueType;
        }
        

        /// <summary>
        /// Defaults to a zero percent discount.
        /// </summary>
        public DiscValue()
        {
            this.type = DiscValueType.Percent;
            this.percentValue = new Percent(0u);
        }

        /// <summary>
        /// Accepts any type, but MoneyValue throws later unless the type is Money, AbsSumma, Price
        /// or BonusAbsSumma.
        /// </summary>
        public DiscValue(Money moneyValue, DiscValueType type)
        {
            this.type = type;
            this.moneyValue = moneyValue;
        }

        public DiscValue(Percent percentValue)
        {
            this.type = DiscValueType.Percent;
            this.percentValue = percentValue;
        }

        public DiscValue(int prcLevel)
        {
            this.type = DiscValueType.PrcLevel;
            this.prcLevel = prcLevel;
        }

        /// <summary>
        /// PrcLevel is the only type that carries this number; under any other type, reads and
        /// writes throw.
        /// </summary>
        public int PrcLevel
        {
            get
            {
                if (type != DiscValueType.PrcLevel)
                    throw new MPDiscountException(CultureStrings.DiscValueTypeCorrupt);
                else
                    return prcLevel;
            }
            set
            {
                if (type != DiscValueType.PrcLevel)
                    throw new MPDiscountException(CultureStrings.DiscValueTypeCorrupt);
                else
                    prcLevel = value;
            }
        }
        /// <summary>
        /// Four types share the money field: Money, AbsSumma, Price and BonusAbsSumma. Under any
        /// other type, reads and writes throw.
        /// </summary>
        public Money MoneyValue
        {
            get
            {
                if (type != DiscValueType.Money
                    && type != DiscValueType.AbsSumma
                    && type != DiscValueType.Price
                    && type != DiscValueType.BonusAbsSumma)
                    throw new MPDiscountException(CultureStrings.DiscValueTypeCorrupt);
                else
                    return moneyValue;
            }
            set
            {
                if (type != DiscValueType.Money
                    && type != DiscValueType.AbsSumma
                    && type != DiscValueType.Price
                    && type != DiscValueType.BonusAbsSumma)
                    throw new MPDiscountException(CultureStrings.DiscValueTypeCorrupt);
                else
                    moneyValue = value;
            }
        }

        /// <summary>
        /// Percent and BonusPercent share the percent field.
        /// </summary>
        public Percent PercentValue
        {
            get
            {
                if (type != DiscValueType.Percent && type != DiscValueType.BonusPercent)
                    throw new MPDiscountException(CultureStrings.DiscValueTypeCorrupt);
                else
                    return percentValue;
            }
            set
            {
                if (type != DiscValueType.Percent && type != DiscValueType.BonusPercent)
                    throw new MPDiscountException(CultureStrings.DiscValueTypeCorrupt);
                else
                    percentValue = value;
            }
        }

        /// <summary>
        /// Changing the type neither converts nor clears the stored values.
        /// </summary>
        public DiscValueType Type
        {
            get { return type; }
            set { type = value; }
        }
        
        public bool IsArticleSet
        {
            get { return isArticleSet; }
            // The internal setter limits writes to this assembly.
            internal set { isArticleSet = value; }
        }

        public Quantity ArticleSetQuantity
        {
            get { return articleSetQuantity; }
            internal set { articleSetQuantity = value; }
        }

        public bool IsUnlimited
        {
            get { return isUnlimited; }
            set { isUnlimited = value; }
        }

        /// <summary>
        /// Builds a new array on every read, holding eight pairs of type and display label in a
        /// fixed order. SalePermit is paired with the no-sale label.
        /// </summary>
        public static DiscValueTypeInfo[] SupportedTypes
        {
            get
            {
                List<DiscValueTypeInfo> result = new List<DiscValueTypeInfo>();

                result.Add(new DiscValueTypeInfo(DiscValueType.Percent, CultureStrings.DiscValueTypePercent));
                result.Add(new DiscValueTypeInfo(DiscValueType.Money, CultureStrings.DiscValueTypeMoney));
                result.Add(new DiscValueTypeInfo(DiscValueType.PrcLevel, CultureStrings.DiscValueTypePrcLevel));
                result.Add(new DiscValueTypeInfo(DiscValueType.AbsSumma, CultureStrings.DiscValueTypeAbsSumma));
                result.Add(new DiscValueTypeInfo(DiscValueType.Price, CultureStrings.DiscValueTypePrice));
                result.Add(new DiscValueTypeInfo(DiscValueType.SalePermit, CultureStrings.DiscValueTypeNoSale));
                result.Add(new DiscValueTypeInfo(DiscValueType.BonusAbsSumma, CultureStrings.DiscValueTypeBonusAbsSumma));
                result.Add(new DiscValueTypeInfo(DiscValueType.BonusPercent, CultureStrings.DiscValueTypeBonusPercent));

                return result.ToArray();
            }
        }
 
        /// <summary>
        /// True only for the two bonus types.
        /// </summary>
        public bool IsClosedLoopBonusValue
        {
            get
            {
                return (Type == DiscValueType.BonusAbsSumma || Type == DiscValueType.BonusPercent);
            }
        }

        public bool IsSalePermitValue
        {
            get
            {
                return (Type == DiscValueType.SalePermit);
            }
        }

        /// <summary>
        /// Five types count: Percent, Money, PrcLevel, AbsSumma and Price. SalePermit and the two
        /// bonus types do not.
        /// </summary>
        public bool IsReceiptDiscountValue
        {
            get
            {
                return (Type == DiscValueType.Percent
                        || Type == DiscValueType.Money
                        || Type == DiscValueType.PrcLevel
                        || Type == DiscValueType.AbsSumma
                        || Type == DiscValueType.Price);
            }
        }

        /// <summary>
        /// Checks the same five types as IsReceiptDiscountValue.
        /// </summary>
        public bool IsReceiptBonusValue
        {
            get
            {
                return (Type == DiscValueType.Percent
                        || Type == DiscValueType.Money
                        || Type == DiscValueType.PrcLevel
                        || Type == DiscValueType.AbsSumma
                        || Type == DiscValueType.Price);
            }
        }

        /// <summary>
        /// Writes the type letter followed by the number in its "S" format. An unlimited value
        /// drops the number, and SalePermit is always the bare letter. A type not listed here
        /// throws.
        /// </summary>
        internal string DBData
        {
            get
            {
                switch (Type)
                {
                    case DiscValueType.Money:
                        return string.Format("{0}{1}", DiscountDelimiters.SummaValue, IsUnlimited ? string.Empty : moneyValue.ToString("S"));

                    case DiscValueType.Percent:
                        return string.Format("{0}{1}", DiscountDelimiters.PercentValue, IsUnlimited ? string.Empty : percentValue.ToString("S"));

                    case DiscValueType.PrcLevel:
                        return string.Format("{0}{1}", DiscountDelimiters.PrcLevelValue, IsUnlimited ? string.Empty : prcLevel.ToString());

                    case DiscValueType.AbsSumma:
                        return string.Format("{0}{1}", DiscountDelimiters.AbsoluteSummaValue, IsUnlimited ? string.Empty : moneyValue.ToString("S"));

                    case DiscValueType.Price:
                        return string.Format("{0}{1}", DiscountDelimiters.PriceValue, IsUnlimited ? string.Empty : moneyValue.ToString("S"));

                    case DiscValueType.SalePermit:
                        return string.Format("{0}", DiscountDelimiters.NoSaleValue);

                    case DiscValueType.BonusAbsSumma:
                        return string.Format("{0}{1}", DiscountDelimiters.BonusAbsoluteSummaValue, IsUnlimited ? string.Empty : moneyValue.ToString("S"));

                    case DiscValueType.BonusPercent:
                        return string.Format("{0}{1}", DiscountDelimiters.BonusPercentValue, IsUnlimited ? string.Empty : percentValue.ToString("S"));

                    default:
                        throw new MPDiscountException(CultureStrings.DiscountTypeNoDefine);
                }
            }
        }
       

        private void Parse(string value, bool isManualInput)
        {

            // Value text is required, unlike date and time, so an empty entry makes the whole
            // discount fail to parse.
            if (string.IsNullOrEmpty(value))
                throw (new MPDiscountException(CultureStrings.DiscValueTypeCorrupt));

            // After spaces are removed, a string of only spaces fails the length check below.
            value = value.Replace(" ", null);

            if (value.Length < 1)
                throw (new MPDiscountException(CultureStrings.DiscValueTypeCorrupt));

            char type = value[0];
            int val = 0;

            // A bare letter such as "N" (or "%" with manual input) is unlimited. val stays 0, so
            // the switch below still stores zero in the typed field.
            if (value.Length < 2)
            {
                if (isManualInput || type == DiscountDelimiters.NoSaleValue)
                    IsUnlimited = true;
                else
                    throw (new MPDiscountException(CultureStrings.DiscValueTypeCorrupt));

            }
            else
            {
                // Everything after the letter must parse as an int, so "%1.5" and "$12a" throw.
                if (!int.TryParse(value.Substring(1, value.Length - 1), out val))
                    throw (new MPDiscountException(CultureStrings.DiscValueTypeCorrupt));
                else
                    this.IsUnlimited = false;
            }
           

            // The letter sets the type even when no number followed it. Letters not listed here
            // throw.
            switch (type)
            {
                case DiscountDelimiters.PercentValue:
                    this.type = DiscValueType.Percent;
                    // The value is cast to uint before the Percent is built; "%15" yields
                    // Percent(15).
                    percentValue = new Percent((uint)val);
                    break;

                case DiscountDelimiters.AbsoluteSummaValue:
                    this.type = DiscValueType.AbsSumma;
                    moneyValue = new Money(val);
                    break;

                case DiscountDelimiters.PriceValue:
                    this.type = DiscValueType.Price;
                    moneyValue = new Money(val);
                    break;

                case DiscountDelimiters.SummaValue:
                    this.type = DiscValueType.Money;
                    moneyValue = new Money(val);
                    break;

                case DiscountDelimiters.PrcLevelValue:
                    this.type = DiscValueType.PrcLevel;
                    prcLevel = val;
                    break;

                case DiscountDelimiters.NoSaleValue:
                    // SalePermit carries no number. Digits after "N" are parsed and then dropped,
                    // so "N5" is written back as "N".
                    this.type = DiscValueType.SalePermit;
                    break;

                case DiscountDelimiters.BonusAbsoluteSummaValue:
                    this.type = DiscValueType.BonusAbsSumma;
                    moneyValue = new Money(val);
                    break;

                case DiscountDelimiters.BonusPercentValue:
                    this.type = DiscValueType.BonusPercent;
                    percentValue = new Percent((uint)val);
                    break;

                default:
                    throw (new MPDiscountException(CultureStrings.DiscValueTypeCorrupt));
            }

        }
    }
}
