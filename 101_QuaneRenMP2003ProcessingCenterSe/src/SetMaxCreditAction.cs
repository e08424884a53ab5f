/*
 * Sets the maximum credit of one account identified by a Guid. The constructor rejects a negative
 * limit. ProcessAccountAction then, while holding a lock on the database object, loads the
 * account, requires it to be local unless the server is root, requires its type value to be
 * Increase, requires it to be open and unblocked, and requires its client and currency to exist.
 * It then opens a client access context and a transaction, reserves an update number for a global
 * account, runs the update and commits.
 */
using System;
using System.Data;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;
using QuaneRen.MP2003.Globals;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	/// <summary>
    /// Изменяет допустимый кредитный лимит
	/// </summary>
	class SetMaxCreditAction : AccountAction
	{
		/// <summary>
		/// The Guid is converted into two long halves each time a query needs the account key.
		/// </summary>
		private Guid accountID;
		private decimal maxCredit;
		
		
		// Конструктор
		public SetMaxCreditAction(
			Guid accountID,
			decimal maxCredit,
			bool isRootServer) : base(isRootServer)
		{
			// Zero is allowed as a limit; only negative values are rejected, and they are rejected
			// before any database work.
			if(maxCredit < 0) throw new ProcessingException(CultureStrings.InvalidMaxCredit);

			this.accountID = accountID;
			this.maxCredit = maxCredit;
		}

		
		// Обработчик выполнения действия
		protected override void ProcessAccountAction(
			IMPDataBase dataBase)
		{
			// All checks and the update run under a lock on the shared database object.
			lock(dataBase)
			{
				IMPDbCommandExecuter dbCommandExecuter =
					(IMPDbCommandExecuter)dataBase;

				// Получаем существующий расчетный счет
				DataTable dir = dataBase.GetDir(
					BuildGetAccountByIDQuery(), false);
				// An account that does not exist is reported before any lock or transaction is
				// opened.
				if(dir.Rows.Count == 0) throw new ProcessingException(
					CultureStrings.AccountNotFound,
					147002);
			
				// Every later check reads from this single account row.
				DataRow dr = dir.Rows[0];

				// Признак, что локальный
				bool isLocal = (Convert.ToInt32(
					dr[SyncConst.Account.IsLocal]) == 0) ? false : true;

				// Не позволяем все глобальные изменять, если сервер не рутовый
				if(!this.IsRootServer && !isLocal) throw new ProcessingException(
					CultureStrings.GlobalAccountOnLocalSetMaxCreditDenied,
					147045);

				// Получаем тип счета
				int accountTypeID = Convert.ToInt32(
					dir.Rows[0][SyncConst.Account.AccountTypeID]);

				// The type row is needed for AccountTypeValue; only Increase-type accounts accept
				// a credit limit.
				DataTable accountTypeDir = dataBase.GetDir(
					BuildAccountTypeQuery(accountTypeID), false);
				if(accountTypeDir.Rows.Count == 0) throw new ProcessingException(
					String.Format(CultureStrings.AccountTypeNotFound, accountTypeID),
					147017);

				AccountTargetType accountTypeValue = TypeConverter.ToAccountType(
					Convert.ToInt32(accountTypeDir.Rows[0][SyncConst.AccountType.AccountTypeValue]));

				// Any type value other than Increase is refused, with the type ID included in the
				// message.
				if(accountTypeValue != AccountTargetType.Increase) throw new ProcessingException(
					String.Format(CultureStrings.NonCreditAccountSetMaxCreditDenied, accountTypeID),
					147046);


				// Проверяем закрыт ли счет
				if(Convert.ToInt32(dr[SyncConst.Account.IsClosed]) != 0)
					throw new ProcessingException(
					CultureStrings.AccountIsClosed,
					147003);

				// Проверяем заблокирован ли счет
				if(Convert.ToInt32(dr[SyncConst.Account.IsBlocked]) != 0)
					throw new ProcessingException(
					CultureStrings.AccountIsBlocked,
					147004);

				// Проверяем клиента
				int clientID = Convert.ToInt32(
					dir.Rows[0][SyncConst.Account.ClntID]);

				// A null or DBNull result means the account's client no longer exists.
				object scalar = dbCommandExecuter.GetScalar(
					BuildIsClientAliveQuery(clientID));
				if(scalar == null || scalar is DBNull) throw new ProcessingException(
					String.Format(CultureStrings.AccountClientNotFound, clientID),
					147011);


				// Проверяем тип валюты
				int currencyID = Convert.ToInt32(
					dir.Rows[0][SyncConst.Account.CurrencyID]);

				// The scalar variable is reused for the currency check; the same null or DBNull
				// rule applies.
				scalar = dbCommandExecuter.GetScalar(
					BuildIsCurrencyAliveQuery(currencyID));
				if(scalar == null || scalar is DBNull) throw new ProcessingException(
					String.Format(CultureStrings.CurrencyNotFound, currencyID),
					147016);


				// Создаем блокировку доступа к клиенту
				ClientAccountsAccessContext accessContext =
					new ClientAccountsAccessContext(clientID);
				try
				{
					// Создаем транзакцию
					TransactionContext transactionContext =
						new TransactionContext(dataBase);
					try
					{
						// A local account keeps update number 0. Because a non-root server has
						// already rejected global accounts, the reservation branch below runs only
						// on a root server.
						long updateNum = 0;

						// Для глобального счета получаем номер обновления
						if(!isLocal)
						{
							// Резервируем и получаем номер обновления
							dbCommandExecuter.ExecuteNonQuery(
								BuildReserveUpdateNumQuery(SyncConst.Account.TableName));
							scalar = dbCommandExecuter.GetScalar(
								BuildSelectUpdateNumQuery(SyncConst.Account.TableName));

							// The number is reserved for the Account table and read back inside
							// the same transaction before the update that uses it.
							updateNum = Convert.ToInt64(scalar);
						}

						// Устанавливаем кредитный лимит счета
						dbCommandExecuter.ExecuteNonQuery(BuildSetAccountMaxCreditQuery(updateNum));



						// Подверждаем транзакцию
						transactionContext.Commit();
					}
					finally
					{
						// Commit happens only when the update succeeds; otherwise the context is
						// disposed without Commit being called.
						if(transactionContext != null) transactionContext.Dispose();
					}
				}
				finally
				{
					// The client access context is released after the transaction context, on
					// every path.
					if(accessContext != null) accessContext.Dispose();
				}
			}
		}


		#region Построение запросов

		private PrepQuery BuildGetAccountByIDQuery()
		{
			long accountID1 = 0;
			long accountID2 = 0;
			// The account Guid is converted into the two long key columns.
			GuidHelper.ToInt64(this.accountID, out accountID1, out accountID2);

			PrepQuery query = AccountQueryBuilder.GetAccountByIDQuery();

			query.Parameters[SyncConst.Account.AccountID1].ParamValue = accountID1;
			query.Parameters[SyncConst.Account.AccountID2].ParamValue = accountID2;

			return query;
		}

		/// <summary>
		/// This builder is static because it uses only its argument and not the instance's fields.
		/// </summary>
		private static PrepQuery BuildIsCurrencyAliveQuery(
			int currencyID)
		{
			PrepQuery query = AccountQueryBuilder.GetIsCurrencyAliveQuery();

			query.Parameters[SyncConst.Currency.CurrencyID].ParamValue = currencyID;

			return query;
		}

		/// <summary>
		/// Строит запрос для проверки существования клиента
		/// </summary>
		/// <param name="clientID"></param>
		private PrepQuery BuildIsClientAliveQuery(
			int clientID)
		{
			PrepQuery query = ClientQueryBuilder.GetIsClientAliveQuery();

			query.Parameters[SyncConst.Clnt.ClntID].ParamValue = clientID;

			return query;
		}

		/// <summary>
		/// Строит запрос на получение типа счета
		/// </summary>
		/// <param name="accountTypeID"></param>
		/// <returns></returns>
		private PrepQuery BuildAccountTypeQuery(
			int accountTypeID)
		{
			PrepQuery query = AccountQueryBuilder.GetAccountTypeDataQuery();

			query.Parameters[SyncConst.AccountType.AccountTypeID].ParamValue = accountTypeID;

			return query;
		}

		private PrepQuery BuildSetAccountMaxCreditQuery(
			long updateNum)
		{
			long accountID1 = 0;
			long accountID2 = 0;
			GuidHelper.ToInt64(this.accountID, out accountID1, out accountID2);

			// The new limit comes from the maxCredit field, which the constructor has already
			// checked to be non-negative.
			PrepQuery query = AccountQueryBuilder.SetAccountMaxCreditQuery();

			query.Parameters[SyncConst.Account.AccountID1].ParamValue = accountID1;
			query.Parameters[SyncConst.Account.AccountID2].ParamValue = accountID2;
			query.Parameters[SyncConst.Account.MaxCredit].ParamValue = this.maxCredit;
			// The update number is either the reserved number or 0 for a local account.
			query.Parameters[SyncConst.UpdateNumField].ParamValue = updateNum;

			return query;
		}


		#endregion
	}
}
