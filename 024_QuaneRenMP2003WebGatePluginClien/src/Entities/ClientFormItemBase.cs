/*
 * Holds two types. ClientFormItemBase is the identity of one form entry: three integer ids for
 * client, form and item, plus a string value that can be changed. Its equality and hash code use
 * only the three ids, and CloneTo and Clone copy all four fields. ClientAccountMapper moves
 * account data through an AccountTable DataTable: its static constructor builds an empty template
 * table once, CreateTable fills a copy from Account entities, and CreateFromTable and
 * CreateFromRow read the rows back into ClientAccount objects. Flags travel as 1/0 integers, times
 * as strings made by DateTimeHelper.ToLogDate, and a missing close time as DBNull.
 */
using System;
using System.Collections.Generic;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants.Entities
{
    [Serializable]
    public class ClientFormItemBase : ICloneable
    {
        private int clientId;
        private int clientFormId;
        private int clientFormItemId;
        private string value;
        /// <summary>
        /// Internal, so only code in this assembly can create an item with all ids at 0 and a null
        /// value; Clone and ClientFormItem's parameterless constructor do so.
        /// </summary>
        internal ClientFormItemBase() { }
        public ClientFormItemBase(int clientId, int clientFormId, int clientFormItemId, string value)
        {
            this.clientId = clientId;
            this.clientFormId = clientFormId;
            this.clientFormItemId = clientFormItemId;
            this.value = value;
        }

        #region IclientFormProperty Members

        public int ClientId
        {
            get { return clientId; }
        }

        public int ClientFormId
        {
            get { return clientFormId; }
        }

        public int ClientFormItemId
        {
            get { return clientFormItemId; }
        }

        /// <summary>
        /// The only settable member; because Equals and GetHashCode ignore it, changing it does not
        /// change how the item compares or hashes.
        /// </summary>
        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }

        }
        #endregion
        /// <summary>
        /// Определяет, равен ли текущий объект указанному объекту
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // The as-cast accepts subclasses, so a ClientFormItem equals a ClientFormItemBase with
            // the same three ids; order number, item text, mandatory flag and value are not
            // compared.
            ClientFormItemBase item = (obj as ClientFormItemBase);

            if (item == null)
            {
                return false;
            }

            return item.clientId == this.clientId
                && item.clientFormId == this.clientFormId
                && item.clientFormItemId == this.clientFormItemId;
        }
        /// <summary>
        /// Возвращает хэшкод текущего объекта
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Bitwise AND of the three ids, since Int32.GetHashCode returns the number itself. For
            // example, ids 3, 5 and 6 give 3 & 5 = 1, then 1 & 6 = 0. Equal items always get equal
            // hashes, because Equals requires the same three ids.
            return clientId.GetHashCode()& clientFormId.GetHashCode() & clientFormItemId.GetHashCode();
        }
        /// <summary>
        /// Копирует текущий объект в целевой объект указанного типа
        /// </summary>
        /// <param name="target">Целевой объект</param>
        public void CloneTo(ClientFormItemBase target)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }

            // Writes the target's private fields directly, so it works on any ClientFormItemBase,
            // including a subclass instance, whose own fields it leaves untouched.
            target.clientId = this.clientId;
            target.clientFormId = this.clientFormId;
            target.clientFormItemId= this.clientFormItemId;
            target.value = this.value;
        }
        #region ICloneable Members

        /// <summary>
        /// Virtual so that ClientFormItem can return its own type; this version always creates a
        /// plain ClientFormItemBase.
        /// </summary>
        public virtual object Clone()
        {
            ClientFormItemBase result = new ClientFormItemBase();
            this.CloneTo(result);
            return result;
        }
        #endregion
    }
    public static class ClientAccountMapper
    {
        /// <summary>
        /// Template with columns only; it never receives rows, because CreateTable works on a Copy
        /// of it.
        /// </summary>
        private static System.Data.DataTable accountsTable;
        private static System.Data.DataColumn accountGuidColumn;
        private static System.Data.DataColumn accountNumberColumn;
        private static System.Data.DataColumn currencyNameColumn;
        private static System.Data.DataColumn accountSummColumn;
        private static System.Data.DataColumn maxCreditColumn;
        /// <summary>
        /// The three flag columns are Int32, not Boolean: CreateTable writes 1 or 0, and
        /// CreateFromRow treats only 1 as true.
        /// </summary>
        private static System.Data.DataColumn isBlockedColumn;
        private static System.Data.DataColumn isLocalColumn;
        private static System.Data.DataColumn isClosedColumn;
        /// <summary>
        /// Times are kept as strings, written by DateTimeHelper.ToLogDate and parsed again by
        /// DateTimeHelper.LogToDate in the ClientAccount constructor.
        /// </summary>
        private static System.Data.DataColumn openTimeColumn;
        private static System.Data.DataColumn closeTimeColumn;
        private static System.Data.DataColumn commentColumn;
        private static System.Data.DataColumn accountTypeNameColumn;
        private static System.Data.DataColumn accountTypeDescriptionColumn;
        private static System.Data.DataColumn accountKindDescriptionColumn;

        private readonly static string accountsTableName = "AccountTable";
        private readonly static string accountGuidColumnName = "AccountGuid";
        private readonly static string accountNumberColumnName = "AccountNumber";
        private readonly static string currencyNameColumnName = "CurrencyName";
        private readonly static string accountSummColumnName = "AccountSum";
        private readonly static string maxCreditColumnName = "MaxCredit";
        private readonly static string isBlockedColumnName = "IsBlocked";
        private readonly static string isLocalColumnName = "IsLocal";
        private readonly static string isClosedColumnName = "IsClosed";
        private readonly static string openTimeColumnName = "OpenTime";
        /// <summary>
        /// Public, unlike the other names, so code outside this class can refer to the close-time
        /// column.
        /// </summary>
        public readonly static string closeTimeColumnName = "CloseTime";
        private readonly static string commentColumnName = "Comment";
        private readonly static string accountTypeNameColumnName = "accountTypeName";
        private readonly static string accountTypeDescriptionColumnName = "AccountTypeDescription";
        private readonly static string accountKindDescriptionColumnName = "AccountKindDescription";
        
        /// <summary>
        /// Runs once before first use and builds the template. Rows are later addressed by the name
        /// strings, because a copied table has its own column objects, not these.
        /// </summary>
        static ClientAccountMapper()
        {
            accountGuidColumn = new System.Data.DataColumn(accountGuidColumnName, typeof(System.String));
            accountNumberColumn = new System.Data.DataColumn(accountNumberColumnName, typeof(System.String));
            currencyNameColumn = new System.Data.DataColumn(currencyNameColumnName, typeof(System.String));
            accountSummColumn = new System.Data.DataColumn(accountSummColumnName, typeof(System.Decimal));
            maxCreditColumn = new System.Data.DataColumn(maxCreditColumnName, typeof(System.Decimal));
            isBlockedColumn = new System.Data.DataColumn(isBlockedColumnName, typeof(System.Int32));
            isLocalColumn = new System.Data.DataColumn(isLocalColumnName, typeof(System.Int32));
            isClosedColumn = new System.Data.DataColumn(isClosedColumnName, typeof(System.Int32));
            openTimeColumn = new System.Data.DataColumn(openTimeColumnName, typeof(System.String));
            closeTimeColumn = new System.Data.DataColumn(closeTimeColumnName, typeof(System.String));
            commentColumn = new System.Data.DataColumn(commentColumnName, typeof(System.String));
            accountTypeNameColumn = new System.Data.DataColumn(accountTypeNameColumnName, typeof(System.String));
            accountTypeDescriptionColumn = new System.Data.DataColumn(accountTypeDescriptionColumnName, typeof(System.String));
            accountKindDescriptionColumn = new System.Data.DataColumn(accountKindDescriptionColumnName, typeof(System.String));

            accountsTable = new System.Data.DataTable(accountsTableName);
            accountsTable.Columns.Add(accountGuidColumn);
            accountsTable.Columns.Add(accountNumberColumn);
            accountsTable.Columns.Add(currencyNameColumn);
            accountsTable.Columns.Add(accountSummColumn);
            accountsTable.Columns.Add(maxCreditColumn);
            accountsTable.Columns.Add(isBlockedColumn);
            accountsTable.Columns.Add(isLocalColumn);
            accountsTable.Columns.Add(isClosedColumn);
            accountsTable.Columns.Add(openTimeColumn);
            accountsTable.Columns.Add(closeTimeColumn);
            accountsTable.Columns.Add(commentColumn);
            accountsTable.Columns.Add(accountTypeNameColumn);
            accountsTable.Columns.Add(accountTypeDescriptionColumn);
            accountsTable.Columns.Add(accountKindDescriptionColumn);

        }
        /// <summary>
        /// Copies the empty template and adds one row per account, in input order. A null sequence
        /// throws ArgumentNullException; an empty one gives a table with the columns and no rows.
        /// </summary>
        public static System.Data.DataTable CreateTable(IEnumerable<QuaneRen.MP2003.Entities.Account> accounts)
        {
            if (accounts == null)
            {
                throw new ArgumentNullException("accounts");
            }
            System.Data.DataTable result = accountsTable.Copy();
            System.Data.DataRow row;
            foreach (QuaneRen.MP2003.Entities.Account account in accounts)
            {
                row = result.NewRow();
                row[accountGuidColumnName] = account.AccountID.ToString();
                row[accountNumberColumnName] = account.AccountNumber;
                row[currencyNameColumnName] = account.CurrencyName;
                row[accountSummColumnName] = account.AccountSum.DecimalAmount;
                row[maxCreditColumnName] = account.MaxCredit.DecimalAmount;
                row[isBlockedColumnName] = account.IsBlocked ? 1 : 0;
                row[isLocalColumnName] = account.IsLocal ? 1 : 0;
                row[isClosedColumnName] = account.IsClosed ? 1 : 0;
                row[openTimeColumnName] = QuaneRen.Globals.DateTimeHelper.ToLogDate(account.OpenTime);

                // A missing close time is stored as DBNull, so that CreateFromRow can map it back
                // to null.
                if (account.CloseTime != null)
                {
                    row[closeTimeColumnName] = QuaneRen.Globals.DateTimeHelper.ToLogDate(account.CloseTime.Value);
                }
                else
                {
                    row[closeTimeColumnName] = System.DBNull.Value;
                }
                row[commentColumnName] = account.Comment;
                row[accountTypeNameColumnName] = account.AccountType.AccountTypeName;
                row[accountTypeDescriptionColumnName] = account.AccountTypeDescription;
                row[accountKindDescriptionColumnName] = account.AccountKindDescription;

                result.Rows.Add(row);
            }
            return result;
        }
        /// <summary>
        /// Converts every row eagerly into a list sized to the row count, so a bad row throws here
        /// rather than during later enumeration.
        /// </summary>
        public static IEnumerable<ClientAccount> CreateFromTable(System.Data.DataTable table)
        {
            if (table == null)
            {
                throw new ArgumentNullException("table");
            }
            List<ClientAccount> result = new List<ClientAccount>(table.Rows.Count);

            foreach (System.Data.DataRow row in table.Rows)
            {
                result.Add(CreateFromRow(row));
            }
            return result;
        }
        /// <summary>
        /// Reads cells by column name, so the row may come from any table with these names; a
        /// missing column makes the DataRow indexer throw ArgumentException.
        /// </summary>
        public static ClientAccount CreateFromRow(System.Data.DataRow row)
        {
            if (row == null)
            {
                throw new ArgumentNullException("row");
            }

            // For the text columns, a DBNull cell becomes an empty string, since DBNull.ToString
            // returns one; only CloseTime is turned back into null.
            string accountGuid = row[accountGuidColumnName].ToString();
            string number = row[accountNumberColumnName].ToString();
            string currency = row[currencyNameColumnName].ToString();
            // Convert.ToDecimal and Convert.ToInt32 throw InvalidCastException on a DBNull cell,
            // so the numeric and flag columns must hold values.
            decimal sum = Convert.ToDecimal(row[accountSummColumnName]);
            decimal maxCredit = Convert.ToDecimal(row[maxCreditColumnName]);
            // Only exactly 1 counts as true; for example, 2 and -1 both read as false.
            bool isBlocked = Convert.ToInt32(row[isBlockedColumnName]) == 1;
            bool isLocal = Convert.ToInt32(row[isLocalColumnName]) == 1;
            bool isClosed = Convert.ToInt32(row[isClosedColumnName]) == 1;
            string openTime = row[openTimeColumnName].ToString();
            // DBNull becomes null, which the ClientAccount constructor keeps as no close time; any
            // other value is passed on as text.
            string closeTime = row[closeTimeColumnName] != System.DBNull.Value ? row[closeTimeColumnName].ToString() : null;
            string comment = row[commentColumnName].ToString();
            string accountTypeName = row[accountTypeNameColumnName].ToString();
            string accountTypeDescription = row[accountTypeDescriptionColumnName].ToString();
            string accountKindDescription = row[accountKindDescriptionColumnName].ToString();

            ClientAccount account = new ClientAccount(accountGuid, number, currency, sum, maxCredit,
                isBlocked, isLocal, isClosed, openTime, closeTime, comment, accountTypeName, accountTypeDescription, accountKindDescription);

            return account;
        }
    }
}
