using System;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	internal static class AccountQueryBuilder
	{
		public static PrepQuery BuildOpenedAccountsByClientIDQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery BuildOpenedUnlockedAccountsByClientIDQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery ClearAccountSyncStatusFlagByIDQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery DeleteAccountSyncByIDAndSyncStatusFlagQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetAccountByIDQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetAccountClientByCommentQuery(string comment)
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetAccountFKByIDQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetAccountForCancelByIDQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetAccountTypeDataQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetAccountTypeQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetAccountsByUpdateNumQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetAccountsForClntSumByUpdateNumQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetAccountsSyncQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetAllCurrencyDataQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetClientByAccountQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetCloseAccountQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetCreateAccountQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetCreateAccountRootQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetCreateAccountSyncQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetCurrencyDataQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetCurrencyQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetDecreaseAccountSumAndSyncStatusFlagQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetDecreaseAccountSumQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetFindOpenedAccountByAKQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetFindOpenedActiveAccountByAKQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetFullAccountByIDQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetFullAllAccountBySyncStatusFlagQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetFullLocalAccountBySyncStatusFlagQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetIncreaseAccountSumAndSyncStatusFlagQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetIncreaseAccountSumQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetIsAccountTypeAliveQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetIsCurrencyAliveQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetJointPaymentSchemeItemsQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery IsAccountExistsQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery IsAccountRootExistsQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery IsAccountSyncExistsQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery LockAccountQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery SetAccountMaxCreditQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery UnlockAccountQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery UpdateAccountRootParamByIDQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery UpdateAccountSyncAndSyncStatusFlagParamByIDQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery UpdateSyncAccountParamByIDQuery()
		{
			throw new NotImplementedException();
		}

	}
}
