/*
 * Holds a discount card's identifier, names, birthday and sum as read-only values fixed at
 * construction. The constructor rejects null card, client and group names, while the identifier,
 * birthday and sum are stored without checks.
 */
using System;
using Gl = QuaneRen.Globals;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities
{
    public class DiscountCard
    {
        /* Констркуторы класса */
        public DiscountCard(Int32 eCardId, string eCardName,
            string eClientName, string eGgroupName,
            DateTime eBirthday, Gl.Units.Money eSum)
        {
            // Only null is rejected; empty strings are accepted as names.
            if (eCardName == null)
            {
                throw new ArgumentNullException("eCardName");
            }
            if (eClientName == null)
            {
                throw new ArgumentNullException("eClientName");
            }
            if (eGgroupName == null)
            {
                throw new ArgumentNullException("eGgroupName");
            }
            // Fields are assigned only here and exposed through getters alone, so a card's data
            // cannot change after it is created.
            cardId = eCardId;
            cardName = eCardName;
            clientName = eClientName;
            groupName = eGgroupName;
            birthday = eBirthday;
            sum = eSum;
        }
        /* Переменные класса */
        int cardId;
        string cardName;
        string clientName;
        string groupName;
        DateTime birthday;
        Gl.Units.Money sum;

        /* Свойства класса */
        /* Idкарты  */
        public Int32 CardId
        {
            get
            {
                return this.cardId;
            }
        }
        /* Название карты  */
        public string CardName
        {
            get
            {
                return this.cardName;
            }
        }
        public string ClientName
        {
            get
            {
                return this.clientName;
            }
        }
        public string GroupName
        {
            get
            {
                return this.groupName;
            }
        }
        public DateTime Birthday
        {
            get
            {
                return this.birthday;
            }
        }
        public Gl.Units.Money Sum
        {
            get
            {
                return this.sum;
            }
        }
    }
}
