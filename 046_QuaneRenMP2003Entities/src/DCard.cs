using System;

namespace QuaneRen.MP2003.Entities
{
    /// <summary>
    /// Карточка клиента. У одного клиента может быть много карточек.
    /// <see cref="DAccount"/>
    /// </summary>
    [Serializable()]
    public class DCard
    {
        /// <summary>
        /// The class is [Serializable], so binary serialization stores these private fields by
        /// name. Renaming a field breaks reading data saved under the old name.
        /// </summary>
        private string cardID;
        private int clientID;
        private string cardCode;
        private string cardName;
        /// <summary>
        /// Starts true, so cards built with the parameterless or single-ID constructor accept
        /// payments until IsPayment is set to false.
        /// </summary>
        private bool isPayment = true;
        private string pinCode;
        private bool locked;
        private int updateNumber;
        /// <summary>
        /// No constructor sets this, so every newly built card starts with false until IsNew is
        /// assigned.
        /// </summary>
        private bool isNew;


        /// <summary>
        /// Конструктор
        /// </summary>
        public DCard()
        {

        }


        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="cardID">Первичный ключ карточки</param>
        public DCard(string cardID)
        {
            // Only the ID is set here. IsPayment stays true, the strings stay null and the numbers
            // stay 0.
            this.cardID = cardID;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="cardID">Первичный ключ карточки</param>
        /// <param name="clientID">Первичный ключ клиента</param>
        /// <param name="cardCode">Код карточки</param>
        /// <param name="cardName">Наименование карточки</param>
        /// <param name="pinCode">Pin-код карточки</param>
        /// <param name="isPayment">Карточка может принимать платежи</param>
        /// <param name="locked">Блокировка карточки</param>
        /// <param name="updateNumber">Номер последнего обновления</param>
        public DCard(string cardID, int clientID, string cardCode, string cardName, string pinCode, bool isPayment, bool locked, int updateNumber)
        {
            // Only this constructor rejects a null ID or code. The other constructors and all
            // setters accept null.
            if (cardID == null)
                throw new ArgumentNullException("cardID");
            if (cardCode == null)
                throw new ArgumentNullException("cardCode");

            // The setters do no checks, so assigning through the properties has the same effect as
            // writing the fields.
            CardID = cardID;
            ClientID = clientID;
            CardCode = cardCode;
            CardName = cardName;    
            PinCode = pinCode;
            IsPayment = isPayment;
            Locked = locked;
            UpdateNumber = updateNumber;
        }

        /// <summary>
        /// Первичный ключ карточки
        /// </summary>
        public string CardID
        {
            get { return cardID; }
            set { cardID = value; }
        }

        /// <summary>
        /// Первичный ключ клиента
        /// </summary>
        public int ClientID
        {
            get { return clientID; }
            set { clientID = value; }
        }

        /// <summary>
        /// Код карточки
        /// </summary>
        public string CardCode
        {
            get { return cardCode; }
            set { cardCode = value; }
        }

        /// <summary>
        /// Наименование карточки
        /// </summary>
        public string CardName
        {
            get { return cardName; }
            set { cardName = value; }
        }

        /// <summary>
        /// Карта может принимать платежи
        /// </summary>
        public bool IsPayment
        {
            get { return isPayment; }
            set { isPayment = value; }
        }

        /// <summary>
        /// Pin-код карточки. Защищает карту от несанкционированного доступа
        /// </summary>
        public string PinCode
        {
            get { return pinCode; }
            set { pinCode = value; }
        }

        /// <summary>
        /// Блокировка карточки
        /// </summary>
        public bool Locked
        {
            get { return locked; }
            set { locked = value; }
        }

        /// <summary>
        /// Номер последнего обновления
        /// </summary>
        public int UpdateNumber
        {
            get { return updateNumber; }
            set { updateNumber = value; }
        }

        /// <summary>
        /// Метод проверки, является ли карточка новой
        /// </summary>
        public bool IsNew
        {
            get { return isNew; }
            set { isNew = value; }
        }

        /// <summary>
        /// Клонирование карточки
        /// </summary>
        /// <returns>Клонированная карточка</returns>
        public DCard Clone()
        {
            // Copies all nine fields, IsNew and UpdateNumber included, so the clone compares equal
            // to the original until either one changes. Strings are immutable, so sharing them
            // keeps the two copies independent.
            return new DCard(cardID)
            {
                CardCode = this.cardCode,
                cardName = this.cardName,
                ClientID = this.clientID,
                IsPayment = this.isPayment,
                locked = this.locked,
                PinCode = this.pinCode,
                updateNumber = this.updateNumber,
                IsNew = this.isNew
            };         
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // Requires an exact type match, so a derived-type instance never equals a plain DCard
            // and Equals stays symmetric.
            if (GetType() != obj.GetType())
                return false;

            DCard other = (DCard)obj;
            // Compares every field, IsNew and UpdateNumber included, so two instances with the
            // same card ID are unequal once their update numbers differ. Strings compare ordinally
            // and case-sensitively, and two nulls count as equal.
            return cardID == other.CardID &&
                CardCode == other.CardCode &&
                cardName == other.CardName &&
                clientID == other.ClientID &&
                IsNew == other.IsNew &&
                IsPayment == other.IsPayment &&
                locked == other.Locked &&
                pinCode == other.PinCode &&
                updateNumber == other.updateNumber;
        }

        public override int GetHashCode()
        {
            // Built from the same fields as Equals, so equal cards give equal hashes. Changing any
            // field changes the hash, so a card must not be altered while it is a key in a
            // hash-based collection.
            return (cardID == null ? 0 : cardID.GetHashCode())
                & (CardCode == null ? 0 : CardCode.GetHashCode())
                & (cardName == null ? 0 : cardName.GetHashCode())
                & clientID.GetHashCode()
                & IsNew.GetHashCode()
                & IsPayment.GetHashCode()
                & locked.GetHashCode()
                & (pinCode == null ? 0 : pinCode.GetHashCode())
                & updateNumber.GetHashCode();
        }

        public static bool operator ==(DCard card1, DCard card2)
        {
            // object.Equals handles nulls first. Two nulls are equal and one null is unequal; only
            // two non-null cards reach the Equals override.
            return object.Equals(card1, card2);
        }

        public static bool operator !=(DCard card1, DCard card2)
        {
            // Defined through ==, so the two operators can never disagree.
            return !(card1 == card2);
        }
    }
}
