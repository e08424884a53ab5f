/*
 * Computes the credit and debit turnover for one client, account type and currency, optionally
 * within a date range. Two prepared queries, identical except for the transaction action type, are
 * run as scalars under the database lock, and each result becomes the matching Money in a
 * Turnover.
 */
using System;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	internal sealed class AccountTurnoverAction : AccountLoader
	{
		private int clientID;
		private int accountTypeID;
		private int currencyID;
		private DateTime? dateFrom = null;
		private DateTime? dateTo = null;
		/// <summary>
		/// Null until ProcessAccount has run; afterwards both Credit and Debet are always set.
		/// </summary>
		private Turnover? result = null;

		public AccountTurnoverAction(int clientID, int accountTypeID, int currencyID, bool isRootServer) : base(isRootServer)
		{
			this.clientID = clientID;
			this.accountTypeID = accountTypeID;
			this.currencyID = currencyID;
		}

		public AccountTurnoverAction(int clientID, int accountTypeID, int currencyID, DateTime dateFrom, DateTime dateTo, bool isRootServer) : this(clientID, accountTypeID, currencyID, isRootServer)
		{
			this.dateFrom = dateFrom;
			this.dateTo = dateTo;
		}

		public Turnover? Result
		{
			get { return result; }
		}

		protected override void ProcessAccountAction(QuaneRen.MP2003.DataProviders.IMPDataBase dataBase)
		{
			lock (dataBase)
			{
				// The database object must also implement IMPDbCommandExecuter, since GetScalar is
				// only reached through that cast.
				IMPDbCommandExecuter executor = (IMPDbCommandExecuter)dataBase;
				PrepQuery creditQuery = BuildAccountTurnoverQuery(true);
				PrepQuery debetQuery = BuildAccountTurnoverQuery(false);

				object creditObj = executor.GetScalar(creditQuery);
				object debetObj = executor.GetScalar(debetQuery);

				Turnover t = new Turnover();
				// A null or DBNull scalar becomes a default Money, so a missing sum does not reach
				// Convert.ToDecimal; each side is handled on its own, for example a credit sum of
				// 100 with a DBNull debit gives Credit 100 and a default Debet.
				if (creditObj == null || creditObj is DBNull)
				{
					t.Credit = new Money();
				}
				else
				{
					t.Credit = new Money(Convert.ToDecimal(creditObj));
				}
				if (debetObj == null || debetObj is DBNull)
				{
					t.Debet = new Money();
				}
				else
				{
					t.Debet = new Money(Convert.ToDecimal(debetObj));
				}
				result = t;
			}
		}

		private PrepQuery BuildAccountTurnoverQuery(bool isCredit)
		{
			PrepQuery query = null;
			// Without dateFrom the undated query is used; the dated constructor sets dateFrom and
			// dateTo together, so dateTo.Value has a value here.
			if (!dateFrom.HasValue)
			{
				query = AccountDocQueryBuilder.GetAccountTurnoverQuery();
			}
			else
			{
				query = AccountDocQueryBuilder.GetAccountTurnoverByDateQuery();
				query.Parameters["PRM_TIME_FROM"].ParamValue = DateTimeHelper.ToLogDate(dateFrom.Value);
				query.Parameters["PRM_TIME_TO"].ParamValue = DateTimeHelper.ToLogDate(dateTo.Value);
			}
			query.Parameters[SyncConst.Account.CurrencyID].ParamValue = this.currencyID;
			query.Parameters[SyncConst.Account.ClntID].ParamValue = this.clientID;
			query.Parameters[SyncConst.Account.AccountTypeID].ParamValue = accountTypeID;
			if (isCredit)
			{
				query.Parameters[SyncConst.AccountTrans.ActionType].ParamValue = (int)TransactionActionType.Credit;
			}
			else
			{
				query.Parameters[SyncConst.AccountTrans.ActionType].ParamValue = (int)TransactionActionType.Debet;
			}
			return query;
		}
	}
}
