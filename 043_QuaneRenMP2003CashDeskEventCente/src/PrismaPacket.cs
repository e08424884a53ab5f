/*
 * Builds a fixed-width record for one sale line at the cash desk and returns it as bytes in code
 * page 866. Callers set the public properties, then read PacketData. PacketData writes every field
 * in a set order and fits each one to its width, padding with spaces on the right or cutting.
 * Integers are written as their default decimal text, money values in Money's "F" format, and all
 * text goes through one character-substitution step before encoding. Nothing is checked when a
 * property is set, so widths are enforced only while the packet is built.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace QuaneRen.MP2003.CashDesk.EventCenterClients.ECCPrisma
{
    class PrismaPacket
    {
        /// <summary>
        /// A text field left null is written as blanks, because ParseStr turns null into an empty
        /// string before padding.
        /// </summary>
        private string prefix;// KKM
        private int number;// Чек\смена
        private int mode;// 0
        private string cassirItem;// 0
        private string cassir;// 3
        private int ck_Number;// 124233
        private int count;// товары в чеке
        private string barCode;// 30362767
        private string goodsItem;// 30362767
        private string goodsName;// Хлеб Бородинский
        /// <summary>
        /// Money and quantity fields start as zero-valued instances, so PacketData can format them
        /// even if the caller never sets them.
        /// </summary>
        private QuaneRen.Globals.Units.Money goodsPrice = new QuaneRen.Globals.Units.Money(0);// 2,25
        private QuaneRen.Globals.Units.Quantity goodsQuant = new QuaneRen.Globals.Units.Quantity(0, QuaneRen.Globals.Units.Quantity.QuantityTypes.Piece);// 1,0
        private QuaneRen.Globals.Units.Money goodsSum = new QuaneRen.Globals.Units.Money(0);// 2,25
        private QuaneRen.Globals.Units.Money sum = new QuaneRen.Globals.Units.Money(0);// 2,251
        private string cardType;// 0
        private string cardNumber;// 0
        private QuaneRen.Globals.Units.Money discStr = new QuaneRen.Globals.Units.Money(0);// 0
        private QuaneRen.Globals.Units.Money discSum = new QuaneRen.Globals.Units.Money(0);// 0

        /// <summary>
        /// Prefix is the only field the constructor sets; every other field keeps its default.
        /// </summary>
        public PrismaPacket()
            :base()
        {
            Prefix = "KKM";
        }

        /// <summary>
        /// Writes the integer as plain decimal text, then fits it to the width. For example, Number
        /// 42 at width 6 becomes "42" followed by four spaces.
        /// </summary>
        private byte[] ParseInt(int value, int length)
        {
            return ParseStr(value.ToString(), length);
        }
        /// <summary>
        /// Money is formatted with its own "F" format and then fitted to the width like any other
        /// text.
        /// </summary>
        private byte[] ParseMoney(QuaneRen.Globals.Units.Money value, int length)
        {
            return ParseStr(value.ToString("F"), length);
        }
        /// <summary>
        /// A short value is padded on the right, and a long value keeps only its leftmost length
        /// characters. For example, a 35-character GoodsName keeps its first 30. The padding
        /// ensures Substring never runs past the end.
        /// </summary>
        private byte[] ParseStr(string value, int length)
        {
            if (value == null)
                value = string.Empty;
            if (value.Length < length)
                value = value + new string(' ', length - value.Length);
            return StringToByteArray(value.Substring(0, length));
        }

        private byte[] StringToByteArray(string data)
        {
            StringBuilder result = new StringBuilder(data.Length);
            for (int i = 0; i < data.Length; i++)
            {
                switch (data[i])
                {
                    case 'І':
                        result.Append('I');
                        break;
                    case 'і':
                        result.Append('i');
                        break;
                    case '\u00A0':
                        result.Append(' ');
                        break;
                    default:
                        result.Append(data[i]);
                        break;
                }
            }
            return Encoding.GetEncoding(866).GetBytes(result.ToString());
        }

        /// <summary>
        /// The order and widths of these calls define the record layout. The widths add up to 262,
        /// so the result is 262 bytes. Changing any width or the order moves every field after it.
        /// </summary>
        public byte[] PacketData
        {
            get
            {
                List<byte> result = new List<byte>();
                result.AddRange(ParseStr(this.Prefix, 3));
                result.AddRange(ParseInt(this.Number, 6));
                result.AddRange(ParseInt(this.Mode, 4));
                result.AddRange(ParseStr(this.CassirItem, 20));
                result.AddRange(ParseStr(this.Cassir, 30));
                result.AddRange(ParseInt(this.CK_Number, 10));
                result.AddRange(ParseInt(this.Count, 3));
                result.AddRange(ParseStr(this.BarCode, 13));
                result.AddRange(ParseStr(this.GoodsItem, 30));
                result.AddRange(ParseStr(this.GoodsName, 30));
                result.AddRange(ParseMoney(this.GoodsPrice, 15));
                // Quantity is written with Amount's default ToString, not the "F" money format
                // used by the fields around it.
                result.AddRange(ParseStr(this.GoodsQuant.Amount.ToString(), 15));
                result.AddRange(ParseMoney(this.GoodsSum, 15));
                result.AddRange(ParseMoney(this.Sum, 15));
                result.AddRange(ParseStr(this.CardType, 3));
                result.AddRange(ParseStr(this.CardNumber, 20));
                result.AddRange(ParseMoney(this.DiscStr, 15));
                result.AddRange(ParseMoney(this.DiscSum, 15));
                return result.ToArray();
          }
        }

        /// <summary>
        /// These properties store values unchanged, with no length, range or null checks.
        /// </summary>
        public string Prefix
        {
            get { return prefix; }
            set { prefix = value; }
        }
        public int Number
        {
            get { return number; }
            set { number = value; }
        }
        public int Mode
        {
            get { return mode; }
            set { mode = value; }
        }
        public string CassirItem
        {
            get { return cassirItem; }
            set { cassirItem = value; }
        }
        public string Cassir
        {
            get { return cassir; }
            set { cassir = value; }
        }
        public int CK_Number
        {
            get { return ck_Number; }
            set { ck_Number = value; }
        }
        public int Count
        {
            get { return count; }
            set { count = value; }
        }
        public string BarCode
        {
            get { return barCode; }
            set { barCode = value; }
        }
        public string GoodsItem
        {
            get { return goodsItem; }
            set { goodsItem = value; }
        }
        public string GoodsName
        {
            get { return goodsName; }
            set { goodsName = value; }
        }
        public QuaneRen.Globals.Units.Money GoodsPrice
        {
            get { return goodsPrice; }
            set { goodsPrice = value; }
        }
        public QuaneRen.Globals.Units.Quantity GoodsQuant
        {
            get { return goodsQuant; }
            set { goodsQuant = value; }
        }
        public QuaneRen.Globals.Units.Money GoodsSum
        {
            get { return goodsSum; }
            set { goodsSum = value; }
        }
        public QuaneRen.Globals.Units.Money Sum
        {
            get { return sum; }
            set { sum = value; }
        }
        public string CardType
        {
            get { return cardType; }
            set { cardType = value; }
        }
        public string CardNumber
        {
            get { return cardNumber; }
            set { cardNumber = value; }
        }
        /// <summary>
        /// DiscStr and DiscSum are the last two fields of the record, each written as 15 characters
        /// of money text.
        /// </summary>
        public QuaneRen.Globals.Units.Money DiscStr
        {
            get { return discStr; }
            set { discStr = value; }
        }
        public QuaneRen.Globals.Units.Money DiscSum
        {
            get { return discSum; }
            set { discSum = value; }
        }
    }
}
