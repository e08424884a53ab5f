using System;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	internal static class AccountDocQueryBuilder
	{
		public static PrepQuery AccountDocSentStatusQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery DeleteRootProcessedAccountDocSyncQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetAccountDocByIDQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetAccountDocByUpdateNumQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetAccountDocIDByAccountAKAndDateQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetAccountDocIDByAccountAKQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetAccountDocTurnoverByDateQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetAccountDocTurnoverQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetAccountTransByDocIDQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetAccountTurnoverByDateQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetAccountTurnoverQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetAccountsByDocTransQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetAccountsDocSyncForRootQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetAccountsDocSyncToProcessQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetAccountsTransSyncQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetCreateAccountDocQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetCreateAccountDocRootQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetCreateAccountDocSyncQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetCreateAccountTransQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetCreateAccountTransRootQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetCreateAccountTransSyncQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetExistsAccountDocByIDQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetFullAccountTransByDocIDQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetIsCancelDocExistsByParentIDQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetIsPaymentRefundDocExistsByParentIDQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery GetPaymentRefundDocByParentQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery IsAccountDocSyncExistsQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery MarkAccountDocAsReadByIDQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery ResetFailedAccountsDocSyncStatusCodeQuery()
		{
			throw new NotImplementedException();
		}

		public static PrepQuery SetAccountsDocSyncStatusCodeQuery()
		{
			throw new NotImplementedException();
		}

	}
}
