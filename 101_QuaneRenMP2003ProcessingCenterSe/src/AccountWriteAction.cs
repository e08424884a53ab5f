/*
 * Writes one client's synchronized accounts, account documents and document transactions to the
 * database in a single transaction. ProcessSyncAction first goes through the account rows: it
 * checks whether each account exists by its two-part ID and then runs either the insert or the
 * update prepared query. It then inserts each document that is not yet stored, together with all
 * of that document's transactions. Each prepared query is a field that is reused for every row, so
 * its Fill helper must run right before the query executes. The termination callback is checked
 * before each account row and each document.
 */
using System;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
    /// <summary>
    /// Carries one batch of sync data. All of its state is set by the constructor and read by
    /// ProcessSyncAction.
    /// </summary>
    internal sealed class AccountWriteAction : SyncAction
    {
        /// <summary>
        /// Used only to format the start and finish log messages.
        /// </summary>
        int clientID;
        /// <summary>
        /// May be null or empty, and then the account step is skipped. Its rows must have the
        /// columns that the Fill methods read by SyncConst.Account and SyncConst.AccountType names.
        /// </summary>
        DataTable accountDir;        
        /// <summary>
        /// Each pair holds a document and its transactions. The transactions are written only when
        /// their document is new.
        /// </summary>
        List<KeyValuePair<AccountDocSync, AccountTransSync[]>> accountDocList;
        /// <summary>
        /// Invoked on every read of IsTerminated.
        /// </summary>
        CheckTerminatedHandler checkTerminatedHandler;

        /// <summary>
        /// The field initializers build these prepared queries once per instance. A parameter keeps
        /// its last assigned value between executions, so each execution depends on the Fill call
        /// just before it.
        /// </summary>
        PrepQuery isAccountSyncExistsQuery = AccountQueryBuilder.IsAccountSyncExistsQuery();
        PrepQuery insertAccountSyncQuery = AccountQueryBuilder.GetCreateAccountSyncQuery();
        PrepQuery updateAccountSyncQuery = AccountQueryBuilder.UpdateAccountSyncAndSyncStatusFlagParamByIDQuery();

        /// <summary>
        /// These queries follow the same reuse rule: the existence check, then the document insert,
        /// then one transaction insert per item.
        /// </summary>
        PrepQuery isAccountDocSyncExistsQuery = AccountDocQueryBuilder.IsAccountDocSyncExistsQuery();
        PrepQuery insertAccountDocSyncQuery = AccountDocQueryBuilder.GetCreateAccountDocSyncQuery();
        PrepQuery insertAccountTransSyncQuery = AccountDocQueryBuilder.GetCreateAccountTransSyncQuery();                        

        public AccountWriteAction(int clientID, DataTable accountDir, 
            List<KeyValuePair<AccountDocSync, AccountTransSync[]>> accountDocList,
            CheckTerminatedHandler checkTerminatedHandler) 
        {
            this.clientID = clientID;
            this.accountDir = accountDir;
            this.accountDocList = accountDocList;                     
            this.checkTerminatedHandler = checkTerminatedHandler;
        }

        #region ISyncAction Members

        protected override void ProcessSyncAction(IMPDataBase dataBase)
        {
            // The cast requires the database object to also implement IMPDbCommandExecuter.
            // Otherwise an InvalidCastException is thrown before any lock or transaction starts.
            IMPDbCommandExecuter dbExecuter = (IMPDbCommandExecuter)dataBase;

            lock (dataBase) // Только одно сотрудничество за раз - иначе неверные параметры, откат и пр.!!!
            {
                // Accounts and documents share this one transaction, so either step failing stops
                // both before they reach Commit.
                using (TransactionContext context = new TransactionContext(dataBase))
                {
                    //Таблица счетов
                    if ((accountDir != null) && (accountDir.Rows.Count > 0))
                    {
                        string message = String.Format(CultureStrings.AccountWriteStarted, clientID);
                        Log.Write(message, Log.MessageType.Information, MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.AccountWrite));
                        DateTime time = DateTime.Now;

                        // Each row is written independently. For example, with three rows where
                        // one already exists, this loop runs two inserts and one update.
                        foreach (DataRow rowAccountSync in accountDir.Rows)
                        {
                            // This is polled once per row, before any query for that row. Throwing
                            // here leaves the using block without calling Commit.
                            if (IsTerminated)
                                throw new AbortException(CultureStrings.OperationAborted);

                            FillIsAccountSyncExistsQuery(rowAccountSync);
                            Object obj = dbExecuter.GetScalar(isAccountSyncExistsQuery);
                            // A null or DBNull scalar means that no matching account was found.
                            // Any other returned value counts as existing and leads to an update.
                            if ((obj == null) || (obj is DBNull))
                            {
                                FillCreateAccountSyncQuery(rowAccountSync);
                                dbExecuter.ExecuteNonQuery(insertAccountSyncQuery);
                            }
                            else
                            {
                                // The update reuses the same row but binds only the fields that
                                // FillUpdateAccountSyncQuery sets.
                                FillUpdateAccountSyncQuery(rowAccountSync);
                                dbExecuter.ExecuteNonQuery(updateAccountSyncQuery);
                            }
                        }

                        // The elapsed time covers only the row loop. Only its hours, minutes and
                        // seconds are passed to the message.
                        TimeSpan span = DateTime.Now - time;
                        message = String.Format(CultureStrings.AccountWriteFinished,
                            accountDir.Rows.Count, span.Hours, span.Minutes, span.Seconds, clientID);
                        Log.Write(message, Log.MessageType.Information, MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.AccountWrite));
                    }

                    //Таблица документов и их проводок
                    if ((accountDocList != null) && (accountDocList.Count > 0))
                    {
                        DateTime time = DateTime.Now;

                        // Unlike the account step, this step writes no start message. It logs only
                        // when the step finishes.
                        foreach (KeyValuePair<AccountDocSync, AccountTransSync[]> pair in accountDocList)
                        {
                            // Abort is checked per document, not between the transaction inserts
                            // of one document.
                            if (IsTerminated)
                                throw new AbortException(CultureStrings.OperationAborted);

                            AccountDocSync accountDocSync = pair.Key;
                            FillIsAccountDocSyncExistsQuery(accountDocSync);
                            Object obj = dbExecuter.GetScalar(isAccountDocSyncExistsQuery);
                            // A document that already exists is skipped entirely. Its transactions
                            // are neither checked nor written.
                            if ((obj == null) || (obj is DBNull))
                            {
                                // Столкнулись с документом, который в некоторых проводках привязан к нашему клиенту
                                // но при этом документ в наши запросы не попал                                                                
                                bool anyLocalExist = false;
                                // The scan stops at the first transaction whose IsLocal equals 0.
                                // For example, values 1,1 leave the flag false and values 1,0 set
                                // it true. An empty array also leaves it false.
                                foreach (AccountTransSync accountTransSync in pair.Value)
                                {
                                    if (accountTransSync.IsLocal == 0)
                                    {
                                        anyLocalExist = true;
                                        break;
                                    }
                                }

                                // This must run before FillCreateAccountDocSyncQuery, because that
                                // method copies UpdateNum into the insert parameter.
                                if (!anyLocalExist)
                                    accountDocSync.UpdateNum = 999;

                                FillCreateAccountDocSyncQuery(accountDocSync);
                                dbExecuter.ExecuteNonQuery(insertAccountDocSyncQuery);

                                // Each transaction is inserted in array order after its document,
                                // with no existence check of its own.
                                foreach (AccountTransSync accountTransSync in pair.Value)
                                {
                                    FillCreateAccountTransSyncQuery(accountTransSync);
                                    dbExecuter.ExecuteNonQuery(insertAccountTransSyncQuery);
                                }
                            }
                        }

                        // The count logged is every pair in the list, including documents that
                        // were skipped because they already existed.
                        TimeSpan span = DateTime.Now - time;
                        string message = String.Format(CultureStrings.AccountDocWriteFinished,
                            accountDocList.Count, span.Hours, span.Minutes, span.Seconds, clientID);
                        Log.Write(message, Log.MessageType.Information, MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.AccountWrite));
                    }

                    // This is reached only when both steps finish without an exception.
                    context.Commit();
                }
            }
        }

        #endregion

        /// <summary>
        /// Calls the delegate each time the property is read. A null delegate throws
        /// NullReferenceException here.
        /// </summary>
        private bool IsTerminated
        {
            get { return checkTerminatedHandler(); }
        }

        /// <summary>
        /// Binds only the two ID parts. The same values are bound again by whichever insert or
        /// update follows.
        /// </summary>
        private void FillIsAccountSyncExistsQuery(DataRow rowAccountSync)
        {
            isAccountSyncExistsQuery.Parameters[SyncConst.Account.AccountID1].ParamValue = rowAccountSync[SyncConst.Account.AccountID1];
            isAccountSyncExistsQuery.Parameters[SyncConst.Account.AccountID2].ParamValue = rowAccountSync[SyncConst.Account.AccountID2];
        }

        private void FillIsAccountDocSyncExistsQuery(AccountDocSync accountDocSync)
        {
            isAccountDocSyncExistsQuery.Parameters[SyncConst.AccountDoc.AccountDocID1].ParamValue = accountDocSync.AccountDocID1;
            isAccountDocSyncExistsQuery.Parameters[SyncConst.AccountDoc.AccountDocID2].ParamValue = accountDocSync.AccountDocID2;
        }

        /// <summary>
        /// Copies each column from the row into a parameter of the same name. SyncStatusFlag and
        /// UpdateNum are set to 0 here rather than read from the row.
        /// </summary>
        private void FillCreateAccountSyncQuery(DataRow rowAccountSync)
        {
            insertAccountSyncQuery.Parameters[SyncConst.Account.AccountID1].ParamValue = rowAccountSync[SyncConst.Account.AccountID1];
            insertAccountSyncQuery.Parameters[SyncConst.Account.AccountID2].ParamValue = rowAccountSync[SyncConst.Account.AccountID2];
            insertAccountSyncQuery.Parameters[SyncConst.Account.AccountSum].ParamValue = rowAccountSync[SyncConst.Account.AccountSum];
            insertAccountSyncQuery.Parameters[SyncConst.Account.AccountTypeID].ParamValue = rowAccountSync[SyncConst.Account.AccountTypeID];
            insertAccountSyncQuery.Parameters[SyncConst.Account.ClntID].ParamValue = rowAccountSync[SyncConst.Account.ClntID];
            insertAccountSyncQuery.Parameters[SyncConst.Account.CloseTime].ParamValue = rowAccountSync[SyncConst.Account.CloseTime];
            insertAccountSyncQuery.Parameters[SyncConst.Account.Description].ParamValue = rowAccountSync[SyncConst.Account.Description];
            insertAccountSyncQuery.Parameters[SyncConst.Account.CurrencyID].ParamValue = rowAccountSync[SyncConst.Account.CurrencyID];
            insertAccountSyncQuery.Parameters[SyncConst.Account.IsBlocked].ParamValue = rowAccountSync[SyncConst.Account.IsBlocked];
            insertAccountSyncQuery.Parameters[SyncConst.Account.IsClosed].ParamValue = rowAccountSync[SyncConst.Account.IsClosed];
            insertAccountSyncQuery.Parameters[SyncConst.Account.IsLocal].ParamValue = rowAccountSync[SyncConst.Account.IsLocal];
            insertAccountSyncQuery.Parameters[SyncConst.Account.MaxCredit].ParamValue = rowAccountSync[SyncConst.Account.MaxCredit];
            insertAccountSyncQuery.Parameters[SyncConst.Account.OpenTime].ParamValue = rowAccountSync[SyncConst.Account.OpenTime];
            insertAccountSyncQuery.Parameters[SyncConst.AccountType.AccountTypeValue].ParamValue = rowAccountSync[SyncConst.AccountType.AccountTypeValue];
            insertAccountSyncQuery.Parameters[SyncConst.AccountType.AccountKindValue].ParamValue = rowAccountSync[SyncConst.AccountType.AccountKindValue];
            insertAccountSyncQuery.Parameters[SyncConst.Account.SyncStatusFlag].ParamValue = 0;
            insertAccountSyncQuery.Parameters[SyncConst.UpdateNumField].ParamValue = 0;
        }

        /// <summary>
        /// Binds the IDs plus a subset of fields. Type, currency, client, IsLocal and the type or
        /// kind values are not passed on update.
        /// </summary>
        private void FillUpdateAccountSyncQuery(DataRow rowAccountSync)
        {
            updateAccountSyncQuery.Parameters[SyncConst.Account.AccountID1].ParamValue = rowAccountSync[SyncConst.Account.AccountID1];
            updateAccountSyncQuery.Parameters[SyncConst.Account.AccountID2].ParamValue = rowAccountSync[SyncConst.Account.AccountID2];            
            updateAccountSyncQuery.Parameters[SyncConst.Account.CloseTime].ParamValue = rowAccountSync[SyncConst.Account.CloseTime];
            updateAccountSyncQuery.Parameters[SyncConst.Account.Description].ParamValue = rowAccountSync[SyncConst.Account.Description];          
            updateAccountSyncQuery.Parameters[SyncConst.Account.IsBlocked].ParamValue = rowAccountSync[SyncConst.Account.IsBlocked];
            updateAccountSyncQuery.Parameters[SyncConst.Account.IsClosed].ParamValue = rowAccountSync[SyncConst.Account.IsClosed];            
            updateAccountSyncQuery.Parameters[SyncConst.Account.MaxCredit].ParamValue = rowAccountSync[SyncConst.Account.MaxCredit];
            updateAccountSyncQuery.Parameters[SyncConst.Account.OpenTime].ParamValue = rowAccountSync[SyncConst.Account.OpenTime];
            updateAccountSyncQuery.Parameters[SyncConst.Account.AccountSum].ParamValue = rowAccountSync[SyncConst.Account.AccountSum];                        
        }

        /// <summary>
        /// Copies the document's fields. UpdateNum comes from the object, so it carries 999 when
        /// ProcessSyncAction replaced it.
        /// </summary>
        private void FillCreateAccountDocSyncQuery(AccountDocSync accountDocSync)
        {
            insertAccountDocSyncQuery.Parameters[SyncConst.AccountDoc.AccountDocID1].ParamValue = accountDocSync.AccountDocID1;
            insertAccountDocSyncQuery.Parameters[SyncConst.AccountDoc.AccountDocID2].ParamValue = accountDocSync.AccountDocID2;
            insertAccountDocSyncQuery.Parameters[SyncConst.AccountDoc.AccountDocSource].ParamValue = accountDocSync.AccountDocSource;
            insertAccountDocSyncQuery.Parameters[SyncConst.AccountDoc.AccountDocTime].ParamValue = accountDocSync.AccountDocTime;
            insertAccountDocSyncQuery.Parameters[SyncConst.AccountDoc.AccountDocType].ParamValue = accountDocSync.AccountDocType;
            insertAccountDocSyncQuery.Parameters[SyncConst.AccountDoc.CurrencyID].ParamValue = accountDocSync.CurrencyID;
            insertAccountDocSyncQuery.Parameters[SyncConst.AccountDoc.CurrencyRate].ParamValue = accountDocSync.CurrencyRate;
            insertAccountDocSyncQuery.Parameters[SyncConst.AccountDoc.DCardID].ParamValue = accountDocSync.DCardID;
            insertAccountDocSyncQuery.Parameters[SyncConst.AccountDoc.DocSum].ParamValue = accountDocSync.DocSum;
            insertAccountDocSyncQuery.Parameters[SyncConst.AccountDoc.ParentDocID1].ParamValue = accountDocSync.ParentDocID1;
            insertAccountDocSyncQuery.Parameters[SyncConst.AccountDoc.ParentDocID2].ParamValue = accountDocSync.ParentDocID2;
            insertAccountDocSyncQuery.Parameters[SyncConst.AccountDoc.SAreaID].ParamValue = accountDocSync.SAreaID;
            insertAccountDocSyncQuery.Parameters[SyncConst.AccountDoc.SystemID].ParamValue = accountDocSync.SystemID;
            insertAccountDocSyncQuery.Parameters[SyncConst.AccountDoc.TransItemsCount].ParamValue = accountDocSync.TransItemsCount;
            insertAccountDocSyncQuery.Parameters[SyncConst.UpdateNumField].ParamValue = accountDocSync.UpdateNum;
        }

        /// <summary>
        /// Copies every transaction field, including its own UpdateNum, which is never overridden
        /// the way the document's is.
        /// </summary>
        private void FillCreateAccountTransSyncQuery(AccountTransSync accountTransSync)
        {
            insertAccountTransSyncQuery.Parameters[SyncConst.AccountTrans.AccountDocID1].ParamValue = accountTransSync.AccountDocID1;
            insertAccountTransSyncQuery.Parameters[SyncConst.AccountTrans.AccountDocID2].ParamValue = accountTransSync.AccountDocID2;
            insertAccountTransSyncQuery.Parameters[SyncConst.AccountTrans.AccountID1].ParamValue = accountTransSync.AccountID1;
            insertAccountTransSyncQuery.Parameters[SyncConst.AccountTrans.AccountID2].ParamValue = accountTransSync.AccountID2;
            insertAccountTransSyncQuery.Parameters[SyncConst.AccountTrans.ActionType].ParamValue = accountTransSync.ActionType;
            insertAccountTransSyncQuery.Parameters[SyncConst.AccountTrans.CurrencyRate].ParamValue = accountTransSync.CurrencyRate;
            insertAccountTransSyncQuery.Parameters[SyncConst.AccountTrans.DocTransSum].ParamValue = accountTransSync.DocTransSum;
            insertAccountTransSyncQuery.Parameters[SyncConst.Account.IsLocal].ParamValue = accountTransSync.IsLocal;
            insertAccountTransSyncQuery.Parameters[SyncConst.AccountTrans.ItemOrder].ParamValue = accountTransSync.ItemOrder;
            insertAccountTransSyncQuery.Parameters[SyncConst.AccountTrans.TransSum].ParamValue = accountTransSync.TransSum;
            insertAccountTransSyncQuery.Parameters[SyncConst.UpdateNumField].ParamValue = accountTransSync.UpdateNum;
        }
    }
}
