namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	using System.Data;
	using QuaneRen.MP2003.DataProviders;
	using QuaneRen.MP2003.Globals;
	using QuaneRen.Globals;
	using QuaneRen.MP2003.ProcessingCenter.AccountManagement;

	/// <summary>
	/// Выполняет простую операцию со счетом клиента.
	/// </summary>
	internal sealed class SimpleAccountAction : DocumentAction
	{
		/// <summary>
		/// Документ, для операции.
		/// </summary>
		private SimpleActionDocument	document;

		/// <summary>
		/// Создает простую операцию по указанному документу.
		/// </summary>
		/// <param name="document">Документ.</param>
		/// <param name="checkedDocument">Указывает, проверен ли документ.</param>
		/// <param name="isRootServer">Указывает, является ли сервер корневым.</param>
		public SimpleAccountAction(AddDocument document, bool checkedDocument, bool isRootServer) : this((SimpleActionDocument)document, checkedDocument, isRootServer)
		{
		}
		/// <summary>
		/// Создает простую операцию по указанному документу.
		/// </summary>
		/// <param name="document">Документ.</param>
		/// <param name="checkedDocument">Указывает, проверен ли документ.</param>
		/// <param name="isRootServer">Указывает, является ли сервер корневым.</param>
		public SimpleAccountAction(SubDocument document, bool checkedDocument, bool isRootServer) : this((SimpleActionDocument)document, checkedDocument, isRootServer)
		{
		}
		/// <summary>
		/// Создает простую операцию по указанному документу.
		/// </summary>
		/// <param name="document">Документ.</param>
		/// <param name="checkedDocument">Указывает, проверен ли документ.</param>
		/// <param name="isRootServer">Указывает, является ли сервер корневым.</param>
		public SimpleAccountAction(AccountRefundDocument document, bool checkedDocument, bool isRootServer) : this((SimpleActionDocument)document, checkedDocument, isRootServer)
		{
		}
		/// <summary>
		/// Создает простую операцию по указанному документу.
		/// </summary>
		/// <param name="document">Документ.</param>
		/// <param name="checkedDocument">Указывает, проверен ли документ.</param>
		/// <param name="isRootServer">Указывает, является ли сервер корневым.</param>
		private SimpleAccountAction(SimpleActionDocument document, bool checkedDocument, bool isRootServer) : base(checkedDocument, isRootServer)
		{
			// The public constructors cast their argument to SimpleActionDocument, and casting a
			// null reference gives null. A null document therefore reaches this check and fails
			// here, not in the cast.
			if (document == null)
				throw new System.ArgumentNullException();

			// Every later query reads AccountID, DocID, DocSum, SAreaID and SystemID from this one
			// field. The action is bound to a single document for its whole life.
			this.document = document;
		}

		/// <summary>
		/// Выполняет после открытия транзакции, но до завершения.
		/// </summary>
		/// <param name="dataBase">База данных.</param>
		protected override void ProcessAccountAction(IMPDataBase dataBase)
		{
			// Document validation runs before the lock is taken, so an invalid document fails
			// without blocking other actions on the same database.
			document.Check();
			// The lock on the database object covers the lookups, the duplicate check and the
			// write. Two actions that share this object therefore never interleave, even though
			// the duplicate check runs before the transaction opens.
			lock (dataBase)
			{
				// The database object must also implement IMPDbCommandExecuter, otherwise this
				// cast throws before any check runs.
				IMPDbCommandExecuter dbCommandExecuter = (IMPDbCommandExecuter)dataBase;
				// This is assigned in both branches below. It starts as null only so that it is
				// definitely assigned.
				DataRow accountRow = null;
				// If the document already carries the account row, no database lookup is made.
				// That row must contain the ClntID, CurrencyID and AccountTypeID columns used
				// below. The balance checks later always re-read the full account row by ID.
				IAccountDataSupport accountDataSupport = document as IAccountDataSupport;
				// Without a supplied row, the account is looked up by the two halves of its ID. No
				// row produces error 147002, and only the first row is used.
				if (accountDataSupport == null)
				{
					//получаем счет по идентификатору счета.
					DataTable accountTable = dataBase.GetDir(BuildAccountFKByIDQuery(), false);
					//проверяем наличие счет c указанным идентификатором.
					if (accountTable.Rows.Count == 0)
						throw new ProcessingException(CultureStrings.AccountNotFound, 147002);
					//отнсимся к найденной строке, как к строке счета.
					accountRow = accountTable.Rows[0];
				}
				else
					accountRow = accountDataSupport.AccountRow;

				//получаем идентификатор клиента из строки счета.
				int ClientID = System.Convert.ToInt32(accountRow[SyncConst.Account.ClntID]);
				//выполняем проверку наличия клиента.
				object queryValue = dbCommandExecuter.GetScalar(BuildIsClientAliveQuery(ClientID));
				// A null result means the query returned no row, and DBNull means the column was
				// null. Both count as a missing client and give error 147011.
				if (queryValue == null || queryValue is System.DBNull)
					throw new ProcessingException(string.Format(CultureStrings.AccountClientNotFound, ClientID), 147011);

				//получаем идентификатор валюты из строки счета.
				int currencyID = System.Convert.ToInt32(accountRow[SyncConst.Account.CurrencyID]);
				//получаем строку валюты по идентификатору из счета.
				DataTable currencyTable = dataBase.GetDir(BuildCurrencyQuery(currencyID), false);
				//проверяем наличие валюты по идентификатору из счета.
				if (currencyTable.Rows.Count == 0)
					throw new ProcessingException(string.Format(CultureStrings.CurrencyNotFound, currencyID), 147016);
				//извлекаем курс валюты.
				decimal currencyRate = System.Convert.ToDecimal(currencyTable.Rows[0][SyncConst.Currency.CurrencyRate]);
				//проверяем курс валюты на корректность.
				if (currencyRate <= new decimal(0))
					throw new ProcessingException(CultureStrings.InvalidCurrencyRate, 147039);

				//получаем идентификатор типа счета из строки счета.
				int accountTypeID = System.Convert.ToInt32(accountRow[SyncConst.Account.AccountTypeID]);
				//получаем строку типа счета по идентификатору типа счета из строки счета.
				DataTable accountTypeTable = dataBase.GetDir(BuildAccountTypeQuery(accountTypeID), false);
				//проверяем наличие типа счета по идентификатору из строки счета.
				if (accountTypeTable.Rows.Count == 0)
					throw new ProcessingException(string.Format(CultureStrings.AccountTypeNotFound, accountTypeID), 147017);
				//получаем целевое значение из типа счета.
				AccountTargetType accountType = TypeConverter.ToAccountType(System.Convert.ToInt32(accountTypeTable.Rows[0][SyncConst.AccountType.AccountTypeValue]));

				//получаем доступ к счетам клиента.
				using (ClientAccountsAccessContext clientAccess = new ClientAccountsAccessContext(ClientID))
				{
					// A document already present in the database makes the method return without
					// error, so a repeated delivery of the same DocID changes nothing. This check
					// runs only for unchecked documents and sits outside the transaction; the
					// surrounding lock is what stops a second call on the same database object
					// from slipping in between the check and the insert.
					if (!CheckedDocument)
					{
						//получаем значение, определяющее наличие документа с указанным идентификатором.
						object isDocExistsValue = dbCommandExecuter.GetScalar(BuildIsDocExistsQuery(document.DocID));
						//если документ с указанным идентификатором существует.
						if (isDocExistsValue != null && !(isDocExistsValue is System.DBNull))
							//выводим из метода.
							return;
					}

					//создаем контекст транзакции.
					using (TransactionContext transaction = new TransactionContext(dataBase))
					{
						//выполняем команду вставки документа по счету.
						dbCommandExecuter.ExecuteNonQuery(BuildCreateAccountDocQuery(currencyID, currencyRate));
						//добавляем операцию по счету.
						ProcessAccounts(dataBase, accountType, currencyRate);
						//фиксируем транзакцию.
						transaction.Commit();
					}
				}
			}
		}

		/// <summary>
		/// Добавляет операцию по счету.
		/// </summary>
		/// <param name="dataBase">База данных.</param>
		/// <param name="accountType">Тип счета.</param>
		/// <param name="currencyRate">Курс валюты.</param>
		private void ProcessAccounts(IMPDataBase dataBase, AccountTargetType accountType, decimal currencyRate)
		{
			//получаем номер обновления.
			long updateNum = 0;
			//получаем исполнителя команд.
			IMPDbCommandExecuter dbCommandExecuter = (IMPDbCommandExecuter)dataBase;

			//получаем таблицу счета по его идентификатору.
			DataTable accountTable = dataBase.GetDir(BuildAccountByIDQuery(), false);
			//проверяем на наличие счета.
			if (accountTable.Rows.Count == 0)
				throw new ProcessingException(CultureStrings.AccountNotFound, 147002);
			//получаем строку счета.
			DataRow accountRow = accountTable.Rows[0];

			//извлекаем исходные данные.
			//определяем, закрыт ли счет.
			if (System.Convert.ToInt32(accountRow[SyncConst.Account.IsClosed]) != 0)
				throw new ProcessingException(CultureStrings.AccountIsClosed, 147003);
			//определяем, заблокирован ли счет.
			if (System.Convert.ToInt32(accountRow[SyncConst.Account.IsBlocked]) != 0)
				throw new ProcessingException(CultureStrings.AccountIsBlocked, 147004);
			//получаем идентификатор 1 для счета.
			long accountID1 = System.Convert.ToInt64(accountRow[SyncConst.Account.AccountID1]);
			//получаем идентификатор 2 для счета.
			long accountID2 = System.Convert.ToInt64(accountRow[SyncConst.Account.AccountID2]);
			//получаем идентификатор клиента.
			int ClientID = System.Convert.ToInt32(accountRow[SyncConst.Account.ClntID]);
			//получаем сумму счета.
			decimal accountSum = System.Convert.ToDecimal(accountRow[SyncConst.Account.AccountSum]);
			//проверяем, является ли счет кредитным счетом клиента.
			if (accountType == AccountTargetType.Client)
			{
				//получаем кредитную сумму счета.
				decimal maxCredit = System.Convert.ToDecimal(accountRow[SyncConst.Account.MaxCredit]);
				//рассчитываем остаток доступной кредитной суммы счета.
				accountSum = maxCredit - System.Convert.ToDecimal(accountRow[SyncConst.Account.AccountSum]);
			}
			//определяем, локальный счет или нет.
			bool isLocalAccount = (System.Convert.ToInt32(accountRow[SyncConst.Account.IsLocal]) == 0) ? false : true;

			//если это корневой сервер, и не локальный счет.
			if (IsRootServer && !isLocalAccount)
			{
				//обновляем зарезервированный номер обновлений.
				dbCommandExecuter.ExecuteNonQuery(BuildReserveUpdateNumQuery(SyncConst.Account.TableName));
				//выбираем зарезервированный номер обновлений.
				object queryValue = dbCommandExecuter.GetScalar(BuildSelectUpdateNumQuery(SyncConst.Account.TableName));
				//извлекаем номер обновления.
				updateNum = System.Convert.ToInt64(queryValue);
			}

			//получаем тип действия.
			AccountActionType actionType = AccountActionType.Subtract;
			//если это операция начисления.
			if (((AccountDocument)document).AccountDocType == AccountDocType.AddPaym)
				//выставляем, что это операция начисления.
				actionType = AccountActionType.Add;

			//получаем запрос, обновляющий сумму счета.
			PrepQuery accountUpdateQuery;
			//если это операция списания.
			if (actionType == AccountActionType.Subtract)
			{
				//если резерва хватает.
				if (accountSum >= document.DocSum)
				{
					//если счет кредитный.
					if (accountType == AccountTargetType.Client)
						//формируем запрос, обновляющий сумму кредитного счета.
						accountUpdateQuery = BuildIncreaseAccountSumQuery(updateNum, isLocalAccount);
					//если счет не кредитный.
					else
						//формируем запрос, обновляющий сумму счета.
						accountUpdateQuery = BuildDecreaseAccountSumQuery(updateNum, isLocalAccount);
				}
				//если резерва не хватает.
				else
					//выдаем сообщение о том, что баланс клиента отрицательный.
					throw new ProcessingException(string.Format(CultureStrings.AccountSubNotEnoughMoney, ClientID), 147005);
			}
			else
			{
				//если счет кредитный.
				if (accountType == AccountTargetType.Client)
				{
					//если текущей суммы счета не хватает.
					if (System.Convert.ToDecimal(accountRow[SyncConst.Account.AccountSum]) < document.DocSum)
						//выдаем сообщение о том, что сумма счета стала отрицательной.
						throw new ProcessingException(CultureStrings.TransactionAccountSubZerro, 147006);
					//формируем запрос, обновляющий сумму счета.
					accountUpdateQuery = BuildDecreaseAccountSumQuery(updateNum, isLocalAccount);
				}
				//если счет не кредитный.
				else
					//формируем запрос, обновляющий сумму счета.
					accountUpdateQuery = BuildIncreaseAccountSumQuery(updateNum, isLocalAccount);
			}
			//обновляем сумму счета.
			dbCommandExecuter.ExecuteNonQuery(accountUpdateQuery);

			//получаем идентификатор 1 для документа по счету.
			long accountDocID1 = 0;
			//получаем идентификатор 2 для документа по счету.
			long accountDocID2 = 0;
			//преобразуем идентификатор документа в формат БД.
			GuidHelper.ToInt64(document.DocID, out accountDocID1, out accountDocID2);
			//заполняем транзакцию по счету.
			AccountTrans accountTrans = new AccountTrans();
			// The transaction row uses the same DocID split as the document row inserted earlier,
			// and that shared split is what links the two rows. The insert runs inside the
			// caller's transaction, so a failure here also rolls back the document row and the
			// balance update.
			accountTrans.AccountDocID1 = accountDocID1;
			accountTrans.AccountDocID2 = accountDocID2;
			accountTrans.AccountID1 = accountID1;
			accountTrans.AccountID2 = accountID2;
			// The action type is Add only for AddPaym documents and Subtract for every other type.
			// The same value decides which balance query ran, so the logged row matches the change
			// made.
			accountTrans.ActionType = actionType;
			// There is a single item, so the document amount, the item amount and the applied
			// amount are all DocSum. The currency rate is stored with the row but is not
			// multiplied into any amount.
			accountTrans.DocTransSum = document.DocSum;
			// Item order 0 is the only item, which matches TransItemsCount = 1 written on the
			// document row.
			accountTrans.ItemOrder = 0;
			accountTrans.TransSum = document.DocSum;
			accountTrans.CurrencyRate = currencyRate;
			// The transaction row is written with update number 0, whatever number was reserved
			// for the account update.
			accountTrans.UpdateNum = 0;
			//создаем запрос, вставляющий транзакцию по счету.
			PrepQuery accountTransQuery = BuildCreateAccountTransQuery(accountTrans);
			//выполняем запрос, вставляющий транзакцию по счету.
			dbCommandExecuter.ExecuteNonQuery(accountTransQuery);
		}

		/// <summary>
		/// Формирует запрос, выбирающий счет по указанному идентификатору.
		/// </summary>
		/// <returns>Запрос, выбирающий счет по указанному идентификатору.</returns>
		private PrepQuery BuildAccountByIDQuery()
		{
			//получаем идентификатор 1 для счета.
			long accountID1 = 0;
			//получаем идентификатор 2 для счета.
			long accountID2 = 0;
			//преобразуем идентификатор счета в формат БД.
			GuidHelper.ToInt64(document.AccountID, out accountID1, out accountID2);
			//получаем запрос, выбирающий счет по указанному идентификатору.
			PrepQuery accountByIDQuery = AccountQueryBuilder.GetAccountByIDQuery();
			//выставляем параметры запроса.
			accountByIDQuery.Parameters[SyncConst.Account.AccountID1].ParamValue = accountID1;
			// The account ID is stored as two 64-bit halves, and both must be set for the lookup
			// to match a row.
			accountByIDQuery.Parameters[SyncConst.Account.AccountID2].ParamValue = accountID2;
			//возвращаем запрос, выбирающий счет по указанному идентификатору.
			return accountByIDQuery;
		}
		/// <summary>
		/// Формирует запрос, выбирающий тип счетов по указанному идентификатору.
		/// </summary>
		/// <param name="accountTypeID">Идентификатор типа счета.</param>
		/// <returns>Запрос, выбирающий тип счетов по указанному идентификатору.</returns>
		private PrepQuery BuildAccountTypeQuery(int accountTypeID)
		{
			//получаем запрос, выбирающий тип счетов по указанному идентификатору.
			PrepQuery accountTypeQuery = AccountQueryBuilder.GetAccountTypeDataQuery();
			//выставляем параметры запроса.
			accountTypeQuery.Parameters[SyncConst.AccountType.AccountTypeID].ParamValue = accountTypeID;
			//возвращаем запрос, выбирающий тип счетов по указанному идентификатору.
			return accountTypeQuery;
		}
		/// <summary>
		/// Формирует запрос, выбирающий идентификаторы клиента и валюты счета по указанному идентификатору.
		/// </summary>
		/// <returns>Запрос, выбирающий идентификаторы клиента и валюты счета по указанному идентификатору.</returns>
		private PrepQuery BuildAccountFKByIDQuery()
		{
			//получаем идентификатор 1 для счета.
			long accountID1 = 0;
			//получаем идентификатор 2 для счета.
			long accountID2 = 0;
			//преобразуем идентификатор счета в формат БД.
			GuidHelper.ToInt64(document.AccountID, out accountID1, out accountID2);
			//получаем запрос, выбирающий идентификаторы клиента и валюты счета по указанному идентификатору.
			PrepQuery accountFKByIDQuery = AccountQueryBuilder.GetAccountFKByIDQuery();
			//выставляем параметры запроса.
			accountFKByIDQuery.Parameters[SyncConst.Account.AccountID1].ParamValue = accountID1;
			// Same two-half split of AccountID as the full account lookup, so both queries refer
			// to one account.
			accountFKByIDQuery.Parameters[SyncConst.Account.AccountID2].ParamValue = accountID2;
			//возвращаем запрос, выбирающий идентификаторы клиента и валюты счета по указанному идентификатору.
			return accountFKByIDQuery;
		}
		/// <summary>
		/// Формирует запрос, определяющий, является ли клиент действующим.
		/// </summary>
		/// <param name="clientID">Идентификатор клиента.</param>
		/// <returns>Запрос, определяющий, является ли клиент действующим.</returns>
		private PrepQuery BuildIsClientAliveQuery(int clientID)
		{
			//получаем запрос, определяющий, является ли клиент действующим.
			PrepQuery isClientAliveQuery = ClientQueryBuilder.GetIsClientAliveQuery();
			//выставляем параметры запроса.
			isClientAliveQuery.Parameters[SyncConst.Clnt.ClntID].ParamValue = clientID;
			//возвращаем запрос, определяющий, является ли клиент действующим.
			return isClientAliveQuery;
		}
		/// <summary>
		/// Формирует запрос, создающий запись в БД о документе по счету.
		/// </summary>
		/// <param name="currencyID">Идентификатор валюты.</param>
		/// <param name="currencyRate">Значение валюты.</param>
		/// <returns>Запрос, создающий запись в БД о документе по счету.</returns>
		private PrepQuery BuildCreateAccountDocQuery(int currencyID, decimal currencyRate)
		{
			//получаем идентификатор 1 для документа по счету.
			long accountDocID1 = 0;
			//получаем идентификатор 2 для документа по счету.
			long accountDocID2 = 0;
			//преобразуем идентификатор документа в формат БД.
			GuidHelper.ToInt64(((AccountDocument)document).DocID, out accountDocID1, out accountDocID2);
			//получаем запрос, создающий запись в БД о документе по счету.
			PrepQuery createAccountDocQuery = AccountDocQueryBuilder.GetCreateAccountDocQuery();
			//выставляем параметры запроса.
			createAccountDocQuery.Parameters[SyncConst.AccountDoc.AccountDocID1].ParamValue = accountDocID1;
			// Both halves come from the same conversion of DocID that the duplicate check and the
			// transaction row use.
			createAccountDocQuery.Parameters[SyncConst.AccountDoc.AccountDocID2].ParamValue = accountDocID2;
			// The enum is stored as its integer value, so renumbering the enum would change the
			// meaning of rows already stored.
			createAccountDocQuery.Parameters[SyncConst.AccountDoc.AccountDocSource].ParamValue = (int)((AccountDocument)document).AccountDocSource;
			// The time written is the server's local clock at insert time, not any time carried by
			// the document.
			createAccountDocQuery.Parameters[SyncConst.AccountDoc.AccountDocTime].ParamValue = DateTimeHelper.ToLogDate(System.DateTime.Now);
			// The stored type is the same value that ProcessAccounts compares with AddPaym to
			// choose Add or Subtract.
			createAccountDocQuery.Parameters[SyncConst.AccountDoc.AccountDocType].ParamValue = (int)((AccountDocument)document).AccountDocType;
			createAccountDocQuery.Parameters[SyncConst.AccountDoc.CurrencyID].ParamValue = currencyID;
			// The rate recorded here is the one already checked to be greater than 0.
			createAccountDocQuery.Parameters[SyncConst.AccountDoc.CurrencyRate].ParamValue = currencyRate;
			// Simple documents are never tied to a card.
			createAccountDocQuery.Parameters[SyncConst.AccountDoc.DCardID].ParamValue = System.DBNull.Value;
			createAccountDocQuery.Parameters[SyncConst.AccountDoc.DocSum].ParamValue = document.DocSum;
			// Simple documents have no parent document, so both halves of the parent ID are null.
			createAccountDocQuery.Parameters[SyncConst.AccountDoc.ParentDocID1].ParamValue = System.DBNull.Value;
			createAccountDocQuery.Parameters[SyncConst.AccountDoc.ParentDocID2].ParamValue = System.DBNull.Value;
			createAccountDocQuery.Parameters[SyncConst.AccountDoc.SAreaID].ParamValue = document.SAreaID;
			createAccountDocQuery.Parameters[SyncConst.AccountDoc.SystemID].ParamValue = document.SystemID;
			// This count must agree with the single transaction row written by ProcessAccounts.
			createAccountDocQuery.Parameters[SyncConst.AccountDoc.TransItemsCount].ParamValue = 1;
			// The document row always starts with update number 0.
			createAccountDocQuery.Parameters[SyncConst.UpdateNumField].ParamValue = 0;
			//возвращаем запрос, создающий запись в БД о документе по счету.
			return createAccountDocQuery;
		}
		/// <summary>
		/// Формирует запрос, создающий запись в БД о транзакции по счету.
		/// </summary>
		/// <param name="accountTrans">Транзакция.</param>
		/// <returns>Запрос, создающий запись в БД о транзакции по счету.</returns>
		private PrepQuery BuildCreateAccountTransQuery(AccountTrans accountTrans)
		{
			//получаем запрос, создающий запись в БД о транзакции по счету.
			PrepQuery createAccountTransQuery = AccountDocQueryBuilder.GetCreateAccountTransQuery();
			//выставляем параметры запроса.
			createAccountTransQuery.Parameters[SyncConst.AccountTrans.AccountDocID1].ParamValue = accountTrans.AccountDocID1;
			createAccountTransQuery.Parameters[SyncConst.AccountTrans.AccountDocID2].ParamValue = accountTrans.AccountDocID2;
			createAccountTransQuery.Parameters[SyncConst.AccountTrans.AccountID1].ParamValue = accountTrans.AccountID1;
			createAccountTransQuery.Parameters[SyncConst.AccountTrans.AccountID2].ParamValue = accountTrans.AccountID2;
			// The action type is written as its integer value.
			createAccountTransQuery.Parameters[SyncConst.AccountTrans.ActionType].ParamValue = (int)accountTrans.ActionType;
			createAccountTransQuery.Parameters[SyncConst.AccountTrans.DocTransSum].ParamValue = accountTrans.DocTransSum;
			createAccountTransQuery.Parameters[SyncConst.AccountTrans.ItemOrder].ParamValue = accountTrans.ItemOrder;
			createAccountTransQuery.Parameters[SyncConst.AccountTrans.TransSum].ParamValue = accountTrans.TransSum;
			createAccountTransQuery.Parameters[SyncConst.AccountTrans.CurrencyRate].ParamValue = accountTrans.CurrencyRate;
			// The caller sets this value, and ProcessAccounts always passes 0.
			createAccountTransQuery.Parameters[SyncConst.UpdateNumField].ParamValue = accountTrans.UpdateNum;
			//возвращаем запрос, создающий запись в БД о транзакции по счету.
			return createAccountTransQuery;
		}
		/// <summary>
		/// Формирует запрос, увеличивающий сумму счета.
		/// </summary>
		/// <param name="updateNum">Номер обновления.</param>
		/// <param name="isLocal">true - если локальный, иначе false.</param>
		/// <returns>Запрос, увеличивающий сумму счета.</returns>
		private PrepQuery BuildIncreaseAccountSumQuery(long updateNum, bool isLocal)
		{
			//получаем идентификатор 1 для счета.
			long accountID1 = 0;
			//получаем идентификатор 2 для счета.
			long accountID2 = 0;
			//преобразуем идентификатор счета в формат БД.
			GuidHelper.ToInt64(document.AccountID, out accountID1, out accountID2);
			//создаем переменную, хранящую запрос, увеличивающий сумму счета.
			PrepQuery updateQuery;
			//если это не корневой сервер, и не локальный счет.
			if (!IsRootServer && !isLocal)
				//получаем запрос, увеличивающий сумму счета.
				updateQuery = AccountQueryBuilder.GetIncreaseAccountSumQuery();
			else
				//получаем запрос, увеличивающий сумму счета и выставляющий новый статус для него.
				updateQuery = AccountQueryBuilder.GetIncreaseAccountSumAndSyncStatusFlagQuery();
			//выставляем параметры запроса.
			updateQuery.Parameters[SyncConst.Account.AccountID1].ParamValue = accountID1;
			// This uses the same split of document.AccountID that located the account, so the
			// update targets the row whose closed, blocked and balance checks just passed.
			updateQuery.Parameters[SyncConst.Account.AccountID2].ParamValue = accountID2;
			// AccountSum carries the amount to add or subtract, not the new balance. For a client
			// account an Add is allowed only when MaxCredit minus AccountSum is at least DocSum.
			// For example, 1000 − 300 = 700 allows at most 700. A Subtract on a client account
			// requires AccountSum ≥ DocSum.
			updateQuery.Parameters[SyncConst.Account.AccountSum].ParamValue = document.DocSum;
			// The update number is 0 unless this is the root server and the account is not local;
			// in that case it is the number reserved just before.
			updateQuery.Parameters[SyncConst.UpdateNumField].ParamValue = updateNum;
			//возвращаем запрос, увеличивающий сумму счета.
			return updateQuery;
		}
		/// <summary>
		/// Формирует запрос, уменьшающий сумму счета.
		/// </summary>
		/// <param name="updateNum">Номер обновления.</param>
		/// <param name="isLocal">true - если локальный, иначе false.</param>
		/// <returns>Запрос, уменьшающий сумму счета.</returns>
		private PrepQuery BuildDecreaseAccountSumQuery(long updateNum, bool isLocal)
		{
			//получаем идентификатор 1 для счета.
			long accountID1 = 0;
			//получаем идентификатор 2 для счета.
			long accountID2 = 0;
			//преобразуем идентификатор счета в формат БД.
			GuidHelper.ToInt64(document.AccountID, out accountID1, out accountID2);
			//создаем переменную, хранящую запрос, уменьшающий сумму счета.
			PrepQuery updateQuery;
			//если это не корневой сервер, и не локальный счет.
			if (!IsRootServer && !isLocal)
				//получаем запрос, уменьшающий сумму счета.
				updateQuery = AccountQueryBuilder.GetDecreaseAccountSumQuery();
			else
				//получаем запрос, уменьшающий сумму счета и выставляющий новый статус для него.
				updateQuery = AccountQueryBuilder.GetDecreaseAccountSumAndSyncStatusFlagQuery();
			//выставляем параметры запроса.
			updateQuery.Parameters[SyncConst.Account.AccountID1].ParamValue = accountID1;
			// Same ID split as the lookup, so the decrease targets the account that was checked.
			updateQuery.Parameters[SyncConst.Account.AccountID2].ParamValue = accountID2;
			// The document amount is passed as the delta for the query to subtract.
			updateQuery.Parameters[SyncConst.Account.AccountSum].ParamValue = document.DocSum;
			// As in the increase query, the update number is non-zero only on the root server for
			// a non-local account.
			updateQuery.Parameters[SyncConst.UpdateNumField].ParamValue = updateNum;
			//возвращаем запрос, уменьшающий сумму счета.
			return updateQuery;
		}
		/// <summary>
		/// Формирует запрос, выбирающий курс валюты по указанному идентификатору.
		/// </summary>
		/// <param name="currencyID">Идентификатор валюты.</param>
		/// <returns>Запрос, выбирающий курс валюты по указанному идентификатору.</returns>
		private PrepQuery BuildCurrencyQuery(int currencyID)
		{
			//получаем запрос, выбирающий курс валюты по указанному идентификатору.
			PrepQuery currencyQuery = AccountQueryBuilder.GetCurrencyDataQuery();
			//выставляем параметры запроса.
			currencyQuery.Parameters[SyncConst.Currency.CurrencyID].ParamValue = currencyID;
			//возвращаем запрос, выбирающий курс валюты по указанному идентификатору.
			return currencyQuery;
		}
	}
}
