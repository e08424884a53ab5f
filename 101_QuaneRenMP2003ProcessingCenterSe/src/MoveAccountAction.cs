/*
 * Moves a sum from one account to another inside one database transaction, for either a plain move
 * document or a conversion document. ProcessAccountAction first resolves both accounts, their
 * owning clients, currencies and account types. If the document is unchecked and already recorded
 * it returns early; otherwise, in a transaction, it inserts the account document row and calls
 * ProcessAccounts. ProcessAccounts reloads both accounts with closed and blocked checks, enforces
 * balance and currency rules, converts the sum by currency rates when currencies differ, updates
 * both balances and writes one debit and one credit transaction row. The Build methods fill
 * prepared queries with parameters, splitting each Guid into two 64-bit halves.
 */
using System;
using System.Data;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.ProcessingCenter;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	#region MoveAccountAction

	/// <summary>
	/// Either document kind is held behind one MoveDocumentBase field, and IsConversion tells them
	/// apart to decide whether differing currencies are allowed.
	/// </summary>
	internal sealed class MoveAccountAction : DocumentAction
	{
		#region Members

		/// <summary>
		/// Set by a constructor after a null check. IsConversion tests its runtime type.
		/// </summary>
		private MoveDocumentBase document;

		#endregion

		#region .ctors

		public MoveAccountAction(MoveDocument document, bool checkedDocument, bool isRootServer)
			: base(checkedDocument, isRootServer)
		{
			if (document == null)
				throw new ArgumentNullException();
			this.document = document;
		}

		/// <summary>
		/// This does the same as the other constructor. The overload picked by the argument's
		/// static type fixes whether IsConversion will later be true.
		/// </summary>
		public MoveAccountAction(ConversionDocument document, bool checkedDocument, bool isRootServer)
			: base(checkedDocument, isRootServer)
		{
			if (document == null)
				throw new ArgumentNullException();
			this.document = document;
		}

		#endregion

		#region Base overrides

		/// <summary>
		/// Validation on the document runs before the database lock is taken and before any query
		/// is executed.
		/// </summary>
		protected override void ProcessAccountAction(IMPDataBase dataBase)
		{
			document.Check();

			// All reads, the duplicate check and the transaction run under a lock on the database
			// object, so other code locking the same instance cannot interleave with this move.
			lock (dataBase)
			{
				IMPDbCommandExecuter dbCE = (IMPDbCommandExecuter)dataBase;

				// Получение счета-отправителя
				DataTable dirAccountFrom = GetAccountFKByID(dataBase, document.AccountIDFrom);
				// GetClientID throws if the alive-client query finds nothing for the account's
				// owner.
				int accountFromClientID = GetClientID(dbCE, dirAccountFrom);

				int currencyID;
				decimal rate;
				// The sender's currency ID and rate are what the account document row records
				// below.
				GetCurrency(dataBase, dirAccountFrom, out currencyID, out rate);
				AccountTargetType accountFromType = GetAccountType(dataBase, dirAccountFrom);

				// Получение счета-получателя
				DataTable dirAccountTo = GetAccountFKByID(dataBase, document.AccountIDTo);
				int accountToClientID = GetClientID(dbCE, dirAccountTo);

				int currencyIDTo;
				decimal rateTo;
				GetCurrency(dataBase, dirAccountTo, out currencyIDTo, out rateTo);
				AccountTargetType accountToType = GetAccountType(dataBase, dirAccountTo);

				// The access context covers one client when both accounts share an owner and two
				// otherwise. For example, clients 5 and 5 give {5}, while clients 5 and 7 give {5,
				// 7}.
				int[] clientIDs = { accountFromClientID };
				if (accountFromClientID != accountToClientID)
					clientIDs = new int[] { accountFromClientID, accountToClientID };
				// Disposed in the finally below, also on early return or exception.
				ClientAccountsAccessContext accessCtx = new ClientAccountsAccessContext(clientIDs);
				try
				{
					// For a document not yet checked, a non-null, non-DBNull scalar for its ID
					// means it is already stored. The method then returns without changing
					// anything.
					if (!CheckedDocument)
					{
						object existsDoc = dbCE.GetScalar(BuildIsDocExistsQuery(document.DocID));
						if ((existsDoc != null) && !(existsDoc is DBNull))
							return;
					}

					// The document row, both balance updates and both transaction rows share this
					// context. If anything throws before Commit, Dispose runs with no commit made.
					TransactionContext trCtx = new TransactionContext(dataBase);
					try
					{
						// The account document row is inserted first, with the sender's currency
						// and rate and the unconverted DocSum.
						dbCE.ExecuteNonQuery(BuildCreateAccountDocQuery(currencyID, rate));

						ProcessAccounts(dataBase, accountFromType, accountToType);

						trCtx.Commit();
					}
					finally
					{
						if (trCtx != null)
							trCtx.Dispose();
					}
				}
				finally
				{
					if (accessCtx != null)
						accessCtx.Dispose();
				}
			}
		}

		#endregion

		/// <summary>
		/// Reloads both accounts with full data, validates them, moves the money and writes the two
		/// transaction rows. It runs inside the caller's lock and transaction.
		/// </summary>
		private void ProcessAccounts(IMPDataBase dataBase, AccountTargetType accountTypeFrom, AccountTargetType accountTypeTo)
		{
			long updateNum = 0;
			IMPDbCommandExecuter dbCE = (IMPDbCommandExecuter)dataBase;

			// Получение счета-отправителя и проверка его открыт/закрыт/заблочен
			DataTable dirAccountFrom = GetAccount(dataBase, document.AccountIDFrom);
			// GetAccount guarantees at least one row and an account that is neither closed nor
			// blocked, so Rows[0] is safe to read here.
			DataRow accountRowFrom = dirAccountFrom.Rows[0];

			// Получение счета-получателя и проверка его открыт/закрыт/заблочен
			DataTable dirAccountTo = GetAccount(dataBase, document.AccountIDTo);
			DataRow accountRowTo = dirAccountTo.Rows[0];

			int currencyIDFrom = Convert.ToInt32(accountRowFrom[SyncConst.Account.CurrencyID]);
			int currencyIDTo = Convert.ToInt32(accountRowTo[SyncConst.Account.CurrencyID]);

			// A plain move needs both accounts in one currency. Only a conversion document may
			// cross currencies.
			if (!IsConversion && (currencyIDFrom != currencyIDTo))
				throw new ProcessingException(CultureStrings.InvalidCurrencyMove, 147015);

			// debit
			long accountIDFrom_1 = Convert.ToInt64(accountRowFrom[SyncConst.Account.AccountID1]);
			long accountIDFrom_2 = Convert.ToInt64(accountRowFrom[SyncConst.Account.AccountID2]);
			int clientIDFrom = Convert.ToInt32(accountRowFrom[SyncConst.Account.ClntID]);
			decimal accountSumFrom = Convert.ToDecimal(accountRowFrom[SyncConst.Account.AccountSum]);

			// Throws if the sender's currency row is missing.
			decimal currencyRateFrom = GetCurrencyRate(dataBase, currencyIDFrom);

			// For a credit account the available amount is the unused credit line. For example,
			// MaxCredit 1000 and AccountSum 300 leave 700 that can be moved.
			if (accountTypeFrom == AccountTargetType.CreditAccount)
			{
				// для кредитных счетов следует проверить их признак,
				// но выполнить проверку по MaxCredit, а не по AccountSum.
				decimal maxCreditFrom = Convert.ToDecimal(accountRowFrom[SyncConst.Account.MaxCredit]);
				accountSumFrom = maxCreditFrom - Convert.ToDecimal(accountRowFrom[SyncConst.Account.AccountSum]);
			}
			// The check compares the sender's available amount with the unconverted DocSum. An
			// exactly equal amount passes.
			if (accountSumFrom < document.DocSum)
				throw new ProcessingException(string.Format(CultureStrings.AccountMoveNotEnoughMoney, clientIDFrom), 147005);

			long accountIDTo_1 = Convert.ToInt64(accountRowTo[SyncConst.Account.AccountID1]);
			long accountIDTo_2 = Convert.ToInt64(accountRowTo[SyncConst.Account.AccountID2]);
			int clientIDTo = Convert.ToInt32(accountRowTo[SyncConst.Account.ClntID]);
			decimal accountSumTo = Convert.ToDecimal(accountRowTo[SyncConst.Account.AccountSum]);

			decimal currencyRateTo = GetCurrencyRate(dataBase, currencyIDTo);
			decimal docSum = document.DocSum;
			// Both rates must be positive because the conversion below divides by the receiver's
			// rate.
			if ((currencyRateFrom <= 0) || (currencyRateTo <= 0))
				throw new ProcessingException(CultureStrings.InvalidCurrencyRate, 147039);
			if (currencyIDFrom != currencyIDTo)
			{
				// The converted sum is DocSum times the sender rate over the receiver rate,
				// rounded down. For example, 100 at rate 30 into rate 60 gives 50. A sum of 1
				// gives 0.5, which floors to 0 and is rejected.
				docSum = document.DocSum * currencyRateFrom / currencyRateTo;
				docSum = Math.Floor(docSum);
				if (docSum == 0)
					throw new ProcessingException(CultureStrings.MoveSumTooLow, 147038);
			}

			// A receiving credit account is decreased, so its AccountSum must cover the converted
			// sum. For example, AccountSum 40 cannot take 50.
			if ((accountTypeTo == AccountTargetType.CreditAccount) && (accountSumTo < docSum))
				throw new ProcessingException(CultureStrings.TransactionAccountSubZerro, 147006);

			bool isLocalFrom = Convert.ToInt32(accountRowFrom[SyncConst.Account.IsLocal]) != 0;
			bool isLocalTo = Convert.ToInt32(accountRowTo[SyncConst.Account.IsLocal]) != 0;
			// Only the root server reserves an update number, and only when at least one account
			// is not local. Otherwise updateNum stays 0.
			if (IsRootServer)
			{
				if (!isLocalFrom || !isLocalTo)
				{
					// Получение номера обновления
					dbCE.ExecuteNonQuery(BuildReserveUpdateNumQuery(SyncConst.Account.TableName));
					// The reserved value is read back with a second query right after the
					// reserving statement.
					object obj = dbCE.GetScalar(BuildSelectUpdateNumQuery(SyncConst.Account.TableName));
					updateNum = Convert.ToInt64(obj);
				}
			}

			// Local accounts get update number 0. Non-local ones get the reserved number, which is
			// 0 on a non-root server.
			long updateNumFrom = isLocalFrom ? 0 : updateNum;
			long updateNumTo = isLocalTo ? 0 : updateNum;

			// Выполнение запроса списания/начисления со счета отправителя 
			PrepQuery queryActionFrom;
			// A sending credit account has its AccountSum increased, matching the available-amount
			// rule above where AccountSum counts used credit. A normal account is decreased. Both
			// use the unconverted DocSum.
			if (accountTypeFrom == AccountTargetType.CreditAccount)
				queryActionFrom = BuildIncreaseAccountSumQuery(accountIDFrom_1, accountIDFrom_2,
					document.DocSum, updateNumFrom, isLocalFrom);
			else
				queryActionFrom = BuildDecreaseAccountSumQuery(accountIDFrom_1, accountIDFrom_2,
					document.DocSum, updateNumFrom, isLocalFrom);

			// Выполнение запроса начисления/списания на счет получателя 
			PrepQuery queryActionTo;
			// This mirrors the sender for the receiver: a credit account is decreased and a normal
			// account increased, both by the converted docSum.
			if (accountTypeTo == AccountTargetType.CreditAccount)
				queryActionTo = BuildDecreaseAccountSumQuery(accountIDTo_1, accountIDTo_2,
					docSum, updateNumTo, isLocalTo);
			else
				queryActionTo = BuildIncreaseAccountSumQuery(accountIDTo_1, accountIDTo_2,
					docSum, updateNumTo, isLocalTo);

			// Both balance updates run before the transaction rows are inserted, all within the
			// caller's transaction.
			dbCE.ExecuteNonQuery(queryActionFrom);
			dbCE.ExecuteNonQuery(queryActionTo);

			//записи в AccountTrans
			long docID_1, docID_2;
			// The document Guid is split into two longs that key both transaction rows to the
			// document row.
			GuidHelper.ToInt64(document.DocID, out docID_1, out docID_2);

			// The debit row is for the sender with ItemOrder 0, and both of its sums are in the
			// sender's currency.
			AccountTrans accountTransItemDebit = new AccountTrans();
			accountTransItemDebit.AccountDocID1 = docID_1;
			accountTransItemDebit.AccountDocID2 = docID_2;
			accountTransItemDebit.AccountID1 = accountIDFrom_1;
			accountTransItemDebit.AccountID2 = accountIDFrom_2;
			accountTransItemDebit.ActionType = AccountActionType.Debit;
			accountTransItemDebit.DocTransSum = document.DocSum;
			accountTransItemDebit.ItemOrder = 0;
			accountTransItemDebit.TransSum = document.DocSum;
			accountTransItemDebit.CurrencyRate = currencyRateFrom;
			accountTransItemDebit.UpdateNum = 0;
			

			// The credit row is for the receiver with ItemOrder 1. DocTransSum keeps the original
			// DocSum, while TransSum holds the converted amount.
			AccountTrans accountTransItemCredit = new AccountTrans();
			accountTransItemCredit.AccountDocID1 = docID_1;
			accountTransItemCredit.AccountDocID2 = docID_2;
			accountTransItemCredit.AccountID1 = accountIDTo_1;
			accountTransItemCredit.AccountID2 = accountIDTo_2;
			accountTransItemCredit.ActionType = AccountActionType.Credit;
			accountTransItemCredit.DocTransSum = document.DocSum;
			accountTransItemCredit.ItemOrder = 1;
			accountTransItemCredit.TransSum = docSum;
			accountTransItemCredit.CurrencyRate = currencyRateTo;
			accountTransItemCredit.UpdateNum = 0;

			PrepQuery queryStoreAccountTransItemDebit = BuildCreateAccountTransQuery(accountTransItemDebit);
			dbCE.ExecuteNonQuery(queryStoreAccountTransItemDebit);

			PrepQuery queryStoreAccountTransItemCredit = BuildCreateAccountTransQuery(accountTransItemCredit);
			dbCE.ExecuteNonQuery(queryStoreAccountTransItemCredit);
		}

		#region GetData

		/// <summary>
		/// True only for a ConversionDocument. ProcessAccounts uses it to permit accounts in
		/// different currencies.
		/// </summary>
		private bool IsConversion
		{
			get
			{
				return document is ConversionDocument;
			}
		}

		/// <summary>
		/// Loads the full account row and throws distinct errors for a missing, closed or blocked
		/// account, checked in that order. Only the first row is examined.
		/// </summary>
		private DataTable GetAccount(IMPDataBase dataBase, Guid accountID)
		{
			DataTable dirAccount = dataBase.GetDir(BuildAccountByIDQuery(accountID), false);
			if (dirAccount.Rows.Count == 0)
				throw new ProcessingException(CultureStrings.AccountNotFound, 147002);

			DataRow rowAccount = dirAccount.Rows[0];
			if (Convert.ToInt32(rowAccount[SyncConst.Account.IsClosed]) != 0)
				throw new ProcessingException(CultureStrings.AccountIsClosed, 147003);

			if (Convert.ToInt32(rowAccount[SyncConst.Account.IsBlocked]) != 0)
				throw new ProcessingException(CultureStrings.AccountIsBlocked, 147004);

			return dirAccount;
		}

		/// <summary>
		/// Returns the currency's rate from the first row found and throws if the currency does not
		/// exist.
		/// </summary>
		private decimal GetCurrencyRate(IMPDataBase dataBase, int currencyID)
		{
			PrepQuery queryCurrency = BuildCurrencyQuery(currencyID);

			DataTable dirCurrency = dataBase.GetDir(queryCurrency, false);
			if (dirCurrency.Rows.Count == 0)
				throw new ProcessingException(string.Format(CultureStrings.CurrencyNotFound, currencyID), 147016);

			return Convert.ToDecimal(dirCurrency.Rows[0][SyncConst.Currency.CurrencyRate]);
		}

		/// <summary>
		/// Only checks that a row exists. Closed and blocked states are checked later by GetAccount
		/// inside ProcessAccounts.
		/// </summary>
		private DataTable GetAccountFKByID(IMPDataBase dataBase, Guid accountID)
		{
			DataTable dirAccount = dataBase.GetDir(BuildAccountFKByIDQuery(accountID), false);
			if (dirAccount.Rows.Count == 0)
				throw new ProcessingException(CultureStrings.AccountNotFound, 147002);

			return dirAccount;
		}

		/// <summary>
		/// Reads the client ID from the first row and requires the alive-client query to return a
		/// non-null, non-DBNull value.
		/// </summary>
		private int GetClientID(IMPDbCommandExecuter dbCE, DataTable dirAccount)
		{
			int clientID = Convert.ToInt32(dirAccount.Rows[0][SyncConst.Account.ClntID]);

			object objClientID = dbCE.GetScalar(BuildIsClientAliveQuery(clientID));
			if ((objClientID == null) || (objClientID is DBNull))
				throw new ProcessingException(string.Format(CultureStrings.AccountClientNotFound, clientID), 147011);

			return clientID;
		}

		/// <summary>
		/// Works like GetCurrencyRate but also returns the currency ID taken from the account row.
		/// </summary>
		private void GetCurrency(IMPDataBase dataBase, DataTable dirAccount,
			out int currencyID, out decimal rate)
		{
			currencyID = Convert.ToInt32(dirAccount.Rows[0][SyncConst.Account.CurrencyID]);

			DataTable dirCurrency = dataBase.GetDir(BuildCurrencyQuery(currencyID), false);
			if (dirCurrency.Rows.Count == 0)
				throw new ProcessingException(string.Format(CultureStrings.CurrencyNotFound, currencyID), 147016);

			rate = Convert.ToDecimal(dirCurrency.Rows[0][SyncConst.Currency.CurrencyRate]);
		}

		/// <summary>
		/// Looks up the account's type row by its type ID and maps its AccountTypeValue through
		/// TypeConverter.ToAccountType. A missing type row throws.
		/// </summary>
		private AccountTargetType GetAccountType(IMPDataBase dataBase, DataTable dirAccount)
		{
			int accountTypeID = Convert.ToInt32(dirAccount.Rows[0][SyncConst.Account.AccountTypeID]);

			DataTable dirAccountType = dataBase.GetDir(BuildAccountTypeQuery(accountTypeID), false);
			if (dirAccountType.Rows.Count == 0)
				throw new ProcessingException(string.Format(CultureStrings.AccountTypeNotFound, accountTypeID), 147017);

			return TypeConverter.ToAccountType(
				Convert.ToInt32(dirAccountType.Rows[0][SyncConst.AccountType.AccountTypeValue]));
		}

		#endregion

		#region Building queries

		/// <summary>
		/// The account Guid is passed as two Int64 halves from GuidHelper.ToInt64 into the
		/// AccountID1 and AccountID2 parameters.
		/// </summary>
		private PrepQuery BuildAccountFKByIDQuery(Guid accountID)
		{
			long accountIDLong1, accountIDLong2;
			GuidHelper.ToInt64(accountID, out accountIDLong1, out accountIDLong2);

			PrepQuery query = AccountQueryBuilder.GetAccountFKByIDQuery();

			query.Parameters[SyncConst.Account.AccountID1].ParamValue = accountIDLong1;
			query.Parameters[SyncConst.Account.AccountID2].ParamValue = accountIDLong2;

			return query;
		}

		private PrepQuery BuildAccountByIDQuery(Guid accountID)
		{
			long accountIDLong1, accountIDLong2;
			GuidHelper.ToInt64(accountID, out accountIDLong1, out accountIDLong2);

			PrepQuery query = AccountQueryBuilder.GetAccountByIDQuery();

			query.Parameters[SyncConst.Account.AccountID1].ParamValue = accountIDLong1;
			query.Parameters[SyncConst.Account.AccountID2].ParamValue = accountIDLong2;

			return query;
		}

		private PrepQuery BuildAccountTypeQuery(int accountTypeID)
		{
			PrepQuery query = AccountQueryBuilder.GetAccountTypeDataQuery();

			query.Parameters[SyncConst.AccountType.AccountTypeID].ParamValue = accountTypeID;

			return query;
		}

		private PrepQuery BuildIsClientAliveQuery(int clientID)
		{
			PrepQuery query = ClientQueryBuilder.GetIsClientAliveQuery();

			query.Parameters[SyncConst.Clnt.ClntID].ParamValue = clientID;

			return query;
		}

		private PrepQuery BuildCurrencyQuery(int currencyID)
		{
			PrepQuery query = AccountQueryBuilder.GetCurrencyDataQuery();

			query.Parameters[SyncConst.Currency.CurrencyID].ParamValue = currencyID;

			return query;
		}

		/// <summary>
		/// Builds the account document insert. It has the current local time, no card or parent
		/// document, update number 0, and TransItemsCount 2 to match the debit and credit rows that
		/// ProcessAccounts writes.
		/// </summary>
		private PrepQuery BuildCreateAccountDocQuery(int currencyID, decimal currencyRate)
		{
			long docIDLong1, docIDLong2;
			GuidHelper.ToInt64(document.DocID, out docIDLong1, out docIDLong2);

			PrepQuery query = AccountDocQueryBuilder.GetCreateAccountDocQuery();

			query.Parameters[SyncConst.AccountDoc.AccountDocID1].ParamValue = docIDLong1;
			query.Parameters[SyncConst.AccountDoc.AccountDocID2].ParamValue = docIDLong2;
			query.Parameters[SyncConst.AccountDoc.AccountDocSource].ParamValue = (int)document.AccountDocSource;
			query.Parameters[SyncConst.AccountDoc.AccountDocTime].ParamValue = DateTimeHelper.ToLogDate(DateTime.Now);
			query.Parameters[SyncConst.AccountDoc.AccountDocType].ParamValue = (int)document.AccountDocType;
			query.Parameters[SyncConst.AccountDoc.CurrencyID].ParamValue = currencyID;
			query.Parameters[SyncConst.AccountDoc.CurrencyRate].ParamValue = currencyRate;
			query.Parameters[SyncConst.AccountDoc.DCardID].ParamValue = DBNull.Value;
			query.Parameters[SyncConst.AccountDoc.DocSum].ParamValue = document.DocSum;
			query.Parameters[SyncConst.AccountDoc.ParentDocID1].ParamValue = DBNull.Value;
			query.Parameters[SyncConst.AccountDoc.ParentDocID2].ParamValue = DBNull.Value;
			query.Parameters[SyncConst.AccountDoc.SAreaID].ParamValue = document.SAreaID;
			query.Parameters[SyncConst.AccountDoc.SystemID].ParamValue = document.SystemID;
			query.Parameters[SyncConst.AccountDoc.TransItemsCount].ParamValue = 2;
			query.Parameters[SyncConst.UpdateNumField].ParamValue = 0L;

			return query;
		}

		/// <summary>
		/// Copies each AccountTrans field into the matching query parameter, including the action
		/// type as an int.
		/// </summary>
		private PrepQuery BuildCreateAccountTransQuery(AccountTrans accountTrans)
		{
			PrepQuery query = AccountDocQueryBuilder.GetCreateAccountTransQuery();

			query.Parameters[SyncConst.AccountTrans.AccountDocID1].ParamValue = accountTrans.AccountDocID1;
			query.Parameters[SyncConst.AccountTrans.AccountDocID2].ParamValue = accountTrans.AccountDocID2;
			query.Parameters[SyncConst.AccountTrans.AccountID1].ParamValue = accountTrans.AccountID1;
			query.Parameters[SyncConst.AccountTrans.AccountID2].ParamValue = accountTrans.AccountID2;
			query.Parameters[SyncConst.AccountTrans.ActionType].ParamValue = (int)accountTrans.ActionType;
			query.Parameters[SyncConst.AccountTrans.DocTransSum].ParamValue = accountTrans.DocTransSum;
			query.Parameters[SyncConst.AccountTrans.ItemOrder].ParamValue = accountTrans.ItemOrder;
			query.Parameters[SyncConst.AccountTrans.TransSum].ParamValue = accountTrans.TransSum;
			query.Parameters[SyncConst.AccountTrans.CurrencyRate].ParamValue = accountTrans.CurrencyRate;
			query.Parameters[SyncConst.UpdateNumField].ParamValue = accountTrans.UpdateNum;

			return query;
		}

		/// <summary>
		/// On a non-root server a non-local account gets the plain increase query. Every other case
		/// uses the variant that also sets a sync status flag.
		/// </summary>
		private PrepQuery BuildIncreaseAccountSumQuery(long accountID1, long accountID2, decimal sum, long updateNum,
			bool isLocal)
		{
			PrepQuery query;
			if (!IsRootServer && !isLocal)
				query = AccountQueryBuilder.GetIncreaseAccountSumQuery();
			else
				query = AccountQueryBuilder.GetIncreaseAccountSumAndSyncStatusFlagQuery();

			query.Parameters[SyncConst.Account.AccountID1].ParamValue = accountID1;
			query.Parameters[SyncConst.Account.AccountID2].ParamValue = accountID2;
			query.Parameters[SyncConst.Account.AccountSum].ParamValue = sum;
			query.Parameters[SyncConst.UpdateNumField].ParamValue = updateNum;

			return query;
		}

		/// <summary>
		/// The same choice as for the increase: plain decrease only for a non-local account on a
		/// non-root server, otherwise the sync-flag variant.
		/// </summary>
		private PrepQuery BuildDecreaseAccountSumQuery(long accountID1, long accountID2, decimal sum, long updateNum,
			bool isLocal)
		{
			PrepQuery query;
			if (!IsRootServer && !isLocal)
				query = AccountQueryBuilder.GetDecreaseAccountSumQuery();
			else
				query = AccountQueryBuilder.GetDecreaseAccountSumAndSyncStatusFlagQuery();

			query.Parameters[SyncConst.Account.AccountID1].ParamValue = accountID1;
			query.Parameters[SyncConst.Account.AccountID2].ParamValue = accountID2;
			query.Parameters[SyncConst.Account.AccountSum].ParamValue = sum;
			query.Parameters[SyncConst.UpdateNumField].ParamValue = updateNum;

			return query;
		}

		#endregion
	}

	#endregion
}
