namespace QuaneRen.MP2003.Entities
{
    using System;
    using QuaneRen.Globals.Units;

    /// <summary>
    /// Счет пользователь S-Area
    /// </summary>
    [Serializable]
    public class Account
    {
        #region consts
        #endregion

        #region private fields

        /// <summary>
        /// Identity of the account; it is read-only after construction, and the first eight
        /// characters of its text form give the displayed account number.
        /// </summary>
        private Guid accountID;

        private int accountTypeID;

        private int clientID;

        private int currencyID;

        /// <summary>
        /// Balances start at zero rather than null, so Balance and DisplayMaxCredit can divide
        /// without a null check on a freshly built account.
        /// </summary>
        private Money accountSum = new Money(0);

        private Money maxCredit = new Money(0);

        private bool isBlocked;

        private bool isLocal;

        private bool isClosed;

        private DateTime openTime;

        private DateTime? closeTime;

        private string comment = string.Empty;

        private bool isNew;

        /// <summary>
        /// The loader is not serialized, so after deserialization the lazy Currency and AccountType
        /// lookups return whatever was cached before, or null.
        /// </summary>
        [NonSerialized]
        private IAccountLoader accountLoader;

        private Currency currency;

        private AccountType accountType;

        #endregion

        #region protected fields
        #endregion
        #region .ctor
        /// <summary>
        /// Создаёт новый счёт
        /// </summary>
        /// <param name="accountID">Идентификатор</param>
        /// <param name="accountTypeID">Тип аккаунта</param>
        /// <param name="clientID">Поьзователь</param>
        /// <param name="currencyID">Валюта</param>
        /// <param name="isLocal">Признак локального аккаунта (является ли аккаунт локальным)</param>
        /// <param name="accountLoader">Загрузчик Account</param>
        public Account(Guid accountID, int accountTypeID, int clientID, int currencyID, bool isLocal, IAccountLoader accountLoader)
        {
            this.accountID = accountID;
            this.accountTypeID = accountTypeID;
            this.clientID = clientID;
            this.currencyID = currencyID;
            this.isLocal = isLocal;
            this.accountLoader = accountLoader;
        }
        #endregion

        #region public fields
        #region Properties

        /// <summary>
        /// Возвращает идентификатор счёта
        /// </summary>
        public Guid AccountID
        {
            get { return accountID; }
        }

        /// <summary>
        /// Возвращает номер счёта
        /// </summary>
        public string AccountNumber
        {
            // Example: a Guid of "1a2b3c4d-..." gives "1A2B3C4D". Different accounts can share a
            // number, because only eight hex digits are kept.
            get { return accountID.ToString().Substring(0, 8).ToUpper(); }
        }

        /// <summary>
        /// Возвращает тип счёта
        /// </summary>
        public int AccountTypeID
        {
            get
            {
                // A loaded or assigned AccountType takes precedence over the id given to the
                // constructor, so the two can disagree only until the type is set.
                if (accountType != null)
                {
                    return accountType.AccountTypeID;
                }
                return accountTypeID;
            }
        }
        /// <summary>
        /// Возвращает имя типа аккаунта
        /// </summary>
        public string AccountTypeName
        {
            get
            {
                // Reads through the lazy AccountType property, so this getter may call the loader.
                if (this.AccountType == null)
                {
                    return String.Empty;
                }
                return this.AccountType.AccountTypeName;
            }
        }

        /// <summary>
        /// Возвращает значение типа кредит/дебет.
        /// Join через AccountType
        /// </summary>
        public QuaneRen.MP2003.ProcessingCenter.AccountManagement.AccountTargetType AccountTypeValue
        {
            get
            {
                // Unlike the name and description getters, this one throws instead of returning an
                // empty value when the type is missing or the stored number is not a defined enum
                // member.
                if (this.AccountType == null)
                {
                    throw new ArgumentException("Account type not specified", "AccountType");
                }

                if (!Enum.IsDefined(typeof(QuaneRen.MP2003.ProcessingCenter.AccountManagement.AccountTargetType), this.AccountType.AccountTypeValue))
                {
                    throw new ArgumentException("Account type value not exist", "AccountTypeValue");
                }

                return (QuaneRen.MP2003.ProcessingCenter.AccountManagement.AccountTargetType)this.AccountType.AccountTypeValue;
            }
        }

        /// <summary>
        /// Возвращает описание типа аккаунта
        /// </summary>
        public string AccountTypeDescription
        {
            get
            {
                if (this.AccountType == null)
                {
                    return String.Empty;
                }
                return this.AccountType.AccountTypeDescription;
            }
        }

