/*
 * Read-only view of one account, built from the raw column values that
 * ClientAccountMapper.CreateFromRow reads out of an AccountTable row. The constructor turns the
 * GUID text into a Guid and the two decimals into Money. It turns the time strings into DateTime
 * values through DateTimeHelper.LogToDate, the reverse of the ToLogDate call that CreateTable uses
 * when it writes the row. After construction every member is a get-only property, so the fields
 * are never reassigned.
 */
using System;
using QuaneRen.Globals.Units;
using QuaneRen.Globals;
namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants.Entities
{
    public sealed class ClientAccount
    {
        private Guid accountID;
        private string accountNumber;
        private string currencyName;
        /// <summary>
        /// These Money(0) starting values, and the empty comment below, are always overwritten,
        /// because the only constructor assigns every field.
        /// </summary>
        private Money accountSum = new Money(0);
        private Money maxCredit = new Money(0);

        private bool isBlocked;
        private bool isLocal;
        private bool isClosed;

        private DateTime openTime;
        /// <summary>
        /// Null means the account has no close time; the constructor stores null when
        /// closeTimeString is null.
        /// </summary>
        private DateTime? closeTime = null;
        private string comment = string.Empty;

        private string accountTypeName;
        private string accountTypeDescription;
        private string acountKindDescription;
        public ClientAccount(string guidString, string accountNumber, string currencyName,
            decimal accountSum, decimal maxCredit, bool isBlocked, bool isLocal, bool isClosed,
            string openTimeString, string closeTimeString, string comment, string accountTypeName, string accountTypeDescription, string acountKindDescription)
        {
            // new Guid throws ArgumentNullException on null and FormatException on text that is
            // not a GUID, so a bad AccountGuid cell makes the whole construction fail.
            this.accountID = new Guid(guidString);
            this.accountNumber = accountNumber;
            this.currencyName = currencyName;
            this.accountSum = new Money(accountSum);
            this.maxCredit = new Money(maxCredit);
            this.isBlocked = isBlocked;
            this.isLocal = isLocal;
            this.isClosed = isClosed;
            this.openTime = DateTimeHelper.LogToDate(openTimeString);
            // Only null means no close time: CreateFromRow passes null for a DBNull cell, while an
            // empty string would still go to LogToDate.
            if (closeTimeString != null)
            {
                this.closeTime = DateTimeHelper.LogToDate(closeTimeString);
            }
            else
            {
                this.closeTime = null;
            }
            // Stored as given, so a null comment stays null.
            this.comment = comment;
            this.accountTypeName = accountTypeName;
            this.accountTypeDescription = accountTypeDescription;
            this.acountKindDescription = acountKindDescription;
        }
        public Guid AccountID
        {
            get
            {
                return accountID;
            }
        }
        public string AccountNumber
        {
            get
            {
                return accountNumber;
            }
        }
        public string CurrencyName
        {
            get
            {
                return currencyName;
            }
        }
        public Money AccountSum
        {
            get
            {
                return accountSum;
            }
        }
        public Money MaxCredit
        {
            get
            {
                return maxCredit;
            }
        }
        public bool IsBlocked
        {
            get
            {
                return isBlocked;
            }
        }
        public bool IsLocal
        {
            get
            {
                return isLocal;
            }
        }
        public bool IsClosed
        {
            get
            {
                return isClosed;
            }
        }
        public DateTime OpenTime
        {
            get
            {
                return openTime;
            }
        }
        /// <summary>
        /// HasValue is false exactly when the constructor received a null close-time string.
        /// </summary>
        public DateTime? CloseTime
        {
            get
            {
                return closeTime;
            }
        }
        public string Comment
        {
            get
            {
                return comment;
            }
        }

        public string AccountTypeName
        {
            get
            {
                return this.accountTypeName;
            }
        }

        public string AccountTypeDescription
        {
            get
            {
                return this.accountTypeDescription;
            }
        }

        public string AcountKindDescription
        {
            get
            {
                return this.acountKindDescription;
            }
        }
    }
}
