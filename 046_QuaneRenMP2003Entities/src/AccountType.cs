/*
 * Holds an account type: a fixed id, a name, and two integer codes that the properties read
 * against the AccountTargetType and AccountKind enums. The description properties turn a code into
 * a localized label and return an empty string for an undefined code. The IsType and IsKind flags
 * throw ArgumentException for the same undefined code, so callers reading the flags need a code
 * that is already valid. Only the id is given at construction; every other value is set afterwards
 * through the setters.
 */
namespace QuaneRen.MP2003.Entities
{
    using System;
    using QuaneRen.Globals.Units;

    /// <summary>
    /// Тип счета пользователя S-Area
    /// </summary>
    [Serializable]
    public class AccountType
    {
        #region consts
        #endregion

        #region private fields
        /// <summary>
        /// Fixed at construction; once the type is attached, Account.AccountTypeID returns this
        /// value in place of its own stored id.
        /// </summary>
        private int accountTypeID;

        private string accountTypeName;

        /// <summary>
        /// Raw AccountTargetType code; any int is accepted here and is only checked when read
        /// through the properties below.
        /// </summary>
        private int accountTypeValue;

        /// <summary>
        /// Raw AccountKind code, stored and checked the same way as accountTypeValue.
        /// </summary>
        private int accountKindValue;

        /// <summary>
        /// Starts as zero Money, so MaxCredit returns a value rather than null until a setter
        /// replaces it.
        /// </summary>
        private Money maxCredit = new Money(0);
        #endregion

        #region protected fields
        #endregion

        #region .ctor

        public AccountType(int accountTypeID)
        {
            this.accountTypeID = accountTypeID;
        }

        #endregion

        #region public fields

        #region Properties

        public int AccountTypeID
        {
            get
            {
                return accountTypeID;
            }
        }

        public string AccountTypeName
        {
            get
            {
                return accountTypeName;
            }
            set
            {
                accountTypeName = value;
            }
        }

        public int AccountTypeValue
        {
            get
            {
                return accountTypeValue;
            }
            set
            {
                accountTypeValue = value;
            }
        }

        public int AccountKindValue
        {
            get
            {
                return accountKindValue;
            }
            set
            {
                accountKindValue = value;
            }
        }

        /// <summary>
        /// Возвращает описание типа аккаунта: кредит/дебет
        /// В зависимости от значения поля, будет сформирована соответствующая операция
        /// Join через AccountType
        /// </summary>
        public string AccountTypeDescription
        {
            get
            {
                // An undefined code gives an empty label instead of an exception, so this can be
                // shown for any stored value.
                if (!Enum.IsDefined(typeof(QuaneRen.MP2003.ProcessingCenter.AccountManagement.AccountTargetType), this.AccountTypeValue))
                {
                    return String.Empty;
                }

                switch ((QuaneRen.MP2003.ProcessingCenter.AccountManagement.AccountTargetType)this.AccountTypeValue)
                {
                    case QuaneRen.MP2003.ProcessingCenter.AccountManagement.AccountTargetType.Credit:
                        return CultureStrings.Credit;
                    case QuaneRen.MP2003.ProcessingCenter.AccountManagement.AccountTargetType.Deposit:
                        return CultureStrings.Deposit;
                    // A defined enum value other than Credit or Deposit also yields an empty
                    // string.
                    default:
                        return String.Empty;
                }
            }
        }

        public bool IsTypeCredit
        {
            get
            {
                // Unlike AccountTypeDescription, an undefined code throws here instead of
                // returning false.
                if (!Enum.IsDefined(typeof(QuaneRen.MP2003.ProcessingCenter.AccountManagement.AccountTargetType), this.AccountTypeValue))
                {
                    throw new ArgumentException("Account type value not exist", "AccountTypeValue");
                }

                // After the check, any defined code other than Credit gives false.
                return (this.AccountTypeValue == (int)QuaneRen.MP2003.ProcessingCenter.AccountManagement.AccountTargetType.Credit);
            }
        }

        public bool IsTypeDeposit
        {
            get
            {
                if (!Enum.IsDefined(typeof(QuaneRen.MP2003.ProcessingCenter.AccountManagement.AccountTargetType), this.AccountTypeValue))
                {
                    throw new ArgumentException("Account type value not exist", "AccountTypeValue");
                }

                return (this.AccountTypeValue == (int)QuaneRen.MP2003.ProcessingCenter.AccountManagement.AccountTargetType.Deposit);
            }
        }

        /// <summary>
        /// Возвращает описание вида аккаунта: наличные/безналичные
        /// В зависимости от значения поля, формируется операция: капитализация или дебетование
        /// Join через AccountType
        /// </summary>
        public string AccountKindDescription
        {
            get
            {
                // Same fallback as AccountTypeDescription: an undefined kind code gives an empty
                // string.
                if (!Enum.IsDefined(typeof(QuaneRen.MP2003.ProcessingCenter.AccountManagement.AccountKind), this.AccountKindValue))
                {
                    return String.Empty;
                }

                switch ((QuaneRen.MP2003.ProcessingCenter.AccountManagement.AccountKind)this.AccountKindValue)
                {
                    case QuaneRen.MP2003.ProcessingCenter.AccountManagement.AccountKind.Cashless:
                        return CultureStrings.Cashless;
                    case QuaneRen.MP2003.ProcessingCenter.AccountManagement.AccountKind.Cash:
                        return CultureStrings.Cash;
                    default:
                        return String.Empty;
                }
            }
        }

        public bool IsKindCash
        {
            get
            {
                // An undefined kind code throws, just as it does in the IsType flags.
                if (!Enum.IsDefined(typeof(QuaneRen.MP2003.ProcessingCenter.AccountManagement.AccountKind), this.AccountKindValue))
                {
                    throw new ArgumentException("Account kind value not exist", "AccountKindValue");
                }

                return (this.AccountKindValue == (int)QuaneRen.MP2003.ProcessingCenter.AccountManagement.AccountKind.Cash);
            }
        }

        public bool IsKindCashless
        {
            get
            {
                if (!Enum.IsDefined(typeof(QuaneRen.MP2003.ProcessingCenter.AccountManagement.AccountKind), this.AccountKindValue))
                {
                    throw new ArgumentException("Account kind value not exist", "AccountKindValue");
                }

                return (this.AccountKindValue == (int)QuaneRen.MP2003.ProcessingCenter.AccountManagement.AccountKind.Cashless);
            }
        }

        /// <summary>
        /// Credit limit held on the type; Account keeps its own separate MaxCredit, which this code
        /// does not read.
        /// </summary>
        public Money MaxCredit
        {
            get { return maxCredit; }
            set { maxCredit = value; }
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
