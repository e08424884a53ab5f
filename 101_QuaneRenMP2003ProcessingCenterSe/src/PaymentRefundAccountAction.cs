/*
 * Processes a refund against an earlier payment document by sending the refunded amount back to
 * the accounts that payment touched. ProcessAccountAction loads and checks the payment, its
 * transactions, its accounts, its client and its currency, then rejects payments that already have
 * a cancel document. CreateAccountInfo builds one entry per payment transaction and adds up what
 * earlier refunds already returned to each account. ProcessAccounts spreads the new refund sum
 * over those entries, changes each account balance and returns one transaction per account. The
 * caller then writes the refund document and its transactions inside one TransactionContext and
 * commits only after every row has been written.
 */
using System;
using System.Data;
using System.Collections.Generic;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
    /// <summary>
    /// Обработка документа возврата платежа. 
    /// </summary>
    [Serializable]
    sealed internal class PaymentRefundAccountAction : DocumentAction
    {
        /// <summary>
        /// Документ.
        /// </summary>
        PaymentRefundDocument document;

        /// <summary>
        /// Инициализация обработчика документа.
        /// </summary>
        public PaymentRefundAccountAction(PaymentRefundDocument document, bool checkedDocument, bool isRootServer)
            : base(checkedDocument, isRootServer)
        {
            // A null document throws ArgumentNullException with no parameter name, so a handler
            // never exists without a document.
            if (document == null)
            {
                throw new ArgumentNullException();
            }
            this.document = document;
        }

        /// <summary>
        /// Обработка транзакций.
        /// </summary>
        protected override void ProcessAccountAction(IMPDataBase dataBase)
        {
            // The document's own Check runs before the database lock is taken, so a malformed
            // document fails without waiting for other actions.
            document.Check();
            // Every action that locks the same database object runs one at a time within this
            // process, so the read, check and write steps below do not interleave with each other.
            lock (dataBase)
            {
                IMPDbCommandExecuter commandExecuter = (IMPDbCommandExecuter)dataBase;
                PrepQuery query;
                
                // The payment being refunded is looked up by the document's PaymentDocID. Only the
                // first row is used, and an empty result ends processing with error 147031.
                DataTable dirDocToRefund = dataBase.GetDir(BuildDocToRefundQuery(), false);
                if (dirDocToRefund.Rows.Count == 0)
                {
                    throw new ProcessingException(CultureStrings.DocToRefundNotFound, 147031);
                }
                DataRow drDocToRefund = dirDocToRefund.Rows[0];
                // TransItemsCount, read from the payment row, is the number of transaction rows
                // the payment must have. It is compared with the rows loaded a few lines below.
                int reqItemsCount = Convert.ToInt32(drDocToRefund[SyncConst.AccountDoc.TransItemsCount]);
                int currencyID = Convert.ToInt32(drDocToRefund[SyncConst.AccountDoc.CurrencyID]);
                decimal currencyRate = Convert.ToDecimal(drDocToRefund[SyncConst.AccountDoc.CurrencyRate]);
                decimal paymentDocSum = Convert.ToDecimal(drDocToRefund[SyncConst.AccountDoc.DocSum]);

                // The payment's currency must still be returned by the currency query. A null or
                // DBNull scalar means it is gone, and the error message carries the currency ID.
                object scalar = commandExecuter.GetScalar(BuildIsCurrencyAliveQuery(currencyID));
                if (scalar == null || scalar is DBNull)
                {
                    throw new ProcessingException(String.Format(CultureStrings.CurrencyNotFound, currencyID), 147016);
                }
                // This first check ignores earlier refunds. ProcessAccounts repeats it with
                // earlier refunds added, so both checks are needed.
                if (document.DocSum > paymentDocSum)
                {
                    throw new ProcessingException(CultureStrings.DocToRefundBigSum, 147034);
                }

                DataTable dirTransToRefund = dataBase.GetDir(BuildTransToRefundQuery(), false);
                // A payment whose stored transaction count differs from the rows actually found is
                // treated as incomplete, and no refund is made (error 147032).
                if (reqItemsCount != dirTransToRefund.Rows.Count)
                {
                    throw new ProcessingException(CultureStrings.DocToRefundNotComplete, 147032);
                }

                DataTable dirAccountToRefund = dataBase.GetDir(BuildAccountsToRefundQuery(), false);
                if (dirAccountToRefund.Rows.Count == 0)
                {
                    throw new ProcessingException(CultureStrings.AccountsToRefundNotFound, 147033);
                }
                // The client is taken from the first account row only, and that client must still
                // exist.
                int clientID = Convert.ToInt32(dirAccountToRefund.Rows[0][SyncConst.Account.ClntID]);
                scalar = commandExecuter.GetScalar(BuildIsClientAliveQuery(clientID));
                if (scalar == null || scalar is DBNull)
                {
                    throw new ProcessingException(String.Format(CultureStrings.AccountClientNotFound, clientID), 147011);
                }

                // The scope is first taken for the payment document and then, nested inside it,
                // for the client's accounts. The using statements dispose them in the reverse
                // order.
                using (DocumentAccessContext documentContext = new DocumentAccessContext(document.PaymentDocID))
                {
                    // The query result is passed through Convert.ToInt32 and read as a count. Any
                    // cancel document under this payment blocks the refund with error 147043.
                    int existsCancelDocs = Convert.ToInt32(commandExecuter.GetScalar(BuildIsCancelDocExists(document.PaymentDocID)));
                    if (existsCancelDocs > 0)
                    {
                        throw new ProcessingException(CultureStrings.CantRefundCanceledPayment, 147043);
                    }

                    // Earlier refunds of the same payment are read inside the document scope.
                    // ProcessAccounts uses them both for the sum limit and for the amounts already
                    // returned to each account.
                    DataTable dirPaymentRefundDoc = dataBase.GetDir(BuildPaymentRefundDocByParentQuery(), false);
                    using (ClientAccountsAccessContext accountContext = new ClientAccountsAccessContext(clientID))
                    {
                        // A document that has not been checked, and whose DocID already exists in
                        // the database, returns without error and without writing anything.
                        // Processing the same unchecked document again therefore changes nothing.
                        if (!CheckedDocument)
                        {
                            object docExists = commandExecuter.GetScalar(BuildIsDocExistsQuery(this.document.DocID));
                            if (docExists != null && !(docExists is DBNull))
                            {
                                return;
                            }
                        }

                        // Account balances change inside ProcessAccounts, and the document and
                        // transaction rows are inserted afterwards, all within this context.
                        // Commit is reached only when every step succeeds, and any exception
                        // thrown earlier skips it.
                        using (TransactionContext transactionContext = new TransactionContext(dataBase))
                        {
                            List<AccountTrans> accountTransCollection = ProcessAccounts(dataBase, dirTransToRefund, dirPaymentRefundDoc, currencyID, currencyRate, paymentDocSum, clientID);

                            // ProcessAccounts returns an empty list only when the amount to return
                            // is zero from the start, for example a DocSum of 0. Otherwise it
                            // either adds a transaction or throws.
                            if (accountTransCollection.Count == 0)
                            {
                                throw new ProcessingException(String.Format(CultureStrings.AccountSubNotEnoughMoney, clientID), 147005);
                            }

                            //Создание документа(родительский счет, транзакции учета)
                            commandExecuter.ExecuteNonQuery(BuildCreateAccountDocQuery(currencyID, currencyRate, accountTransCollection.Count));
                            foreach (AccountTrans accountTrans in accountTransCollection)
                            {
                                query = BuildCreateAccountTransQuery(accountTrans);
                                commandExecuter.ExecuteNonQuery(query);
                            }

                            transactionContext.Commit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Holds a snapshot of one payment transaction together with its account. It is filled by
        /// CreateAccountInfo and read by ProcessAccounts. AccountDocSumPaid and
        /// AccountDocSumReturned are in the payment document's currency, while AccountSum and
        /// CurrencyRate belong to the account.
        /// </summary>
        class AccountInfo
        {
            public long AccountID1;
            public long AccountID2;
            public bool IsLocal;
            public int CurrencyID;
            public decimal CurrencyRate;
            public AccountTargetType AccountType;
            public decimal MaxCredit;
            public decimal AccountSum;
            public decimal AccountSumPaid;
            public decimal AccountDocSumPaid;
            public decimal AccountDocSumReturned;
        }

        /// <summary>
        /// Checks earlier refunds, then walks the account entries in the order CreateAccountInfo
        /// produced and takes from each the part still returnable, until the refund sum is used up.
        /// Each entry that is used gets its balance changed at once, and the method returns the
        /// transactions for the caller to insert. Throws when an earlier refund is in another
        /// currency, when the sums exceed the payment, when a client account cannot cover its
        /// share, or when the sum cannot be fully placed.
        /// </summary>
        private List<AccountTrans> ProcessAccounts(IMPDataBase dataBase, DataTable dirPaymentTrans, DataTable dirPaymentRefundDoc, int paymentDocCurrencyID, decimal paymentDocCurrencyRate, decimal paymentDocSum, int clientID)
        {
            // The update counter is reserved at most once per call and shared by every non-local
            // account on the root server. These flags keep that state across loop passes.
            bool isCounterReserved = false;
            long reservedUpdNum = 0;
            decimal refundDocsSum = 0;
            IMPDbCommandExecuter commandExecuter = (IMPDbCommandExecuter)dataBase;

            //Проверка возвратов по платежу на валюту и сумму
            foreach (DataRow drPaymentRefundDoc in dirPaymentRefundDoc.Rows)
            {
                // Earlier refunds are summed and must all use the payment's currency; the first
                // mismatch throws.
                refundDocsSum += Convert.ToDecimal(drPaymentRefundDoc[SyncConst.AccountDoc.DocSum]);
                int refDocCurrencyID = Convert.ToInt32(drPaymentRefundDoc[SyncConst.AccountDoc.CurrencyID]);
                if (refDocCurrencyID != paymentDocCurrencyID)
                {
                    throw new ProcessingException(CultureStrings.InvalidPaymentRefundDocCurrency);
                }
            }
            // Worked example: a payment of 500 with earlier refunds of 200 allows a new refund of
            // at most 300, so a DocSum of 350 fails here with error 147034.
            if (paymentDocSum < (this.document.DocSum + refundDocsSum))
            {
                throw new ProcessingException(CultureStrings.DocToRefundBigSum, 147034);
            }

            //Создание информации о транзакциях на пополнение
            List<AccountInfo> accountInfoCollection = CreateAccountInfo(dataBase, dirPaymentTrans, dirPaymentRefundDoc);

            List<AccountTrans> accountTransCollection = new List<AccountTrans>();
            // Because of the check above, the difference is always at least DocSum, so after the
            // cap the remainder equals DocSum. With payment 500, refunds 200 and DocSum 150, the
            // remainder is 300 and is capped to 150.
            decimal docSumToReturnRemained = paymentDocSum - refundDocsSum;

            if (docSumToReturnRemained > this.document.DocSum)
            {
                docSumToReturnRemained = this.document.DocSum;
            }

            for (int i = 0; i < accountInfoCollection.Count; i++)
            {
                //создание транзакций учета на возврат
                if (docSumToReturnRemained == 0)
                {
                    // Once the full refund is placed, the remaining entries are not visited and
                    // their balances stay unchanged.
                    break;
                }

                long updNum = 0;
                AccountInfo info = accountInfoCollection[i];
                // What is still returnable on an entry is what the payment put there minus what
                // earlier refunds took back. Entries at zero or below are skipped, but their index
                // still counts toward ItemOrder.
                decimal docSumToReturn = info.AccountDocSumPaid - info.AccountDocSumReturned;
                if (docSumToReturn <= 0)
                {
                    continue;
                }

                // An entry gives no more than what is left to return. With 150 left and 100
                // returnable, it gives 100 and leaves 50 for the next entry.
                if (docSumToReturn > docSumToReturnRemained)
                {
                    docSumToReturn = docSumToReturnRemained;
                }

                //Проверка баланса транзакции
                if (info.AccountType == AccountTargetType.ClientAccount)
                {
                    // The account balance is converted into the payment currency and rounded down.
                    // For example, a balance of 50 at account rate 3 and payment rate 2 gives 75,
                    // so asking to take back 100 throws error 147006. Other account types skip
                    // this check.
                    decimal transSum = ((info.AccountSum * info.CurrencyRate) / paymentDocCurrencyRate);
                    transSum = Math.Floor(transSum);
                    if (transSum < docSumToReturn)
                    {
                        throw new ProcessingException(CultureStrings.TransactionAccountSubZerro, 147006);
                    }
                }

                //Высчитываем сумму транзакции сторо/дебет
                decimal transSum1 = ((docSumToReturn * paymentDocCurrencyRate) / info.CurrencyRate);
                // The amount in account currency is rounded down. Example: returning 100 at
                // payment rate 2 and account rate 3 gives 200 / 3 = 66.67, which becomes 66.
                transSum1 = Math.Floor(transSum1);
                if (transSum1 == 0)
                {
                    // A positive amount that rounds down to 0, for example 0.4, is raised to 1, so
                    // every recorded transaction moves at least one unit.
                    transSum1 = 1;
                }

                //Получение счетчика обновлений
                docSumToReturnRemained -= docSumToReturn;

                // On the root server, the first non-local account reserves an update number for
                // the account table and reads it back. Every later non-local account in this call
                // reuses that same number.
                if (IsRootServer && !info.IsLocal && !isCounterReserved)
                {
                    commandExecuter.ExecuteNonQuery(BuildReserveUpdateNumQuery(SyncConst.Account.TableName));
                    object updNumObj = commandExecuter.GetScalar(BuildSelectUpdateNumQuery(SyncConst.Account.TableName));
                    reservedUpdNum = Convert.ToInt64(updNumObj);

                    isCounterReserved = true;
                }

                // Local accounts, and all accounts on a non-root server, pass an update number of
                // 0 to the balance queries.
                if (IsRootServer && !info.IsLocal)
                {
                    updNum = reservedUpdNum;
                }


                //Резервирование счета
                PrepQuery query;
                // Client accounts have their balance reduced by the rounded amount; accounts of
                // any other type have it increased.
                if (info.AccountType == AccountTargetType.ClientAccount)
                {
                    query = BuildDecreaseAccountSumQuery(info.AccountID1, info.AccountID2, transSum1, updNum, info.IsLocal);
                }
                else
                {
                    query = BuildIncreaseAccountSumQuery(info.AccountID1, info.AccountID2, transSum1, updNum, info.IsLocal);
                }
                commandExecuter.ExecuteNonQuery(query);

                //Формирование типа проводки
                AccountTrans accountTrans = new AccountTrans();
                // Every transaction carries the ID pair of the new refund document, which is the
                // ID written by BuildCreateAccountDocQuery.
                GuidHelper.ToInt64(this.document.DocID, out accountTrans.AccountDocID1, out accountTrans.AccountDocID2);
                accountTrans.AccountID1 = info.AccountID1;
                accountTrans.AccountID2 = info.AccountID2;
                accountTrans.ActionType = AccountActionType.Payment;
                accountTrans.DocTransSum = docSumToReturn;
                // ItemOrder is the index in the reversed list built by CreateAccountInfo, so
                // skipped entries leave gaps in the numbering.
                accountTrans.ItemOrder = i;
                accountTrans.TransSum = transSum1;
                accountTrans.CurrencyRate = info.CurrencyRate;
                accountTrans.UpdateNum = 0; //главный сервер сам расставляет счетчики

                accountTransCollection.Add(accountTrans);
            }

            // A non-zero remainder means the accounts together had less returnable than the refund
            // asked for. The call throws after balances have already been changed, and the caller
            // never reaches Commit.
            if (docSumToReturnRemained != 0)
            {
                string error = string.Format("Payment refund calculation error: invalid docSumToReturnRemained:{0}", docSumToReturnRemained);
                throw new ProcessingException(error);
            }

            return accountTransCollection;
        }

        /// <summary>
        /// Builds one entry per payment transaction, checks that each linked account exists, is
        /// open and is not blocked, and that its currency is still present. It then adds to each
        /// entry the sums that earlier refunds returned to that account.
        /// </summary>
        List<AccountInfo> CreateAccountInfo(IMPDataBase dataBase, DataTable dirPaymentTrans, DataTable dirPaymentRefundDoc)
        {
            IMPDbCommandExecuter commandExecuter = (IMPDbCommandExecuter)dataBase;

            List<AccountInfo> accountInfoCollection = new List<AccountInfo>();
            // Payment transactions are read from last to first, so the refund allocation in
            // ProcessAccounts starts with the account paid last.
            for (int i = dirPaymentTrans.Rows.Count - 1; i >= 0; i--)
            {
                AccountInfo info = new AccountInfo();

                DataRow drTrans = dirPaymentTrans.Rows[i];
                info.AccountID1 = Convert.ToInt64(drTrans[SyncConst.AccountTrans.AccountID1]);
                info.AccountID2 = Convert.ToInt64(drTrans[SyncConst.AccountTrans.AccountID2]);
                info.AccountSumPaid = Convert.ToDecimal(drTrans[SyncConst.AccountTrans.TransSum]);
                info.AccountDocSumPaid = Convert.ToDecimal(drTrans[SyncConst.AccountTrans.DocTransSum]);
                info.CurrencyRate = Convert.ToDecimal(drTrans[SyncConst.AccountTrans.CurrencyRate]);
                // Starts at zero and is raised only by the loop over earlier refund documents
                // below.
                info.AccountDocSumReturned = 0;

                //вытягивание данных счета, на который была проведена транзакция
                DataTable dirAccount = dataBase.GetDir(BuildGetAccountByIDQuery(info.AccountID1, info.AccountID2), false);
                if (dirAccount.Rows.Count == 0)
                {
                    throw new ProcessingException(CultureStrings.TransPaymentLinkedAccountNotFound, 147002);
                }
                DataRow drAccount = dirAccount.Rows[0];
                if (Convert.ToInt32(drAccount[SyncConst.Account.IsClosed]) != 0)
                {
                    throw new ProcessingException(CultureStrings.TransPaymentLinkedAccountIsClosed, 147003);
                }
                if (Convert.ToInt32(drAccount[SyncConst.Account.IsBlocked]) != 0)
                {
                    throw new ProcessingException(CultureStrings.TransPaymentLinkedAccountIsBlocked, 147004);
                }

                info.IsLocal = Convert.ToInt32(drAccount[SyncConst.Account.IsLocal]) != 0;
                // The account type decides in ProcessAccounts both the balance check and whether
                // the balance goes down or up.
                info.AccountType = GetAccountType(dataBase, dirAccount);
                info.CurrencyID = Convert.ToInt32(drAccount[SyncConst.Account.CurrencyID]);
                info.MaxCredit = Convert.ToDecimal(drAccount[SyncConst.Account.MaxCredit]);
                info.AccountSum = Convert.ToDecimal(drAccount[SyncConst.Account.AccountSum]);

                object currency = commandExecuter.GetScalar(BuildIsCurrencyAliveQuery(info.CurrencyID));
                if (currency == null || currency is DBNull)
                {
                    throw new ProcessingException(String.Format(CultureStrings.CurrencyNotFound, info.CurrencyID), 147016);
                }

                accountInfoCollection.Add(info);
            }

            // For each earlier refund, its transactions are loaded, and their count must match its
            // TransItemsCount and must not be zero, or error 147009 is thrown.
            for (int i = dirPaymentRefundDoc.Rows.Count - 1; i >= 0; i--)
            {
                DataRow drDoc = dirPaymentRefundDoc.Rows[i];
                long paymentRefundDoc1 = Convert.ToInt64(drDoc[SyncConst.AccountDoc.AccountDocID1]);
                long paymentRefundDoc2 = Convert.ToInt64(drDoc[SyncConst.AccountDoc.AccountDocID2]);
                long transItemsCount = Convert.ToInt32(drDoc[SyncConst.AccountDoc.TransItemsCount]);

                DataTable dirTrans = dataBase.GetDir(BuildTransByDocIDQuery(paymentRefundDoc1, paymentRefundDoc2), false);
                if (transItemsCount != dirTrans.Rows.Count || transItemsCount == 0)
                {
                    throw new ProcessingException(CultureStrings.TransPaymentRefundNotComplete, 147009);
                }

                foreach (DataRow drTrans in dirTrans.Rows)
                {
                    long accountID1 = Convert.ToInt64(drTrans[SyncConst.AccountTrans.AccountID1]);
                    long accountID2 = Convert.ToInt64(drTrans[SyncConst.AccountTrans.AccountID2]);
                    decimal docTransSum = Convert.ToDecimal(drTrans[SyncConst.AccountTrans.DocTransSum]);

                    AccountInfo accountInfo = null;
                    // Matching uses the account ID pair and stops at the first hit. If the payment
                    // touched the same account twice, all returned sums go to the first matching
                    // entry.
                    foreach (AccountInfo info in accountInfoCollection)
                    {
                        if (info.AccountID1 == accountID1 && info.AccountID2 == accountID2)
                        {
                            accountInfo = info;
                            break;
                        }
                    }

                    if (accountInfo == null)
                    {
                        // A refund transaction pointing at an account that the payment never
                        // touched throws.
                        throw new ProcessingException(CultureStrings.PaymentRefundLinkedToInvalidAccount);
                    }
                    accountInfo.AccountDocSumReturned += docTransSum;
                }
            }


            return accountInfoCollection;
        }

        /// <summary>
        /// Reads AccountTypeID from the first row of the account table, loads that type and
        /// converts its stored value with TypeConverter. A missing type throws error 147017 with
        /// the type ID.
        /// </summary>
        AccountTargetType GetAccountType(IMPDataBase dataBase, DataTable dirAccount)
        {
            int accountTypeID = Convert.ToInt32(dirAccount.Rows[0][SyncConst.Account.AccountTypeID]);

            DataTable dirAccountType = dataBase.GetDir(BuildAccountTypeQuery(accountTypeID), false);
            if (dirAccountType.Rows.Count == 0)
            {
                throw new ProcessingException(String.Format(CultureStrings.AccountTypeNotFound, accountTypeID), 147017);
            }
            return TypeConverter.ToAccountType(Convert.ToInt32(dirAccountType.Rows[0][SyncConst.AccountType.AccountTypeValue]));
        }

        /// <summary>
        /// Создает запрос для проверки существования указанного клиента.
        /// </summary>
        PrepQuery BuildIsClientAliveQuery(int clientID)
        {
            // Each Build method takes a prepared query from a query builder and fills in only its
            // parameters, so the SQL itself lives in those builders.
            PrepQuery query = ClientQueryBuilder.GetIsClientAliveQuery();
            query.Parameters[SyncConst.Clnt.ClntID].ParamValue = clientID;
            return query;
        }

        private PrepQuery BuildIsCurrencyAliveQuery(int currencyID)
        {
            PrepQuery query = AccountQueryBuilder.GetIsCurrencyAliveQuery();
            query.Parameters[SyncConst.Currency.CurrencyID].ParamValue = currencyID;
            return query;
        }
        /// <summary>
        /// Selects the payment document by its ID pair, which GuidHelper.ToInt64 derives from the
        /// PaymentDocID Guid.
        /// </summary>
        private PrepQuery BuildDocToRefundQuery()
        {
            long paymentDoc1 = 0, paymentDoc2 = 0;
            GuidHelper.ToInt64(this.document.PaymentDocID, out paymentDoc1, out paymentDoc2);

            PrepQuery query = AccountDocQueryBuilder.GetAccountDocByIDQuery();
            query.Parameters[SyncConst.AccountDoc.AccountDocID1].ParamValue = paymentDoc1;
            query.Parameters[SyncConst.AccountDoc.AccountDocID2].ParamValue = paymentDoc2;

            return query;
        }
        /// <summary>
        /// Used for earlier refund documents. It runs the same query as BuildTransToRefundQuery,
        /// but with the caller's ID pair.
        /// </summary>
        private PrepQuery BuildTransByDocIDQuery(long accountDocID1, long accountDocID2)
        {
            PrepQuery query = AccountDocQueryBuilder.GetAccountTransByDocIDQuery();
            query.Parameters[SyncConst.AccountDoc.AccountDocID1].ParamValue = accountDocID1;
            query.Parameters[SyncConst.AccountDoc.AccountDocID2].ParamValue = accountDocID2;

            return query;
        }

        /// <summary>
        /// Selects the payment's own transactions. Their count is compared with the payment's
        /// TransItemsCount.
        /// </summary>
        private PrepQuery BuildTransToRefundQuery()
        {
            long paymentDoc1 = 0, paymentDoc2 = 0;
            GuidHelper.ToInt64(this.document.PaymentDocID, out paymentDoc1, out paymentDoc2);

            PrepQuery query = AccountDocQueryBuilder.GetAccountTransByDocIDQuery();
            query.Parameters[SyncConst.AccountDoc.AccountDocID1].ParamValue = paymentDoc1;
            query.Parameters[SyncConst.AccountDoc.AccountDocID2].ParamValue = paymentDoc2;

            return query;
        }

        /// <summary>
        /// Selects the accounts referenced by the payment's transactions; the client ID is read
        /// from the first of them.
        /// </summary>
        private PrepQuery BuildAccountsToRefundQuery()
        {
            long paymentDoc1 = 0, paymentDoc2 = 0;
            GuidHelper.ToInt64(this.document.PaymentDocID, out paymentDoc1, out paymentDoc2);

            PrepQuery query = AccountDocQueryBuilder.GetAccountsByDocTransQuery();
            query.Parameters[SyncConst.AccountDoc.AccountDocID1].ParamValue = paymentDoc1;
            query.Parameters[SyncConst.AccountDoc.AccountDocID2].ParamValue = paymentDoc2;

            return query;
        }

        /// <summary>
        /// Earlier refund documents are found by their parent ID, which is the payment document.
        /// </summary>
        private PrepQuery BuildPaymentRefundDocByParentQuery()
        {
            long paymentDoc1 = 0, paymentDoc2 = 0;
            GuidHelper.ToInt64(this.document.PaymentDocID, out paymentDoc1, out paymentDoc2);

            PrepQuery query = AccountDocQueryBuilder.GetPaymentRefundDocByParentQuery();
            query.Parameters[SyncConst.AccountDoc.ParentDocID1].ParamValue = paymentDoc1;
            query.Parameters[SyncConst.AccountDoc.ParentDocID2].ParamValue = paymentDoc2;

            return query;
        }

        /// <summary>
        /// The refund document's parent is the payment, its time is the local current time passed
        /// through DateTimeHelper.ToLogDate, and its card ID is DBNull. Its TransItemsCount must
        /// equal the number of transaction rows the caller inserts afterwards.
        /// </summary>
        private PrepQuery BuildCreateAccountDocQuery(int currencyID, decimal currencyRate, int transItemsCount)
        {
            long docID1 = 0, docID2 = 0;
            GuidHelper.ToInt64(document.DocID, out docID1, out docID2);

            long paymentDocID1 = 0, paymentDocID2 = 0;
            GuidHelper.ToInt64(this.document.PaymentDocID, out paymentDocID1, out paymentDocID2);

            PrepQuery query = AccountDocQueryBuilder.GetCreateAccountDocQuery();
            query.Parameters[SyncConst.AccountDoc.AccountDocID1].ParamValue = docID1;
            query.Parameters[SyncConst.AccountDoc.AccountDocID2].ParamValue = docID2;
            query.Parameters[SyncConst.AccountDoc.AccountDocSource].ParamValue = (int)document.AccountDocSource;
            query.Parameters[SyncConst.AccountDoc.AccountDocTime].ParamValue = DateTimeHelper.ToLogDate(DateTime.Now);
            query.Parameters[SyncConst.AccountDoc.AccountDocType].ParamValue = (int)document.AccountDocType;
            query.Parameters[SyncConst.AccountDoc.CurrencyID].ParamValue = currencyID;
            query.Parameters[SyncConst.AccountDoc.CurrencyRate].ParamValue = currencyRate;
            query.Parameters[SyncConst.AccountDoc.DCardID].ParamValue = DBNull.Value;
            query.Parameters[SyncConst.AccountDoc.DocSum].ParamValue = document.DocSum;
            query.Parameters[SyncConst.AccountDoc.ParentDocID1].ParamValue = paymentDocID1;
            query.Parameters[SyncConst.AccountDoc.ParentDocID2].ParamValue = paymentDocID2;
            query.Parameters[SyncConst.AccountDoc.SAreaID].ParamValue = document.SAreaID;
            query.Parameters[SyncConst.AccountDoc.SystemID].ParamValue = document.SystemID;
            query.Parameters[SyncConst.AccountDoc.TransItemsCount].ParamValue = transItemsCount;
            // The document is written with an update number of 0, the same as its transactions.
            query.Parameters[SyncConst.UpdateNumField].ParamValue = 0;

            return query;
        }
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
        PrepQuery BuildGetAccountByIDQuery(long accountID1, long accountID2)
        {
            PrepQuery query = AccountQueryBuilder.GetAccountByIDQuery();
            query.Parameters[SyncConst.Account.AccountID1].ParamValue = accountID1;
            query.Parameters[SyncConst.Account.AccountID2].ParamValue = accountID2;

            return query;
        }

        private PrepQuery BuildAccountTypeQuery(int accountTypeID)
        {
            PrepQuery query = AccountQueryBuilder.GetAccountTypeDataQuery();
            query.Parameters[SyncConst.AccountType.AccountTypeID].ParamValue = accountTypeID;
            return query;
        }

        /// <summary>
        /// A non-root server that changes a non-local account uses the plain increase query. In
        /// every other case the query that also sets the sync status flag is used.
        /// </summary>
        private PrepQuery BuildIncreaseAccountSumQuery(long accountID1, long accountID2, decimal sum, long updateNum, bool isLocal)
        {
            PrepQuery query;
            if (!IsRootServer && !isLocal)
            {
                query = AccountQueryBuilder.GetIncreaseAccountSumQuery();
            }
            else
            {
                query = AccountQueryBuilder.GetIncreaseAccountSumAndSyncStatusFlagQuery();
            }
            query.Parameters[SyncConst.Account.AccountID1].ParamValue = accountID1;
            query.Parameters[SyncConst.Account.AccountID2].ParamValue = accountID2;
            query.Parameters[SyncConst.Account.AccountSum].ParamValue = sum;
            query.Parameters[SyncConst.UpdateNumField].ParamValue = updateNum;

            return query;
        }

        /// <summary>
        /// Chooses between the two decrease queries using the same rule as
        /// BuildIncreaseAccountSumQuery.
        /// </summary>
        private PrepQuery BuildDecreaseAccountSumQuery(long accountID1, long accountID2, decimal sum, long updateNum, bool isLocal)
        {
            PrepQuery query;
            if (!IsRootServer && !isLocal)
            {
                query = AccountQueryBuilder.GetDecreaseAccountSumQuery();
            }
            else
            {
                query = AccountQueryBuilder.GetDecreaseAccountSumAndSyncStatusFlagQuery();
            }
            query.Parameters[SyncConst.Account.AccountID1].ParamValue = accountID1;
            query.Parameters[SyncConst.Account.AccountID2].ParamValue = accountID2;
            query.Parameters[SyncConst.Account.AccountSum].ParamValue = sum;
            query.Parameters[SyncConst.UpdateNumField].ParamValue = updateNum;

            return query;
        }

        /// <summary>
        /// Looks for cancel documents whose parent is the given document. ProcessAccountAction
        /// reads the result as a count.
        /// </summary>
        private PrepQuery BuildIsCancelDocExists(Guid parentDocID)
        {
            long parentDocID1 = 0, parentDocID2 = 0;
            GuidHelper.ToInt64(parentDocID, out parentDocID1, out parentDocID2);

            PrepQuery query = AccountDocQueryBuilder.GetIsCancelDocExistsByParentIDQuery();
            query.Parameters[SyncConst.AccountDoc.ParentDocID1].ParamValue = parentDocID1;
            query.Parameters[SyncConst.AccountDoc.ParentDocID2].ParamValue = parentDocID2;

            return query;
        }
    }
}