        /// <summary>
        /// Возвращает значение вида аккаунта. В зависимости от которого, формируется операция
        /// Join через AccountType
        /// </summary>
        public QuaneRen.MP2003.ProcessingCenter.AccountManagement.AccountKind AccountKindValue
        {
            get
            {
                if (this.AccountType == null)
                {
                    throw new ArgumentException("Account type not specified", "AccountType");
                }

                if (!Enum.IsDefined(typeof(QuaneRen.MP2003.ProcessingCenter.AccountManagement.AccountKind), this.AccountType.AccountKindValue))
                {
                    throw new ArgumentException("Account kind value not exist", "AccountKindValue");
                }

                return (QuaneRen.MP2003.ProcessingCenter.AccountManagement.AccountKind)this.AccountType.AccountKindValue;
            }
        }

        /// <summary>
        /// Возвращает описание вида аккаунта
        /// Join через AccountType
        /// </summary>
        public string AccountKindDescription
        {
            get
            {
                if (this.AccountType == null)
                {
                    return String.Empty;
                }
                return this.AccountType.AccountKindDescription;
            }
        }

        /// <summary>
        /// Возвращает идентификатор владельца счёта
        /// </summary>
        public int ClientID
        {
            get { return clientID; }
        }

        /// <summary>
        /// Возвращает идентификатор валюты счёта
        /// </summary>
        public int CurrencyID
        {
            get
            {
                // The same precedence as AccountTypeID: the currency object wins over the
                // constructor id.
                if (currency != null)
                {
                    return currency.CurrencyID;
                }
                return currencyID;
            }
        }

        /// <summary>
        /// Возвращает имя валюты
        /// </summary>
        public string CurrencyName
        {
            get
            {
                if (this.Currency == null)
                {
                    return String.Empty;
                }
                return this.Currency.CurrencyName;
            }
        }

        /// <summary>
        /// Возвращает сумму на счёте
        /// </summary>
        public Money AccountSum
        {
            get 
            { 
                return accountSum; 
            }
            set 
            {
                accountSum = value; 
            }
        }

        /// <summary>
        /// The display amount is the Money value divided by 100. For example, a DecimalAmount of
        /// 12345 shows as 123.45.
        /// </summary>
        public decimal Balance
        {
            get
            {
                return accountSum.DecimalAmount / 100;
            }
        }

        /// <summary>
        /// Возвращает максимальне разрешенное снятие (для кредитного счета)
        /// </summary>
        public Money MaxCredit
        {
            get { return maxCredit; }
            set { maxCredit = value; }
        }

        /// <summary>
        /// Uses the same divide-by-100 scaling as Balance, for display only; MaxCredit itself stays
        /// in Money units.
        /// </summary>
        public decimal DisplayMaxCredit
        {
            get
            {
                return maxCredit.DecimalAmount / 100;
            }
        }

        /// <summary>
        /// Возвращает и устанавливает признак блокированности счёта
        /// </summary>
        public bool IsBlocked
        {
            get { return isBlocked; }
            set { isBlocked = value; }
        }

        /// <summary>
        /// Возвращает признак того, что счёт создан в S-Area, а не пришёл по Seance Exchange
        /// </summary>
        public bool IsLocal
        {
            get
            {
                return isLocal;
            }
        }

        /// <summary>
        /// Возвращает и устанавливает признак закрытости счёта
        /// </summary>
        public bool IsClosed
        {
            get { return isClosed; }
            set { isClosed = value; }
        }

        /// <summary>
        /// Возвращает и устанавливает время открытия счёта
        /// </summary>
        public DateTime OpenTime
        {
            get { return openTime; }
            set { openTime = value; }
        }

        /// <summary>
        /// Возвращает и устанавливает время закрытия счёта
        /// </summary>
        public DateTime? CloseTime
        {
            get { return closeTime; }
            set { closeTime = value; }
        }

        /// <summary>
        /// Комментарий к счету
        /// </summary>
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        /// <summary>
        /// Возвращает и устанавливает признак нового счёта, что значит счёт не сохранен в БД
        /// </summary>
        public bool IsNew
        {
            get { return isNew; }
            set { isNew = value; }
        }

        /// <summary>
        /// Lazily loaded once through the loader; if the loader returns null, it is asked again on
        /// the next read.
        /// </summary>
        public Currency Currency
        {
            get 
            {
                // Without a loader, for example after deserialization, this returns only a
                // previously cached or assigned value.
                if (currency == null 
                    && accountLoader != null)
                {
                    currency = accountLoader.GetCurrency(this);
                }
                return currency;
            }
            set { currency = value; }
        }

        /// <summary>
        /// Lazily loaded and cached like Currency. The getters that depend on the type (name,
        /// value, kind) all go through here.
        /// </summary>
        public AccountType AccountType
        {
            get 
            {
                if (accountType == null
                    && accountLoader != null)
                {
                    accountType = accountLoader.GetAccountType(this);
                }
                return accountType;
            }
            set { accountType = value; }
        }
        #endregion
        #endregion
        #region protected methods
        #endregion

        #region private methods
        #endregion

        #region public methods
        #endregion
    }
}
