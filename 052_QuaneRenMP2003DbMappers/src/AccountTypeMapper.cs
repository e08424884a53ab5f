/*
 * Builds an AccountType entity from one database row, reading its ID, name, type value, kind value
 * and maximum credit by SyncConst column names.
 */
using System;
using System.Data;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbMappers
{
    public static class AccountTypeMapper
    {
        public static AccountType CreateFromRow(DataRow accountTypeRow)
        {
            // The ID goes to the constructor and the other fields are set afterwards; a DBNull in
            // any numeric column makes Convert throw InvalidCastException.
            var acccountType = new AccountType(Convert.ToInt32(accountTypeRow[SyncConst.AccountType.AccountTypeID]));
            acccountType.AccountTypeName = accountTypeRow[SyncConst.AccountType.AccountTypeName].ToString();
            acccountType.AccountTypeValue = Convert.ToInt32(accountTypeRow[SyncConst.AccountType.AccountTypeValue]);
            acccountType.AccountKindValue = Convert.ToInt32(accountTypeRow[SyncConst.AccountType.AccountKindValue]);
            acccountType.MaxCredit = new Money(Convert.ToDecimal(accountTypeRow[SyncConst.AccountType.MaxCredit]));
            return acccountType;
        }
    }
}
