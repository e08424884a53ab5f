/*
 * Computes a turnover for one client, account type, currency and document type, optionally
 * restricted to a date range. Only the add-document type is accepted; for it one scalar query
 * returns the debit sum, which becomes the Turnover's Debet, while Credit is a default Money. The
 * query builder fills the key parameters, the document type and the transaction action type chosen
 * by its flag.
 */
using System;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.AuditClient;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	internal sealed class AccountDocTurnoverAction : AccountLoader
	{
		private int clientID;
		private int accountTypeID;
		private int currencyID;
		private int docType;
		private DateTime? dateFrom = null;
		private DateTime? dateTo = null;
		private Turnover? result = null;

		public AccountDocTurnoverAction(int clientID, int accountTypeID, int currencyID, int docType, bool isRootServer) : base(isRootServer)
		{
			this.clientID = clientID;
			this.accountTypeID = accountTypeID;
			this.currencyID = currencyID;
			this.docType = docType;
		}

		public AccountDocTurnoverAction(int clientID, int accountTypeID, int currencyID, int docType, DateTime dateFrom, DateTime dateTo, bool isRootServer) : this(clientID, accountTypeID, currencyID, docType, isRootServer)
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
			// Checked before taking the lock, so an unsupported type, for example a payment
			// document, throws ProcessingException without touching the database.
			if (docType != (int)AccountDocType.AddDocument)
			{
				throw new ProcessingException(string.Format(CultureStrings.AccountDocTurnoverNotSupported, docType));
			}
			lock (dataBase)
			{
				// The database must also implement IMPDbCommandExecuter; otherwise this cast
				// throws InvalidCastException.
				IMPDbCommandExecuter executor = (IMPDbCommandExecuter)dataBase;
				PrepQuery debetQuery = BuildAccountTurnoverQuery(false);
				object debetObj = executor.GetScalar(debetQuery);
				Turnover t = new Turnover();
				t.Credit = new Money();
				// A null or DBNull scalar gives a default Money instead of reaching
				// Convert.ToDecimal.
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

		/// <summary>
		/// isCredit picks the Credit or Debet action type; the date-range variant is used only when
		/// the dated constructor set dateFrom and dateTo.
		/// </summary>
		private PrepQuery BuildAccountTurnoverQuery(bool isCredit)
		{
			PrepQuery query = null;
			if (!dateFrom.HasValue)
			{
				query = AccountDocQueryBuilder.GetAccountDocTurnoverQuery();
			}
			else
			{
				query = AccountDocQueryBuilder.GetAccountDocTurnoverByDateQuery();
				query.Parameters["PRM_TIME_FROM"].ParamValue = DateTimeHelper.ToLogDate(dateFrom.Value);
				query.Parameters["PRM_TIME_TO"].ParamValue = DateTimeHelper.ToLogDate(dateTo.Value);
			}
			query.Parameters[SyncConst.Account.CurrencyID].ParamValue = currencyID;
			query.Parameters[SyncConst.Account.ClntID].ParamValue = clientID;
			query.Parameters[SyncConst.Account.AccountTypeID].ParamValue = accountTypeID;
			query.Parameters[SyncConst.AccountDoc.AccountDocType].ParamValue = docType;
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
