/*
 * Reads account types through an AccountTypeDbExecutor and maps each returned DataRow to an
 * AccountType with AccountTypeMapper. The executor is built once in the constructor from the
 * shared context manager, and both methods only read.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.Gateways;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DbMappers;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;

namespace QuaneRen.MP2003.DbAccess
{
    public class AccountTypeGateway : BaseDbGateway, IAccountTypeGateway
    {
        #region  важная инфа

        AccountTypeDbExecutor accountTypeDbExecutor;

        #endregion

        #region   конструкторы

        public AccountTypeGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker) 
            : base(contextManager, permissionChecker)
        {
            accountTypeDbExecutor = new AccountTypeDbExecutor(contextManager, false);

        }
        #endregion

        #region IAccountTypeGateway Members

        /// <summary>
        /// Returns null when no row matches the id; if several rows come back, only the first is
        /// mapped.
        /// </summary>
        public AccountType LoadByID(int ID)
        {
        
            DataTable table = accountTypeDbExecutor.LoadByID(ID);

            if (table.Rows.Count == 0)
            {
                return null;
            }

            return AccountTypeMapper.CreateFromRow(table.Rows[0]);

        }

        /// <summary>
        /// Maps every row in the order the table returns them; an empty table gives an empty array,
        /// not null.
        /// </summary>
        public AccountType[] LoadAll()
        {
            
            var guys = new List<AccountType>();

            DataTable table = accountTypeDbExecutor.LoadAll();
            foreach (DataRow row in table.Rows)
            {
                guys.Add(AccountTypeMapper.CreateFromRow(row));
            }

            return guys.ToArray();
            
        }

        #endregion

    }
}
