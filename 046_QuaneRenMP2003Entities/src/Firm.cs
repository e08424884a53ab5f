using System;

namespace QuaneRen.MP2003.Entities
{
    /// <summary>
    /// Предприятие - <see cref="CashInOut"/>
    /// </summary>
    [Serializable()]
    public class Firm
    {
        private int firmID;
        /// <summary>
        /// Nullable; null until a value is assigned.
        /// </summary>
        private int? loyaltyClubID;
        private string firmName;
        /// <summary>
        /// Nullable; null until a currency is assigned.
        /// </summary>
        private int? currencyID;
        /// <summary>
        /// False until set, so a new firm asks for no PIN code.
        /// </summary>
        private bool askPINCode;

        #region Property

        /// <summary>
        /// Спрашивать ли у клиента пин-код для операций с его карточками
        /// </summary>
        public bool AskPINCode
        {
            get { return askPINCode; }
            set { askPINCode = value; }
        }

        /// <summary>
        /// Идентификатор валюты <see cref="Currency"/>
        /// </summary>
        public int? CurrencyID
        {
            get { return currencyID; }
            set { currencyID = value; }
        }

        /// <summary>
        /// Наименование компании
        /// </summary>
        public string FirmName
        {
            get { return firmName; }
            set { firmName = value; }
        }

        /// <summary>
        /// Первичный ключ бонусной программы
        /// </summary>
        public int? LoyaltyClubID
        {
            get { return loyaltyClubID; }
            set { loyaltyClubID = value; }
        }

        /// <summary>
        /// Первичный ключ предприятия
        /// </summary>
        public int FirmID
        {
            get { return firmID; }
            // Unlike Currency and ExtGroup, this ID can be changed after construction.
            set { firmID = value; }
        }

        #endregion
    }
}
