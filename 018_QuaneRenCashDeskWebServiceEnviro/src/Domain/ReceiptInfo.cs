/*
 * Serializable snapshot of a receipt: identifiers, client and cashier details, money totals, its
 * item list, the current item and status flags. ReceiptMapper fills it from the cash desk receipt
 * and builds each item through ReceiptItemMapper. Money totals are held as Money but reach XML
 * through int mirror properties, whose setters reject negative amounts and wrap the value in a new
 * Money.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using QuaneRen.Globals.Units;

namespace QuaneRen.CashDesk.WebService.Environment.Domain
{
    [Serializable]
    public sealed class ReceiptInfo
    {
        private int sareaId;
        public int SareaId
        {
            get { return sareaId; }
            set { sareaId = value; }
        }

        private int systemId;
        public int SystemId
        {
            get { return systemId; }
            set { systemId = value; }
        }

        private int sessId;
        public int SessId
        {
            get { return sessId; }
            set { sessId = value; }
        }

        /// <summary>
        /// Text fields start as String.Empty. ReceiptMapper also sets the client and card fields to
        /// empty when the receipt has no discount.
        /// </summary>
        private string receiptNumber = String.Empty;
        public string ReceiptNumber
        {
            get { return receiptNumber; }
            set { receiptNumber = value; }
        }

        private string clientName = String.Empty;
        public string ClientName
        {
            get { return clientName; }
            set { clientName = value; }
        }

        private string cardCode = String.Empty;
        public string CardCode
        {
            get { return cardCode; }
            set { cardCode = value; }
        }

        private string cardName = String.Empty;
        public string CardName
        {
            get { return cardName; }
            set { cardName = value; }
        }

        private string cashierName = String.Empty;
        public string CashierName
        {
            get { return cashierName; }
            set { cashierName = value; }
        }

        private int cashierId;
        public int CashierId
        {
            get { return cashierId; }
            set { cashierId = value; }
        }

        /// <summary>
        /// XmlIgnore keeps the Money value out of XML; PaymentSumAmount below carries its Amount
        /// under the element name PaymentSum instead.
        /// </summary>
        private Money paymentSum;
        [XmlIgnore]
        public Money PaymentSum
        {
            get { return paymentSum; }
            set { paymentSum = value; }
        }
        [XmlElement("PaymentSum")]
        public int PaymentSumAmount
        {
            // Serializing reads Amount from PaymentSum. Deserializing an element of 250 calls the
            // setter, which stores new Money(250), while -1 throws ArgumentOutOfRangeException.
            get { return PaymentSum.Amount; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("PaymentSumAmount");
                }
                PaymentSum = new Money(value);
            }
        }


        /// <summary>
        /// Same XML pattern as PaymentSum: the Money is ignored, the int amount is written as the
        /// BonusSum element, and negatives are rejected.
        /// </summary>
        private Money bonusSum;
        [XmlIgnore]
        public Money BonusSum
        {
            get { return bonusSum; }
            set { bonusSum = value; }
        }
        [XmlElement("BonusSum")]
        public int BonusSumAmount
        {
            get { return BonusSum.Amount; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("BonusSumAmount");
                }
                BonusSum = new Money(value);
            }
        }


        /// <summary>
        /// Same pattern again, exposed under the DiscountSum element; ReceiptMapper fills it from
        /// the receipt's total discount.
        /// </summary>
        private Money discountSum;
        [XmlIgnore]
        public Money DiscountSum
        {
            get { return discountSum; }
            set { discountSum = value; }
        }
        [XmlElement("DiscountSum")]
        public int DiscountSumAmount
        {
            get { return DiscountSum.Amount; }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("DiscountSumAmount");
                }
                DiscountSum = new Money(value);
            }
        }


        /// <summary>
        /// Starts as an empty list, so callers can add items without a null check; ReceiptMapper
        /// appends to it directly.
        /// </summary>
        private List<ReceiptItemInfo> items = new List<ReceiptItemInfo>();
        /// <summary>
        /// Serialized as a ReceiptItems element that wraps one ReceiptItem element per entry, in
        /// list order.
        /// </summary>
        [XmlArray("ReceiptItems")]
        [XmlArrayItem("ReceiptItem")]
        public List<ReceiptItemInfo> Items
        {
            get { return items; }
            set
            {
                // A null replacement is refused, and the existing list stays in place.
                if (value == null)
                {
                    throw new ArgumentNullException("Items");
                }
                items = value;
            }
        }

        /// <summary>
        /// Item id of the receipt's current item. ReceiptMapper stores -1 when the receipt has
        /// none, while a new instance starts at 0.
        /// </summary>
        private int currentItemID;
        public int CurrentItemID
        {
            get { return currentItemID; }
            set { currentItemID = value; }
        }

        /// <summary>
        /// Status flags that ReceiptMapper copies one to one from the receipt; this class does not
        /// check them against each other.
        /// </summary>
        private bool isClear;
        public bool IsClear
        {
            get { return isClear; }
            set { isClear = value; }
        }

        private bool isOpen;
        public bool IsOpen
        {
            get { return isOpen; }
            set { isOpen = value; }
        }

        private bool isPaymenting;
        public bool IsPaymenting
        {
            get { return isPaymenting; }
            set { isPaymenting = value; }
        }

        private bool isPaymentMode;
        public bool IsPaymentMode
        {
            get { return isPaymentMode; }
            set { isPaymentMode = value; }
        }

        private bool isPrinting;
        public bool IsPrinting
        {
            get { return isPrinting; }
            set { isPrinting = value; }
        }
    }
}
