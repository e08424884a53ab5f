/*
 * Loads one account by its Guid: the ID is converted to two long values for the query parameters,
 * the first returned row is turned into an Account by the inherited ConvertAndCheckAccount, and
 * the outcome is kept in Result.
 */
using System;
using QuaneRen.Globals;
using QuaneRen.MP2003.AuditClient;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	internal sealed class AccountDataAction : AccountLoader
	{
		private Guid accountID;
		private Account result;

		public AccountDataAction(Guid accountID, bool isRootServer) : base(isRootServer)
		{
			this.accountID = accountID;
		}

		public Account Result
		{
			get { return result; }
		}

		protected override void ProcessAccountAction(QuaneRen.MP2003.DataProviders.IMPDataBase dataBase)
		{
			lock (dataBase)
			{
				PrepQuery query = BuildGetAccountByIDQuery();
				System.Data.DataTable tbl = dataBase.GetDir(query, false);
				if (tbl.Rows.Count == 0)
				{
					// With no row, Result stays null; it is also null when ConvertAndCheckAccount
					// rejects the row.
					return;
				}

				result = ConvertAndCheckAccount(dataBase, tbl.Rows[0]);
			}
		}

		private PrepQuery BuildGetAccountByIDQuery()
		{
			long accountID1, accountID2;
			GuidHelper.ToInt64(accountID, out accountID1, out accountID2);
			PrepQuery query = AccountQueryBuilder.GetAccountByIDQuery();
			query.Parameters[SyncConst.Account.AccountID1].ParamValue = accountID1;
			query.Parameters[SyncConst.Account.AccountID2].ParamValue = accountID2;
			return query;
		}
	}
}
