/*
 * Holds the outcome of one receipt: its number, sales area, system and session IDs, discount and
 * receipt sums, barcode and the list of its items. Every property has a setter except Items, whose
 * list is created once with the object and is changed through the reference that the getter
 * returns.
 */
using System.Collections.Generic;

using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities
{
    public class ReceiptTotal
    {
        private int systemNumber;

        private int sareaID;
        private int systemID;
        private int sessionID;

        /// <summary>
        /// Both sums start as new Money objects, so they are non-null until a caller assigns
        /// something else.
        /// </summary>
        private Money discountSum = new Money();
        private Money receiptSum = new Money();

        private string barcode;

        private List<ReceiptItem> items = new List<ReceiptItem>();

        public ReceiptTotal()
        {
        }

        public int SystemNumber
        {
            get { return systemNumber; }
            set { systemNumber = value; }
        }

        public int SAreaID
        {
            get { return sareaID; }
            set { sareaID = value; }
        }

        public int SystemID
        {
            get { return systemID; }
            set { systemID = value; }
        }

        public int SessionID
        {
            get { return sessionID; }
            set { sessionID = value; }
        }

        public Money DiscountSum
        {
            get { return discountSum; }
            set { discountSum = value; }
        }

        public Money ReceiptSum
        {
            get { return receiptSum; }
            set { receiptSum = value; }
        }

        public string Barcode
        {
            get { return barcode; }
            set { barcode = value; }
        }

        /// <summary>
        /// With no setter, callers add or remove ReceiptItem entries on this same list, and every
        /// read returns that one instance.
        /// </summary>
        public List<ReceiptItem> Items
        {
            get { return items; }
        }
    }
}
