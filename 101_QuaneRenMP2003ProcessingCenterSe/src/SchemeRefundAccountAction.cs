/*
 * Moves the sum of a scheme refund document onto one account of the client that owns the
 * document's discount card. ProcessAccountAction first calls document.Check(). Then, while holding
 * a lock on the database object, it reads and validates the document currency, the discount card,
 * the client's group, the joint payment scheme items, the sale area and its firm. It then opens a
 * client access context and, unless the document was already checked, returns early if the
 * document already exists. Inside a transaction it inserts one account document and hands the
 * scheme rows to ProcessAccounts. ProcessAccounts converts the sum for the first scheme row that
 * finds an account, changes that account's balance and writes one operation for it.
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
    /// Action извершения акции по расходу баллов лояльности с пластикого счёта
    /// </summary>
    [Serializable]
    sealed class SchemeRefundAccountAction : DocumentAction
    {
        /// <summary>
        /// The document is set once by the constructor and is never null after it; the process
        /// method and every query builder read their parameters from it.
        /// </summary>
        private SchemeRefundDocument document;



        // Конструктор действия извершения акции по рашзовыванию баллов лояльности
        public SchemeRefundAccountAction(
            SchemeRefundDocument document,
            bool checkedDocument,
            bool isRootServer)
            : base(checkedDocument, isRootServer)
        {
            // Rejecting null here lets ProcessAccountAction and the builders dereference the
            // document without checking it again.
            if (document == null) throw new ArgumentNullException();


            this.document = document;
        }



        // Обработчик выполнения действия
        protected override void ProcessAccountAction(
            IMPDataBase dataBase)
        {
            // Проверяем документ
            document.Check();

            // Получаем данные о карте и клиенте
            int clientID = 0;

            // The database object must also implement IMPDbCommandExecuter; otherwise this cast
            // throws InvalidCastException before any query runs.
            IMPDbCommandExecuter dbCommandExecuter =
                (IMPDbCommandExecuter)dataBase;

            // данные о токущей валюте
            string dcardID;
            // This holds the document currency rate; it is checked to be positive and is later
            // used as the numerator when the sum is converted into each scheme row's currency.
            decimal docCurrencyRate;

            // The whole read-check-write sequence runs under a lock on the shared database object,
            // so other actions that lock the same instance cannot interleave with it in this
            // process.
            lock (dataBase)
            {
                // Проверяем данные о валюте документа
                DataTable currencyDir = dataBase.GetDir(
                    BuildCurrencyQuery(), false);
                // An empty result means the document's CurrencyID does not exist, and nothing has
                // been written yet.
                if (currencyDir.Rows.Count == 0) throw new ProcessingException(
                    String.Format(CultureStrings.CurrencyNotFound, document.CurrencyID),
                    147016);


                // Only the first row is read, since the query is filtered by the single
                // CurrencyID.
                docCurrencyRate = Convert.ToDecimal(
                    currencyDir.Rows[0][SyncConst.Currency.CurrencyRate]);
                // A zero or negative rate is rejected up front because this rate scales every
                // converted sum in ProcessAccounts.
                if (docCurrencyRate <= 0) throw new ProcessingException(CultureStrings.InvalidCurrencyRate, 147039);


                // Проверяем дисконтную карту
                DataTable dCardDir = dataBase.GetDir(
                    BuildDCardQuery(), false);
                // The card is looked up by the code stored in the document, not by its ID.
                if (dCardDir.Rows.Count == 0) throw new ProcessingException(
                    String.Format(CultureStrings.DCardNotFound, document.DCardCode),
                    147020);


                // A card whose IsPayment flag is 0 cannot be used for this operation.
                if (Convert.ToInt32(
                    dCardDir.Rows[0][SyncConst.DCard.IsPayment]) == 0) throw new ProcessingException(
                    String.Format(CultureStrings.DCardIsNotPayment, document.DCardCode),
                    147021);


                // Any non-zero Locked value rejects the card.
                if (Convert.ToInt32(dCardDir.Rows[0][SyncConst.DCard.Locked]) != 0)
                    throw new ProcessingException(
                    String.Format(CultureStrings.DCardIsLocked, document.DCardCode),
                    147022);


                // Определяем клиента
                clientID = Convert.ToInt32(
                    dCardDir.Rows[0][SyncConst.DCard.ClntID]);

                // The card ID is kept as a string and is written into the account document created
                // later.
                dcardID = Convert.ToString(
                    dCardDir.Rows[0][SyncConst.DCard.DCardID]);


                // Определяем статус клиента
                object scalar = dbCommandExecuter.GetScalar(
                    BuildClientGrpIDQuery(clientID));
                // The first scalar is the client's group ID; a null or DBNull value means the
                // client has no row.
                if (scalar == null || scalar is DBNull) throw new ProcessingException(
                        String.Format(CultureStrings.ClientNotFound, clientID),
                        147011);


                // The group ID from the previous query is used to fetch the group type; a missing
                // type is reported with that group ID.
                object grpTypeScalar = dbCommandExecuter.GetScalar(
                    BuildClientGrpTypeIDQuery(Convert.ToInt32(scalar)));
                if (grpTypeScalar == null || grpTypeScalar is DBNull) throw new ProcessingException(
                        String.Format(CultureStrings.ClientGrpNotFound, scalar),
                        147018);


                TypeConverter.ToClientGrpType(
                    Convert.ToInt32(grpTypeScalar));


                // Проверяем состав объединенной платёжной схемы 
                DataTable dir = dataBase.GetDir(
                    BuildJointPaymentSchemeItemsQuery(), false);
                // A scheme with no items is rejected here, so the loop in ProcessAccounts always
                // sees at least one row.
                if (dir.Rows.Count == 0) throw new ProcessingException(
                    String.Format(CultureStrings.PaymentSchemeIsEmpty, document.PaymentSchemeID),
                    147023);


                // Проверяем торговую точку
                DataTable sareaDir = dataBase.GetDir(
                    BuildSAreaQuery(), false);
                // The sale area must exist because its FirmID drives the firm lookup below.
                if (sareaDir.Rows.Count == 0) throw new ProcessingException(
                    String.Format(CultureStrings.SAreaNotFound, document.SAreaID),
                    147024);


                // Определяем фирму
                int firmID = Convert.ToInt32(
                    sareaDir.Rows[0][SyncConst.SArea.FirmID]);

                // The firm ID comes from the sale area row, not from the document.
                DataTable firmDir = dataBase.GetDir(
                    BuildFirmQuery(firmID), false);
                if (firmDir.Rows.Count == 0) throw new ProcessingException(
                    String.Format(CultureStrings.FirmNotFound, firmID),
                    147025);


                // Определяем активность клуба
                DataTable lcDir = null;
                bool lcActive = false;
                // A DBNull LoyaltyClubID leaves lcActive false, and the club query is skipped
                // entirely.
                if (!(firmDir.Rows[0][SyncConst.Firm.LoyaltyClubID] is DBNull))
                {
                    int loyaltyClubID = Convert.ToInt32(
                        firmDir.Rows[0][SyncConst.Firm.LoyaltyClubID]);

                    // Получаем клуб
                    lcDir = dataBase.GetDir(
                        BuildLoyaltyClubQuery(loyaltyClubID), false);

                    // lcActive becomes true only when the club row is actually found, not merely
                    // when the firm refers to one.
                    if (lcDir.Rows.Count != 0)
                    {
                        lcActive = true;
                    }
                }


                if (lcActive)
                {
                    Convert.ToInt32(
                        lcDir.Rows[0][SyncConst.LoyaltyClub.AccumAccountTypeID]);
                }


                // Создаем блокировку доступа к клиенту
                ClientAccountsAccessContext accessContext =
                    new ClientAccountsAccessContext(clientID);
                // The access context is disposed in the finally block on every path, including the
                // early return for an existing document and any exception.
                try
                {
                    // Выполняем проверки на повторный вызов действия
                    if (!this.CheckedDocument)
                    {
                        // Проверяем, существует ли документ
                        object docID = dbCommandExecuter.GetScalar(
                            BuildIsDocExistsQuery(document.DocID));

                        // Any non-null, non-DBNull result means a document with this DocID is
                        // already stored, so the method returns without writing anything; this
                        // makes a repeated call with the same document a no-op.
                        if (docID != null && !(docID is DBNull)) return;
                    }


                    // Создаем транзакцию
                    TransactionContext transactionContext =
                        new TransactionContext(dataBase);
                    // Commit is reached only after the document insert and ProcessAccounts both
                    // succeed; on an exception the context is disposed without Commit being
                    // called.
                    try
                    {
                        // Создаем документ
                        dbCommandExecuter.ExecuteNonQuery(BuildCreateAccountDocQuery(
                            dcardID, docCurrencyRate));


                        // список счетов
                        ProcessAccounts(dataBase, dir, clientID, docCurrencyRate);


                        // Подверждаем транзакцию
                        transactionContext.Commit();
                    }
                    finally
                    {
                        // Dispose runs after Commit as well as after a failure.
                        if (transactionContext != null)
                            transactionContext.Dispose();
                    }
                }
                finally
                {
                    if (accessContext != null) accessContext.Dispose();
                }
            }
        }


        /// <summary>
        /// Движем по счетам.
        /// </summary>
        /// <param name="dataBase">данные</param>
        /// <param name="paymentSchemeDir"></param>
        /// <param name="clientID">ИД клиента</param>
        /// <param name="docCurrencyRate">Курс валюты документа</param>
        private void ProcessAccounts(IMPDataBase dataBase,
            DataTable paymentSchemeDir,
            int clientID,
            decimal docCurrencyRate)
        {
            // The scheme rows are those of the joint payment scheme, in the order the query
            // returned them. Each iteration looks for one opened, active account matching that
            // row's type and currency. The first row that finds one is processed, and the method
            // returns right after it.
            IMPDbCommandExecuter commandExecuter = (IMPDbCommandExecuter)dataBase;

            // работаем по платёжной схеме
            for (int i = 0; i < paymentSchemeDir.Rows.Count; i++)
            {
                // This stays 0 unless a root server updates a global account; it is passed to the
                // balance update query.
                long globalUpdateNum = 0;
                // Only the last scheme row treats "no account found" as an error; earlier rows
                // without an account just move on to the next row.
                bool last = (i == paymentSchemeDir.Rows.Count - 1);


                #region проерка валюты платёжной схемы

                // The scheme rows carry their currency ID and rate, so each row can use a
                // different currency from the document.
                int currencyID = Convert.ToInt32(
                    paymentSchemeDir.Rows[i][SyncConst.Currency.CurrencyID]);

                // курс валюты из платёжной схемы
                decimal currencyRate = Convert.ToDecimal(
                    paymentSchemeDir.Rows[i][SyncConst.Currency.CurrencyRate]);

                // This check guarantees that the later division by currencyRate never divides by
                // zero or by a negative rate.
                if (currencyRate <= 0) throw new ProcessingException(
                        CultureStrings.InvalidCurrencyRate,
                        147039);

                #endregion


                // Получаем тип счета
                int accountTypeID = Convert.ToInt32(
                    paymentSchemeDir.Rows[i][SyncConst.AccountType.AccountTypeID]);

                // The row's AccountTypeValue decides below whether the account balance is
                // decreased (Increase) or increased (any other value).
                AccountTargetType accountTypeValue = TypeConverter.ToAccountType(
                    Convert.ToInt32(paymentSchemeDir.Rows[i][SyncConst.AccountType.AccountTypeValue]));


                // поиск первого в списке локального счета, потом глобальный,
                // или if only global счёт был найден.

                PrepQuery findAccountSelectQuery = BuildFindOpenedActiveAccountQuery(
                    accountTypeID, currencyID, clientID);
                // The lookup is by account type, currency and client, so a client may have up to
                // one global and one local match.
                DataTable findAccountSelectDir = dataBase.GetDir(
                    findAccountSelectQuery, false);


                // For example, with three scheme rows, rows 0 and 1 may find nothing, but if row 2
                // also finds nothing the call fails with AccountSubNotEnoughMoney.
                if (findAccountSelectDir.Rows.Count == 0 &&
                    last)
                {
                    throw new ProcessingException(String.Format(
                        CultureStrings.AccountSubNotEnoughMoney, clientID), 147005);
                }


                // Если отобран хотябы один
                if (findAccountSelectDir.Rows.Count != 0)
                {
                    // результат выборки аккаунта
                    int localAccCount = 0;
                    // A row with IsLocal 0 is counted as global; any other value is counted as
                    // local.
                    int globalAccCount = 0;

                    // Подсчитываем глобальные и локальные счета
                    foreach (DataRow accountRow in findAccountSelectDir.Rows)
                    {
                        if (Convert.ToInt32(accountRow[SyncConst.Account.IsLocal]) == 0)
                        {
                            globalAccCount++;
                            continue;
                        }

                        localAccCount++;
                    }


                    // finding Account isn't right
                    if (globalAccCount > 1)
                    {
                        // More than one global match is ambiguous, so processing stops rather than
                        // picking one.
                        throw new ProcessingException(String.Format(CultureStrings.TooManySimilarGlobalAcounts, clientID),
                            147026);
                    }


                    // finding Account isn't right
                    if (localAccCount > 1)
                    {
                        // More than one local match is rejected in the same way as for global
                        // accounts.
                        throw new ProcessingException(String.Format(CultureStrings.TooManySimilarLocalAcounts, clientID),
                            147027);
                    }


                    // get Account


                    // по умолчанию -- первый
                    DataRow findAccountRow = findAccountSelectDir.Rows[0];


                    // если на сервере и отобрано 2, то берём локальный 
                    if (findAccountSelectDir.Rows.Count == 2)
                    {
                        // After the two count checks, two rows can only mean one global and one
                        // local account. The local one is chosen: if row 0 is global (IsLocal 0)
                        // row 1 is taken, otherwise row 0 is taken.
                        if (Convert.ToInt32(
                            findAccountSelectDir.Rows[0][SyncConst.Account.IsLocal]) == 0)
                        {
                            findAccountRow = findAccountSelectDir.Rows[1];
                        }
                        else
                        {
                            findAccountRow = findAccountSelectDir.Rows[0];
                        }
                    }


                    // текущий счет
                    bool accountIsLocal = (Convert.ToInt32(
                        findAccountRow[SyncConst.Account.IsLocal]) == 0) ? false : true;


                    // Обновляем UpdateNum
                    if (this.IsRootServer && !accountIsLocal)
                    {
                        // Резервируем и получаем номер обновления
                        commandExecuter.ExecuteNonQuery(
                            BuildReserveUpdateNumQuery(SyncConst.Account.TableName));
                        object updateNum = commandExecuter.GetScalar(
                            BuildSelectUpdateNumQuery(SyncConst.Account.TableName));

                        // The number is first reserved and then read back within the same
                        // transaction; it is used only for a global account on the root server.
                        globalUpdateNum = Convert.ToInt64(updateNum);
                    }
                    

                    // Account IDs are stored as two 64-bit halves and are passed to the update and
                    // operation queries as a pair.
                    long accountID1 = Convert.ToInt64(
                        findAccountRow[SyncConst.Account.AccountID1]);
                    long accountID2 = Convert.ToInt64(
                        findAccountRow[SyncConst.Account.AccountID2]);
                    decimal accountSum = Convert.ToDecimal(
                        findAccountRow[SyncConst.Account.AccountSum]);


                    // пересчитываем с курсом валюты
                    decimal transSum = document.DocSum * docCurrencyRate / currencyRate;
                    // The converted sum is rounded down to whole units. For example, DocSum 150.5
                    // with a document rate of 2 and a scheme rate of 3 gives 150.5 × 2 / 3 =
                    // 100.33, which becomes 100.
                    transSum = Math.Floor(transSum);
                    // A sum that rounds down to 0 is rejected. For example, DocSum 1, document
                    // rate 1 and scheme rate 2 gives 0.5, which floors to 0.
                    if (transSum == 0) throw new ProcessingException(CultureStrings.SchemeRefundSumTooLow, 147040);


                    // наращиваем или умьшаем
                    PrepQuery editQuery = null;
                    // For an Increase-type account the balance is decreased by transSum; for any
                    // other type it is increased.
                    if (accountTypeValue == AccountTargetType.Increase)
                    {
                        // A decrease is refused when the balance is below the converted sum. For
                        // example, a balance of 80 and a transSum of 100 fails, while a balance of
                        // 100 passes.
                        if (accountSum < transSum) throw new ProcessingException(CultureStrings.TransactionAccountSubZerro, 147006);

                        // The builder picks the query variant from IsRootServer and
                        // accountIsLocal.
                        editQuery = BuildDecreaseAccountSumQuery(accountID1,
                            accountID2, transSum, globalUpdateNum, accountIsLocal);
                    }
                    else
                    {
                        // The increase variant receives the same IDs, sum and update number as the
                        // decrease branch.
                        editQuery = BuildIncreaseAccountSumQuery(accountID1,
                            accountID2, transSum, globalUpdateNum, accountIsLocal);
                    }


                    // выполняем
                    commandExecuter.ExecuteNonQuery(editQuery);


                    // создаем операцию

                    Guid docTransID = document.DocID;
                    long accDocID1 = 0;
                    long accDocID2 = 0;
                    // The operation is linked to the account document inserted earlier through the
                    // same DocID halves.
                    GuidHelper.ToInt64(docTransID, out accDocID1, out accDocID2);


                    // DocTransSum keeps the original document sum, while TransSum holds the
                    // converted and floored amount in the account currency, together with the
                    // scheme rate used.
                    AccountTrans acctransRec = new AccountTrans();
                    acctransRec.AccountDocID1 = accDocID1;
                    acctransRec.AccountDocID2 = accDocID2;
                    acctransRec.AccountID1 = accountID1;
                    acctransRec.AccountID2 = accountID2;
                    acctransRec.ActionType = 0;
                    acctransRec.DocTransSum = document.DocSum;
                    // ItemOrder 1 matches TransItemsCount 1 in the account document, because only
                    // one operation is ever written.
                    acctransRec.ItemOrder = 1;
                    acctransRec.TransSum = transSum;
                    acctransRec.CurrencyRate = currencyRate;
                    acctransRec.UpdateNum = 0;


                    PrepQuery createAccountQuery = BuildCreateAccountTransQuery(acctransRec);


                    // выполняем
                    commandExecuter.ExecuteNonQuery(createAccountQuery);

                    // Returning here ensures that at most one scheme row moves money per document.
                    return;
                }
            }
        }


        #region Построение запросов

        /// <summary>
        /// Строит запрос получения информации о валюте документа
        /// </summary>
        /// <returns></returns>
        private PrepQuery BuildCurrencyQuery()
        {
            // Each builder takes a prepared query from a query builder and fills in named
            // parameters only; none of them run the query.
            PrepQuery query = AccountQueryBuilder.GetCurrencyDataQuery();

            // The currency is taken from the document, and the same CurrencyID is written into the
            // account document.
            query.Parameters[SyncConst.Currency.CurrencyID].ParamValue = document.CurrencyID;

            return query;
        }

        private PrepQuery BuildDCardQuery()
        {
            // The card query filters by DCardCode; the ID returned from it is used afterwards.
            PrepQuery query = ClientQueryBuilder.GetDCardByCodeQuery();

            query.Parameters[SyncConst.DCard.DCardCode].ParamValue = document.DCardCode;

            return query;
        }

        /// <summary>
        /// Строит запрос получения статуса клиента
        /// </summary>
        /// <returns></returns>
        private PrepQuery BuildClientGrpIDQuery(
            int clientID)
        {
            // The result of this query is the group ID, which is then passed to
            // BuildClientGrpTypeIDQuery.
            PrepQuery query = ClientQueryBuilder.GetClientGrpIDByClinetIDQuery();

            query.Parameters[SyncConst.Clnt.ClntID].ParamValue = clientID;

            return query;
        }


        /// <summary>
        /// Строит запрос на получение статуса клиента по ИД группы
        /// </summary>
        /// <param name="clientGrpID"></param>
        /// <returns></returns>
        private PrepQuery BuildClientGrpTypeIDQuery(
            int clientGrpID)
        {
            // The group ID here comes from the scalar returned by the client group query.
            PrepQuery query = ClientQueryBuilder.GetClientGrpTypeByGrpIDQuery();

            query.Parameters[SyncConst.ClntGrp.ClntGrpID].ParamValue = clientGrpID;

            return query;
        }

        /// <summary>
        /// Строит запрос получения объединенной платежной схемы
        /// </summary>
        /// <returns></returns>
        private PrepQuery BuildJointPaymentSchemeItemsQuery()
        {
            // This fetches the items of the document's PaymentSchemeID; ProcessAccounts reads
            // their currency, rate, account type and type value columns.
            PrepQuery query = AccountQueryBuilder.GetJointPaymentSchemeItemsQuery();

            query.Parameters[
                SyncConst.PaymentScheme.PaymentSchemeID].ParamValue = document.PaymentSchemeID;

            return query;
        }

        private PrepQuery BuildSAreaQuery()
        {
            // The sale area ID comes from the document.
            PrepQuery query = SystemQueryBuilder.GetSAreaQuery();

            query.Parameters[SyncConst.SArea.SAreaID].ParamValue = document.SAreaID;

            return query;
        }


        private PrepQuery BuildFirmQuery(
            int firmID)
        {
            // The firm ID argument is read from the sale area row.
            PrepQuery query = SystemQueryBuilder.GetFirmQuery();

            query.Parameters[SyncConst.Firm.FirmID].ParamValue = firmID;

            return query;
        }

        /// <summary>
        /// Строит запрос на получение клуба
        /// </summary>
        /// <returns></returns>
        private PrepQuery BuildLoyaltyClubQuery(
            int loyaltyClubID)
        {
            // The club ID argument comes from the firm row and is used only when it is not DBNull.
            PrepQuery query = SystemQueryBuilder.GetLoyaltyQuery();

            query.Parameters[
                SyncConst.LoyaltyClub.LoyaltyClubID].ParamValue = loyaltyClubID;

            return query;
        }

        /// <summary>
        /// Создает запрос создания документа
        /// </summary>
        /// <param name="dcardID">ИД дикарты</param>
        /// <param name="currencyRate">Курс валюты документа</param>
        /// <returns></returns>
        private PrepQuery BuildCreateAccountDocQuery(
            string dcardID,
            decimal currencyRate)
        {
            long accDocID1 = 0;
            long accDocID2 = 0;
            // The document Guid is converted into the two long key columns of the account
            // document.
            GuidHelper.ToInt64(document.DocID, out accDocID1, out accDocID2);

            PrepQuery query = AccountDocQueryBuilder.GetCreateAccountDocQuery();

            query.Parameters[SyncConst.AccountDoc.AccountDocID1].ParamValue = accDocID1;
            query.Parameters[SyncConst.AccountDoc.AccountDocID2].ParamValue = accDocID2;
            // The source and type values are enums stored as their integer values.
            query.Parameters[SyncConst.AccountDoc.AccountDocSource].ParamValue = (int)document.AccountDocSource;
            // The timestamp is the local DateTime.Now at the time the query is built, converted by
            // DateTimeHelper.ToLogDate.
            query.Parameters[SyncConst.AccountDoc.AccountDocTime].ParamValue = DateTimeHelper.ToLogDate(DateTime.Now);
            query.Parameters[SyncConst.AccountDoc.AccountDocType].ParamValue = (int)document.AccountDocType;
            query.Parameters[SyncConst.AccountDoc.CurrencyID].ParamValue = document.CurrencyID;
            query.Parameters[SyncConst.AccountDoc.CurrencyRate].ParamValue = currencyRate;
            query.Parameters[SyncConst.AccountDoc.DCardID].ParamValue = dcardID;
            query.Parameters[SyncConst.AccountDoc.DocSum].ParamValue = document.DocSum;
            // The account document has no parent document, so both halves of the parent ID are
            // DBNull.
            query.Parameters[SyncConst.AccountDoc.ParentDocID1].ParamValue = DBNull.Value;
            query.Parameters[SyncConst.AccountDoc.ParentDocID2].ParamValue = DBNull.Value;
            query.Parameters[SyncConst.AccountDoc.SAreaID].ParamValue = document.SAreaID;
            query.Parameters[SyncConst.AccountDoc.SystemID].ParamValue = document.SystemID;
            // This count agrees with the single operation ProcessAccounts writes.
            query.Parameters[SyncConst.AccountDoc.TransItemsCount].ParamValue = 1;
            // The document is inserted with update number 0.
            query.Parameters[SyncConst.UpdateNumField].ParamValue = 0;

            return query;
        }

        /// <summary>
        /// Строит запрос создания операции по счету
        /// </summary>
        /// <returns></returns>
        private PrepQuery BuildCreateAccountTransQuery(
            AccountTrans accountTrans)
        {
            // Every field is copied from the AccountTrans record assembled in ProcessAccounts.
            PrepQuery query = AccountDocQueryBuilder.GetCreateAccountTransQuery();

            query.Parameters[
                SyncConst.AccountTrans.AccountDocID1].ParamValue = accountTrans.AccountDocID1;
            query.Parameters[
                SyncConst.AccountTrans.AccountDocID2].ParamValue = accountTrans.AccountDocID2;
            query.Parameters[
                SyncConst.AccountTrans.AccountID1].ParamValue = accountTrans.AccountID1;
            query.Parameters[
                SyncConst.AccountTrans.AccountID2].ParamValue = accountTrans.AccountID2;
            // ActionType is cast to int before it is stored.
            query.Parameters[
                SyncConst.AccountTrans.ActionType].ParamValue = (int)accountTrans.ActionType;
            query.Parameters[
                SyncConst.AccountTrans.DocTransSum].ParamValue = accountTrans.DocTransSum;
            query.Parameters[
                SyncConst.AccountTrans.ItemOrder].ParamValue = accountTrans.ItemOrder;
            query.Parameters[
                SyncConst.AccountTrans.TransSum].ParamValue = accountTrans.TransSum;
            query.Parameters[
                SyncConst.AccountTrans.CurrencyRate].ParamValue = accountTrans.CurrencyRate;
            query.Parameters[
                SyncConst.UpdateNumField].ParamValue = accountTrans.UpdateNum;

            return query;
        }

        /// <summary>
        /// Построить зарос на увеличение суммы счета
        /// </summary>
        /// <param name="accountID1"></param>
        /// <param name="accountID2"></param>
        /// <param name="sum"></param>
        /// <param name="updateNum"></param>
        /// <param name="isLocal"></param>
        /// <returns></returns>
        private PrepQuery BuildIncreaseAccountSumQuery(
            long accountID1,
            long accountID2,
            decimal sum,
            long updateNum,
            bool isLocal)
        {
            PrepQuery query;
            // A non-root server working on a global account uses the plain sum query. Every other
            // case, including a root server working on a global account, uses the variant that
            // also sets a sync status flag.
            if (!IsRootServer && !isLocal)
            {
                query = AccountQueryBuilder.GetIncreaseAccountSumQuery();
            }
            else
            {
                // On a root server updating a global account, updateNum is the reserved number; in
                // other cases it is 0.
                query = AccountQueryBuilder.GetIncreaseAccountSumAndSyncStatusFlagQuery();
            }

            query.Parameters[SyncConst.Account.AccountID1].ParamValue = accountID1;
            query.Parameters[SyncConst.Account.AccountID2].ParamValue = accountID2;
            query.Parameters[SyncConst.Account.AccountSum].ParamValue = sum;
            query.Parameters[SyncConst.UpdateNumField].ParamValue = updateNum;

            return query;
        }

        /// <summary>
        /// Построить зарос на уменьшение суммы счета
        /// </summary>
        /// <param name="accountID1"></param>
        /// <param name="accountID2"></param>
        /// <param name="sum"></param>
        /// <param name="updateNum"></param>
        /// <param name="isLocal"></param>
        /// <returns></returns>
        private PrepQuery BuildDecreaseAccountSumQuery(
            long accountID1,
            long accountID2,
            decimal sum,
            long updateNum,
            bool isLocal)
        {
            PrepQuery query;
            // The choice of query variant follows the same rule as BuildIncreaseAccountSumQuery.
            if (!IsRootServer && !isLocal)
            {
                query = AccountQueryBuilder.GetDecreaseAccountSumQuery();
            }
            else
            {
                // The sync-flag variant is used for local accounts and for any account on a root
                // server.
                query = AccountQueryBuilder.GetDecreaseAccountSumAndSyncStatusFlagQuery();
            }

            query.Parameters[SyncConst.Account.AccountID1].ParamValue = accountID1;
            query.Parameters[SyncConst.Account.AccountID2].ParamValue = accountID2;
            query.Parameters[SyncConst.Account.AccountSum].ParamValue = sum;
            query.Parameters[SyncConst.UpdateNumField].ParamValue = updateNum;

            return query;
        }

        private PrepQuery BuildFindOpenedActiveAccountQuery(
            int accountTypeID,
            int currencyID,
            int clientID)
        {
            // The query returns opened, active accounts matching the type, currency and client;
            // ProcessAccounts expects at most one global and one local row.
            PrepQuery query = AccountQueryBuilder.GetFindOpenedActiveAccountByAKQuery();

            query.Parameters[SyncConst.Account.AccountTypeID].ParamValue = accountTypeID;
            query.Parameters[SyncConst.Account.CurrencyID].ParamValue = currencyID;
            query.Parameters[SyncConst.Account.ClntID].ParamValue = clientID;

            return query;
        }

        #endregion
    }
}
