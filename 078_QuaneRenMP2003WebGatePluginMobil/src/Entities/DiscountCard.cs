/*
 * Holds one discount card, whose ID and code are fixed at construction and must be non-empty,
 * while the card name, client name, group name, birthday and sum can be set at any time.
 */
using System;

using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities
{
    public class DiscountCard
    {
        private string cardID;
        private string cardCode;

        private string cardName;
        private string clientName;
        private string groupName;
        /// <summary>
        /// Kept as a plain string, and no date parsing or format check happens here.
        /// </summary>
        private string birthday;

        /// <summary>
        /// Starts as a new Money instead of null, so Sum can be read before it is set, though the
        /// setter can still assign null.
        /// </summary>
        private Money sum = new Money();

        /// <summary>
        /// Throws ArgumentNullException for an empty string as well as null, so both values always
        /// hold text.
        /// </summary>
        public DiscountCard(string cardID, string cardCode)
        {
            if (String.IsNullOrEmpty(cardID)) {
                throw new ArgumentNullException("cardID");
            }
            if (String.IsNullOrEmpty(cardCode)) {
                throw new ArgumentNullException("cardCode");
            }

            this.cardID = cardID;
            this.cardCode = cardCode;
        }

        public string CardID
        {
            get { return cardID; }
        }

        public string CardCode
        {
            get { return cardCode; }
        }

        public string CardName
        {
            get { return cardName; }
            set { cardName = value; }
        }

        public string ClientName
        {
            get { return clientName; }
            set { clientName = value; }
        }

        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        public string Birthday
        {
            get { return birthday; }
            set { birthday = value; }
        }

        public Money Sum
        {
            get { return sum; }
            set { sum = value; }
        }
    }
}
