/*
 * Loads the currency and account type that an account refers to, and builds new accounts that are
 * not yet saved. Each lookup goes through its own gateway, built in the constructor from the same
 * context manager and permission checker as this one. CreateNew passes this gateway into the
 * Account constructor together with the client id and the local flag.
 */
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.EntityChangeProvider;
using QuaneRen.MP2003.DbExecutors;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Gateways;
using System;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.CommonUnits.GatewayManagement;

namespace QuaneRen.MP2003.DbAccess
{
    public class AccountGateway : BaseDbGateway, IAccountGateway, IAccountLoader
    {
        CurrencyGateway currencyGateway;
        AccountTypeGateway accountTypeGateway;

        public AccountGateway(IDbContextManager contextManager, IPermissionChecker permissionChecker) :
            base(contextManager, permissionChecker)
        {
            currencyGateway = new CurrencyGateway(contextManager, permissionChecker);
            accountTypeGateway = new AccountTypeGateway(contextManager, permissionChecker);
        }

        #region IAccountGateway members
        
        /// <summary>
        /// Throws ArgumentNullException for a null account; otherwise the result is whatever
        /// CurrencyGateway.LoadByID returns for the account's CurrencyID.
        /// </summary>
        public Currency GetCurrency(Account account)
        {
            if (account == null) throw new ArgumentNullException("Account");

            return currencyGateway.LoadByID(account.CurrencyID);
        }

        public AccountType GetAccountType(Account account)
        {
            if (account == null) throw new ArgumentNullException("Account");
            
            return accountTypeGateway.LoadByID(account.AccountTypeID);
        }

        #endregion

        #region IAccountLoader members

        /// <summary>
        /// Builds an account with an empty Guid and zero for both other numeric arguments, and sets
        /// OpenTime to local DateTime.Now; nothing is written to the database here.
        /// </summary>
        public Account CreateNew(int clientID, bool isLocal)
        {
            Account result = new Account(Guid.Empty, 0, clientID, 0, isLocal, this);
            result.OpenTime = DateTime.Now;
            return result;
        }

        #endregion
    }

}
