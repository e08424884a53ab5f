using System;
using System.Data;

using IMPDataBase = QuaneRen.MP2003.DataProviders.IMPDataBase;
using IMPDbCommandExecuter = QuaneRen.MP2003.DataProviders.IMPDbCommandExecuter;
using PrepQuery = QuaneRen.MP2003.DataProviders.PrepQuery;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	/// <summary>
	/// Действие, производимое при запросе на открытие счета.
	/// </summary>
	internal sealed class OpenAccountAction : AccountAction
	{
		#region Private fields

		private int accountTypeID;
		private int currencyID;
		private int clientID;
		private string comment;
		private bool isBlocked;
		private decimal? maxCredit;
		private Guid? result;

		#endregion

		#region Public constructors
		
		/// <summary>
		/// Создает новый объект действия открытия счета.
		/// </summary>
		/// <param name="accountTypeID">Целочисленный идентификатор типа открываемого счета.</param>
		/// <param name="currencyID">Целочисленный идентификатор валюты открываемого счета.</param>
		/// <param name="clientID">Целочисленный идентификатор хозяина открываемого счета.</param>
		/// <param name="comment">Комментарий к открытию счету.</param>
		/// <param name="isBlocked">True, если необходимо открыть счет в заблокированном состоянии.</param>
		/// <param name="isRootServer">Признак того, что действие выполняется центральным сервером.</param>
		public OpenAccountAction(int accountTypeID, int currencyID, 
			int clientID, string comment, bool isBlocked, bool isRootServer) : base(isRootServer)
		{
			// This constructor leaves maxCredit null, which later means the account type's own
			// maximum credit is used.
			this.accountTypeID = accountTypeID;
			this.currencyID = currencyID;
			this.clientID = clientID;
			this.comment = comment;
			this.isBlocked = isBlocked;
		}
		
		/// <summary>
		/// Создает новый объект действия открытия счета.
		/// </summary>
		/// <remarks>При создании объекта производится проверка переданных параметров.</remarks>
		/// <param name="accountTypeID">Целочисленный идентификатор типа открываемого счета.</param>
		/// <param name="currencyID">Целочисленный идентификатор валюты открываемого счета.</param>
		/// <param name="clientID">Целочисленный идентификатор хозяина открываемого счета.</param>
		/// <param name="maxCredit">Максимально допускаемый кредит при работе со счетом.</param>
		/// <param name="comment">Комментарий к открытию счету.</param>
		/// <param name="isBlocked">True, если необходимо открыть счет в заблокированном состоянии.</param>
		/// <param name="isRootServer">Признак того, что действие выполняется центральным сервером.</param>
		public OpenAccountAction(int accountTypeID, int currencyID, int clientID,
			decimal maxCredit, string comment, bool isBlocked, bool isRootServer) : 
			this (accountTypeID, currencyID, clientID, comment, isBlocked, isRootServer)
		{
			// An explicit limit must be strictly positive. Zero is rejected here, even though zero
			// is the value used for non-regular types.
			if (maxCredit <= 0)
				throw new ProcessingException(CultureStrings.InvalidMaxCredit);
			this.maxCredit = maxCredit;
		}

		#endregion
		
		#region Public properties
		
		/// <summary>
		/// Получает результат выполнения операции.
		/// </summary>
		public Guid? Result
		{
			get { return result; }
		}

		#endregion
		
		#region Implementation

		/// <summary>
		/// Steps run in order: validate currency, type, client and group, reject duplicates,
		/// reserve an update number if needed, insert, commit. Any exception leaves the transaction
		/// uncommitted and result null.
		/// </summary>
		protected override void ProcessAccountAction(IMPDataBase dataBase)
		{
			// The client access context is taken before the database lock and released after it.
			// Keeping this order for every caller avoids lock-order deadlocks.
			using (ClientAccountsAccessContext context = new ClientAccountsAccessContext(clientID))
			lock (dataBase)
			using (TransactionContext transaction = new TransactionContext(dataBase))
			{
				IMPDbCommandExecuter executer = (IMPDbCommandExecuter)dataBase;
				DataTable currencyTable = dataBase.GetDir(BuildCurrencyQuery(), false);
				// Rows[0] of this table and of the account type table is read later for the error
				// message and type values. These checks guarantee both rows exist.
				if (currencyTable.Rows.Count == 0)
					throw new ProcessingException(
						String.Format(CultureStrings.CurrencyNotFound, currencyID), Error.CurrencyNotFound);
				DataTable accountTypeTable = dataBase.GetDir(BuildAccountTypeQuery(), false);
				if (accountTypeTable.Rows.Count == 0)
					throw new ProcessingException(
						String.Format(CultureStrings.AccountTypeNotFound, accountTypeID), Error.AccountTypeNotFound);
				
				// получим группу клиента и ее тип
				object clientGrpIDObj = executer.GetScalar(BuildClientGrpIDQuery());
				// GetScalar gives null for no row and DBNull for a NULL column. Both mean the
				// client cannot be used.
				if((clientGrpIDObj == null) || (clientGrpIDObj is DBNull))
					throw new ProcessingException(
						String.Format(CultureStrings.ClientNotFound, clientID), Error.ClientIsUnknown);
				// Convert.ToInt32 is applied to the non-null database value, so a group ID outside
				// the Int32 range throws.
				object clientGrpTypeObj = executer.GetScalar(BuildClientGrpTypeIDQuery(Convert.ToInt32(clientGrpIDObj)));
				if((clientGrpTypeObj == null) || (clientGrpTypeObj is DBNull))
					throw new ProcessingException(
						String.Format(CultureStrings.ClientGrpNotFound, clientGrpIDObj), Error.ClientGrpNotFound);
				AccountManagement.ClientGrpType clientGroupType = TypeConverter.ToClientGrpType(Convert.ToInt32(clientGrpTypeObj));

				// Uniqueness key is type, currency and client. Any already open row blocks the
				// open, and the existing row is left untouched.
				DataTable accountTable = dataBase.GetDir(BuildSimilarOpenedAccountQuery(), false);
				if(accountTable.Rows.Count > 0)
				{
                    String exMessage = String.Format(CultureStrings.AccountAlreadyExists,
                        accountTypeTable.Rows[0][Globals.SyncConst.AccountType.AccountTypeName],
                        currencyTable.Rows[0][Globals.SyncConst.Currency.CurrencyName],
                        clientID);
					throw new ProcessingException(exMessage, Error.AccountAlreadyExists );
				}
				
				// Stays 0 for accounts that do not reserve a number, and 0 is what is written to
				// the update number field.
				Int64 updateNum = 0;
                AccountManagement.AccountTargetType accType = 
                    TypeConverter.ToAccountType(Convert.ToInt32(accountTypeTable.Rows[0][Globals.SyncConst.AccountType.AccountTypeValue]));
                decimal atMaxCredit = Convert.ToDecimal(accountTypeTable.Rows[0][Globals.SyncConst.AccountType.MaxCredit]);
                // Only Regular types carry a credit limit from the type. For every other type the
                // default becomes 0, e.g. a type maximum of 500 becomes 0.
                if (accType != AccountManagement.AccountTargetType.Regular)
                    atMaxCredit = 0;

                // An explicit limit is allowed only for Regular types. It is never silently
                // dropped for the others.
                if ((accType != AccountManagement.AccountTargetType.Regular) && maxCredit != null)
                    throw new ProcessingException(CultureStrings.AccountMaxCreditSetDenied, Error.AccountMaxCreditSetDenied);
                // This overwrites the field, so a repeated ProcessAction on the same object reuses
                // this default as if it had been passed in.
                if (maxCredit == null)
                    maxCredit = atMaxCredit;

				// Only accounts of a GlobalClientGroup client count as synchronized.
				bool isAccountSynchronized = (clientGroupType == AccountManagement.ClientGrpType.GlobalClientGroup);
                // Accounts for clients outside a global group may be opened only when IsRootServer
                // is true.
                if (!isAccountSynchronized && !IsRootServer)
                    throw new ProcessingException(CultureStrings.GlobalAccountOnLocalCreateDenied, Error.GlobalAccountCreateInLocalDenied);
				
				// The update number is reserved only for non-synchronized accounts, inside the
				// same transaction as the insert, so a rollback releases the reservation along
				// with the account.
				if(!isAccountSynchronized)
				{
					// Reserve first, then read back. Reading without the reserve step would return
					// a number already in use.
					executer.ExecuteNonQuery(BuildReserveUpdateNumQuery(Globals.SyncConst.Account.TableName));
					object numberObj = executer.GetScalar(BuildSelectUpdateNumQuery(Globals.SyncConst.Account.TableName));
					updateNum = Convert.ToInt64(numberObj);
				}

				// The ID is generated here rather than by the database, so it is known before the
				// insert and returned to the caller.
				Guid accountID = Guid.NewGuid(); // создадим новый ID счета
				// maxCredit is non-null at this point. The ?? 0 only satisfies the decimal
				// parameter type.
				PrepQuery createAccountQuery = PrepareCreateAccountQuery(accountID, isAccountSynchronized, maxCredit ?? 0, updateNum);
				executer.ExecuteNonQuery(createAccountQuery);
				
				// зафиксируем транзакцию
				transaction.Commit();
				
				// Assigned only after a successful commit, so a non-null Result always refers to a
				// stored account.
				result = accountID;
			}
		}
		
		/// <summary>
		/// Формирует SQL-запрос для полечения валюты с заданным идентификатором. 
		/// </summary>
		/// <returns>SQL-запрос для полечения валюты с заданным идентификатором.</returns>
		private PrepQuery BuildCurrencyQuery()
		{
			PrepQuery query = AccountQueryBuilder.GetCurrencyDataQuery();
			query.Parameters[Globals.SyncConst.Currency.CurrencyID].ParamValue = currencyID;
			return query;
		}
		
		/// <summary>
		/// Формирует SQL-запрос для полечения типа счета с заданным идентификатором. 
		/// </summary>
		/// <returns>SQL-запрос для полечения типа счета с заданным идентификатором.</returns>
		private PrepQuery BuildAccountTypeQuery()
		{
			PrepQuery query = AccountQueryBuilder.GetAccountTypeDataQuery();
			query.Parameters[Globals.SyncConst.AccountType.AccountTypeID].ParamValue = accountTypeID;
			return query;
		}

		/// <summary>
		/// Формирует SQL-запрос для получения группы клиента с заданным идентификатором. 
		/// </summary>
		/// <returns>SQL-запрос для полечения группы клиента с заданным идентификатором.</returns>
		private PrepQuery BuildClientGrpIDQuery()
		{
			PrepQuery query = ClientQueryBuilder.GetClientGrpIDByClinetIDQuery();
			query.Parameters[Globals.SyncConst.Clnt.ClntID].ParamValue = this.clientID;
			return query;
		}

		/// <summary>
		/// Формирует SQL-запрос для получения типа группы клиентов с открываемым счетом. 
		/// </summary>
		/// <param name="clientGrpID">Идентификатор группы клиентов.</param>
		/// <returns>SQL-запрос для полечения типа группы клиентов с открываемым счетом.</returns>
		private PrepQuery BuildClientGrpTypeIDQuery(int clientGrpID)
		{
			PrepQuery query = ClientQueryBuilder.GetClientGrpTypeByGrpIDQuery();
			query.Parameters[Globals.SyncConst.ClntGrp.ClntGrpID].ParamValue = clientGrpID;
			return query;
		}
		
		/// <summary>
		/// Формирует SQL-запрос на поиск уже открытых счетов с заданным типом, валютой и в рамках указанного клиента. 
		/// </summary>
		/// <returns>SQL-запрос на поиск уже открытых счетов с заданным типом, валютой и в рамках указанного клиента.</returns>
		private PrepQuery BuildSimilarOpenedAccountQuery()
		{
			PrepQuery query = AccountQueryBuilder.GetFindOpenedAccountByAKQuery();
			query.Parameters[Globals.SyncConst.Account.AccountTypeID].ParamValue = accountTypeID;
			query.Parameters[Globals.SyncConst.Account.CurrencyID].ParamValue = currencyID;
			query.Parameters[Globals.SyncConst.Account.ClntID].ParamValue = clientID;
			return query;
		}

		/// <summary>
		/// Формирует и наполняет параметрами SQL-запрос для создания счета с заданным идентификатором.
		/// </summary>
		/// <param name="accountID">Идентификатор создаваемого счета.</param>
		/// <param name="isLocal">Признак того, что счет создан на локальном сервере.</param>
		/// <param name="updateNum">Номер обновления.</param>
		/// <returns>SQL-запрос для создания счета с заданным идентификатором.</returns>
		private PrepQuery PrepareCreateAccountQuery(Guid accountID, bool isLocal, decimal maxCreadit, long updateNum)
		{
			Int64 id1 = 0, id2 = 0;
			// The Guid is stored as two Int64 columns. The split order is set by GuidHelper and
			// must match whatever reads the account ID back.
			QuaneRen.Globals.GuidHelper.ToInt64(accountID, out id1, out id2);
			
			PrepQuery query = AccountQueryBuilder.GetCreateAccountQuery();
			query.Parameters[Globals.SyncConst.Account.AccountID1].ParamValue = id1;
			query.Parameters[Globals.SyncConst.Account.AccountID2].ParamValue = id2;
			// A new account always starts with a zero sum, is open with no close time, and has its
			// sync status flag set to 1.
			query.Parameters[Globals.SyncConst.Account.AccountSum].ParamValue = 0;
			query.Parameters[Globals.SyncConst.Account.AccountTypeID].ParamValue = accountTypeID;
			query.Parameters[Globals.SyncConst.Account.ClntID].ParamValue = clientID;
			query.Parameters[Globals.SyncConst.Account.CloseTime].ParamValue = DBNull.Value;
			query.Parameters[Globals.SyncConst.Account.Description].ParamValue = comment;
			query.Parameters[Globals.SyncConst.Account.CurrencyID].ParamValue = currencyID;
			query.Parameters[Globals.SyncConst.Account.IsBlocked].ParamValue = isBlocked ? 1 : 0;
			query.Parameters[Globals.SyncConst.Account.IsClosed].ParamValue = 0;
			query.Parameters[Globals.SyncConst.Account.IsLocal].ParamValue = isLocal ? 1 : 0;
			query.Parameters[Globals.SyncConst.Account.MaxCredit].ParamValue = maxCreadit;
			// Open time is converted with ToLogDate from the server's local clock, not UTC.
			query.Parameters[Globals.SyncConst.Account.OpenTime].ParamValue = QuaneRen.Globals.DateTimeHelper.ToLogDate(DateTime.Now);
			query.Parameters[Globals.SyncConst.Account.SyncStatusFlag].ParamValue = 1;
			query.Parameters[Globals.SyncConst.UpdateNumField].ParamValue = updateNum;
			return query;
		}

		#endregion
    }
}
