/*
 * Serializable snapshot of one receipt line, filled by ReceiptItemMapper. Money values are
 * XML-ignored and written through int mirror properties that reject negatives. The quantity is
 * split into four XML elements. Their setters only store raw parts and raise a flag, and the next
 * read of Count, CountAmount, CountType or CountPartialType rebuilds the Quantity from those
 * parts.
 */
using System;
using System.Xml.Serialization;
using QuaneRen.Globals.Units;

namespace QuaneRen.CashDesk.WebService.Environment.Domain
{
    [Serializable]
    public sealed class ReceiptItemInfo
    {
        public ReceiptItemInfo()
        {
        }

        /// <summary>
        /// True while count parts set through the XML setters have not yet been folded into count.
        /// The Count getter clears it after rebuilding, and the Count setter clears it on
        /// assignment.
        /// </summary>
        private bool xmlFlag;

        private int itemID;
        public int ItemID
        {
            get { return itemID; }
            set { itemID = value; }
        }

        private int articleID;
        public int ArticleID
        {
            get { return articleID; }
            set { articleID = value; }
        }

        private int articleCode;
        public int ArticleCode
        {
            get { return articleCode; }
            set { articleCode = value; }
        }

        private string articleName = String.Empty;
        public string ArticleName
        {
            get { return articleName; }
            set { articleName = value; }
        }

        private string articleShortName = String.Empty;
        public string ArticleShortName
        {
            get { return articleShortName; }
            set { articleShortName = value; }
        }

        private string barcode = String.Empty;
        public string Barcode
        {
            get { return barcode; }
            set { barcode = value; }
        }

        private string unitName = String.Empty;
        public string UnitName
        {
            get { return unitName; }
            set { unitName = value; }
        }

        /// <summary>
        /// Kept as the raw int of the article's property, not a bool; ReceiptItemMapper copies the
        /// number unchanged.
        /// </summary>
        private int hasAntiShopliftingDevice;
        public int HasAntiShopliftingDevice
        {
            get { return hasAntiShopliftingDevice; }
            set { hasAntiShopliftingDevice = value; }
        }

        private int hasAgeRestriction;
        public int HasAgeRestriction
        {
            get { return hasAgeRestriction; }
            set { hasAgeRestriction = value; }
        }


        /// <summary>
        /// Money fields follow one pattern: XmlIgnore on the Money, an int property with XmlElement
        /// that carries Amount, and a setter that throws on negative input and stores new
        /// Money(value).
        /// </summary>
        private Money cost;
        [XmlIgnore]
        public Money Cost
        {
            get { return cost; }
            set { cost = value; }
        }
        [XmlElement("Cost")]
        public int CostAmount
        {
            get { return Cost.Amount; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("CostAmount");
                }
                Cost = new Money(value);
            }
        }

        private Money totalCost;
        [XmlIgnore]
        public Money TotalCost
        {
            get { return totalCost; }
            set { totalCost = value; }
        }

        /// <summary>
        /// Derived, not stored: Cost minus TotalCost as text. With Cost 1000 and TotalCost 900 it
        /// returns the ToString form of a Money of 100. XmlIgnore keeps it out of XML.
        /// </summary>
        [XmlIgnore]
        public string DiscountSum
        {
            get { return (Cost - TotalCost).ToString(); }
        }

        [XmlElement("TotalCost")]
        public int TotalCostAmount
        {
            get { return TotalCost.Amount; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("TotalCostAmount");
                }
                TotalCost = new Money(value);
            }
        }


        private Money price;
        [XmlIgnore]
        public Money Price
        {
            get { return price; }
            set { price = value; }
        }
        [XmlElement("Price")]
        public int PriceAmount
        {
            get { return Price.Amount; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("PriceAmount");
                }
                Price = new Money(value);
            }
        }


        /// <summary>
        /// Defaults to one piece, so a line built without a count reads as quantity 1.
        /// </summary>
        private Quantity count = new Quantity(1, Quantity.QuantityTypes.Piece);
        [XmlIgnore]
        public Quantity Count
        {
            get
            {
                // Pending XML parts replace the stored Quantity. After deserializing Count 3,
                // CountType t and CountPartialType p, the first read builds new Quantity(3, t, p),
                // copies the unit name and clears the flag. Parts missing from the XML keep their
                // field defaults: amount 1, both types 0, unit name empty.
                if (xmlFlag)
                {
                    count = new Quantity(countAmount, (Quantity.QuantityTypes)countType, (Quantity.PartialTypes)countPartialType);
                    count.UnitName = countUnitName;
                    xmlFlag = false;
                }
                return count;
            }
            set
            {
                // A directly assigned Quantity clears the flag, so it wins over any parts set
                // earlier through the XML setters.
                count = value;
                xmlFlag = false;
            }
        }

        /// <summary>
        /// Raw count parts, read only by the rebuild in the Count getter.
        /// </summary>
        private int countAmount = 1;

        [XmlElement("Count")]
        public int CountAmount
        {
            // Reads through Count, which first performs any pending rebuild.
            get { return Count.Amount; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("CountAmount");
                }
                countAmount = value;
                xmlFlag = true;
            }
        }

        private int countType;

        [XmlElement("CountType")]
        public int CountType
        {
            get { return (int)Count.Type; }
            set
            {
                // Enum.IsDefined accepts only values that name a declared member of the enum, so
                // an unknown number from XML throws instead of being stored.
                if (!Enum.IsDefined(typeof(Quantity.QuantityTypes), value))
                {
                    throw new ArgumentOutOfRangeException("CountType");
                }
                countType = value;
                xmlFlag = true;
            }
        }

        private int countPartialType;

        [XmlElement("CountPartialType")]
        public int CountPartialType
        {
            get { return (int)Count.PartialType; }
            set
            {
                if (!Enum.IsDefined(typeof(Quantity.PartialTypes), value))
                {
                    throw new ArgumentOutOfRangeException("CountPartialType");
                }
                countPartialType = value;
                xmlFlag = true;
            }
        }

        private string countUnitName = "";

        [XmlElement("CountUnitName")]
        public string CountUnitName
        {
            get { return count.UnitName; }
            set
            {
                countUnitName = value;
                xmlFlag = true;
            }
        }
    }
}
