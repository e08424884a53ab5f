/*
 * Shared base for actions that turn an account row into an Account entity. ConvertAndCheckAccount
 * first copies every column of the row into the Account, then runs three lookups on the same
 * database, for the owning client, the currency and the account type, and returns null as soon as
 * one of them finds nothing; only when all succeed are the type and currency entities attached.
 * The static builders fill the prepared queries those lookups need.
 */
using System;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.AuditClient;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	internal abstract class AccountLoader : AccountAction
	{
		public AccountLoader(bool isRoot) : base(isRoot)
		{
		}

		protected static Account ConvertAndCheckAccount(IMPDataBase dataBase, DataRow accountRow)
		{
			IMPDbCommandExecuter executor = (IMPDbCommandExecuter)dataBase;

			// The Guid is stored in two long columns and recombined here; flag columns such as
			// IsLocal are integers where any nonzero value means true.
			long accountID1 = Convert.ToInt64(accountRow[SyncConst.Account.AccountID1]);
			long accountID2 = Convert.ToInt64(accountRow[SyncConst.Account.AccountID2]);
			Guid accountID = GuidHelper.ToGuid(accountID1, accountID2);
			decimal sum = Convert.ToDecimal(accountRow[SyncConst.Account.AccountSum]);
			int typeId = Convert.ToInt32(accountRow[SyncConst.Account.AccountTypeID]);
			int clientID = Convert.ToInt32(accountRow[SyncConst.Account.ClntID]);
			int currencyID = Convert.ToInt32(accountRow[SyncConst.Account.CurrencyID]);
			bool isLocal = Convert.ToInt32(accountRow[SyncConst.Account.IsLocal]) != 0;

			Account account = new Account(accountID, typeId, clientID, currencyID, isLocal, null);
			// A DBNull close time means the account has none; otherwise the column holds the
			// log-format string that DateTimeHelper.LogToDate parses. OpenTime below has no such
			// branch, so it must hold a string.
			if (accountRow[SyncConst.Account.CloseTime] is DBNull)
			{
				account.CloseTime = null;
			}
			else
			{
				account.CloseTime = DateTimeHelper.LogToDate((string)accountRow[SyncConst.Account.CloseTime]);
			}
			if (accountRow[SyncConst.Account.Description] is DBNull)
			{
				// A missing description becomes an empty comment rather than null.
				account.Comment = "";
			}
			else
			{
				account.Comment = (string)accountRow[SyncConst.Account.Description];
			}
			account.IsBlocked = Convert.ToInt32(accountRow[SyncConst.Account.IsBlocked]) != 0;
			account.IsClosed = Convert.ToInt32(accountRow[SyncConst.Account.IsClosed]) != 0;
			account.MaxCredit = new Money(Convert.ToDecimal(accountRow[SyncConst.Account.MaxCredit]));
			account.OpenTime = DateTimeHelper.LogToDate((string)accountRow[SyncConst.Account.OpenTime]);
			account.AccountSum = new Money(sum);

			//Считываем информацию о владельце счета.
			object isAlive = executor.GetScalar(BuildIsClientAliveQuery(account.ClientID));
			// The client lookup returns a scalar; null or DBNull means the client is not alive,
			// and the whole account is rejected with null even though it was already built.
			if (isAlive == null || isAlive is DBNull)
			{
				return null;
			}

			//Считываем информацию о валюте счета.
			DataTable tblCurrency = dataBase.GetDir(BuildGetCurrencyQuery(account.CurrencyID), false);
			if (tblCurrency.Rows.Count == 0)
			{
				return null;
			}

			//Считываем информацию о типе счета.
			DataTable tblAccountType = dataBase.GetDir(BuildAccountTypeQuery(account.AccountTypeID), false);
			if (tblAccountType.Rows.Count == 0)
			{
				return null;
			}

			// Reached only after both lookups returned a row; the first row of each is used.
			account.AccountType = CreateAccountType(tblAccountType.Rows[0]);
			account.Currency = CreateCurrency(tblCurrency.Rows[0]);

			return account;
		}

		/// <summary>
		/// Builds an AccountType from one row; the name column is cast directly, so a DBNull there
		/// throws InvalidCastException.
		/// </summary>
		protected static AccountType CreateAccountType(DataRow rowAccountType)
		{
			int id = Convert.ToInt32(rowAccountType[SyncConst.AccountType.AccountTypeID]);
			AccountType accountType = new AccountType(id);
			accountType.AccountTypeValue = Convert.ToInt32(rowAccountType[SyncConst.AccountType.AccountTypeValue]);
			accountType.AccountKindValue = Convert.ToInt32(rowAccountType[SyncConst.AccountType.AccountKindValue]);
			accountType.AccountTypeName = (string)rowAccountType[SyncConst.AccountType.AccountTypeName];
			accountType.MaxCredit = new Money(Convert.ToDecimal(rowAccountType[SyncConst.AccountType.MaxCredit]));

			return accountType;
		}

		/// <summary>
		/// Builds a Currency from one row in the same way: the ID, the name cast to string and the
		/// rate converted to decimal.
		/// </summary>
		protected static Currency CreateCurrency(DataRow rowCurrency)
		{
			int currencyID = Convert.ToInt32(rowCurrency[SyncConst.Currency.CurrencyID]);
			Currency currency = new Currency(currencyID);
			currency.CurrencyName = (string)rowCurrency[SyncConst.Currency.CurrencyName];
			currency.CurrencyRate = Convert.ToDecimal(rowCurrency[SyncConst.Currency.CurrencyRate]);

			return currency;
		}

		private static PrepQuery BuildIsClientAliveQuery(int clientID)
		{
			PrepQuery query = ClientQueryBuilder.GetIsClientAliveQuery();
			query.Parameters[SyncConst.Clnt.ClntID].ParamValue = clientID;
			return query;
		}

		private static PrepQuery BuildGetCurrencyQuery(int currencyID)
		{
			PrepQuery query = AccountQueryBuilder.GetCurrencyQuery();
			query.Parameters[SyncConst.Currency.CurrencyID].ParamValue = currencyID;
			return query;
		}

		private static PrepQuery BuildAccountTypeQuery(int accountTypeID)
		{
			PrepQuery query = AccountQueryBuilder.GetAccountTypeQuery();
			query.Parameters[SyncConst.AccountType.AccountTypeID].ParamValue = accountTypeID;
			return query;
		}
	}
}
