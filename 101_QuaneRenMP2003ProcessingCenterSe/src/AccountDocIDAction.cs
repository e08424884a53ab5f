/*
 * Lists the IDs of account documents for one client, account type and currency, optionally within
 * a date range. The query is chosen by whether a date range was given, the three key parameters
 * are filled, and each returned row's two long ID columns are combined back into a Guid.
 */
using System;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.AuditClient;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	internal sealed class AccountDocIDAction : AccountLoader
	{
		private int clientID;
		private int accountTypeID;
		private int currencyID;
		private DateTime? dateFrom = null;
		private DateTime? dateTo = null;
		/// <summary>
		/// Starts as an empty array rather than null, so Result returns an empty array before
		/// processing and when no row matches.
		/// </summary>
		private Guid[] result = new Guid[0];

		public AccountDocIDAction(int clientID, int accountTypeID, int currencyID, bool isRootServer) : base(isRootServer)
		{
			this.clientID = clientID;
			this.accountTypeID = accountTypeID;
			this.currencyID = currencyID;
		}

		public AccountDocIDAction(int clientID, int accountTypeID, int currencyID, DateTime dateFrom, DateTime dateTo, bool isRootServer) : this(clientID, accountTypeID, currencyID, isRootServer)
		{
			this.dateFrom = dateFrom;
			this.dateTo = dateTo;
		}

		public Guid[] Result
		{
			get { return result; }
		}

		protected override void ProcessAccountAction(QuaneRen.MP2003.DataProviders.IMPDataBase dataBase)
		{
			lock (dataBase)
			{
				PrepQuery query = BuildAccountDocIDQuery();
				DataTable tbl = dataBase.GetDir(query, false);
				Guid[] guids = new Guid[tbl.Rows.Count];
				for (int i = 0; i < tbl.Rows.Count; i++)
				{
					long docID1 = Convert.ToInt64(tbl.Rows[i][SyncConst.AccountDoc.AccountDocID1]);
					long docID2 = Convert.ToInt64(tbl.Rows[i][SyncConst.AccountDoc.AccountDocID2]);
					guids[i] = GuidHelper.ToGuid(docID1, docID2);
				}
				// Assigned only after every row has converted, so a conversion error leaves the
				// earlier Result in place.
				result = guids;
			}
		}

		private PrepQuery BuildAccountDocIDQuery()
		{
			PrepQuery query = null;
			if (!dateFrom.HasValue)
			{
				query = AccountDocQueryBuilder.GetAccountDocIDByAccountAKQuery();
			}
			else
			{
				query = AccountDocQueryBuilder.GetAccountDocIDByAccountAKAndDateQuery();
				// Both bounds are set together by the dated constructor, so dateTo has a value
				// whenever dateFrom does; they are passed in the log-date form from
				// DateTimeHelper.ToLogDate.
				query.Parameters["PRM_TIME_FROM"].ParamValue = DateTimeHelper.ToLogDate(dateFrom.Value);
				query.Parameters["PRM_TIME_TO"].ParamValue = DateTimeHelper.ToLogDate(dateTo.Value);
			}
			query.Parameters[SyncConst.Account.CurrencyID].ParamValue = this.currencyID;
			query.Parameters[SyncConst.Account.ClntID].ParamValue = this.clientID;
			query.Parameters[SyncConst.Account.AccountTypeID].ParamValue = accountTypeID;
			return query;
		}
	}
}
