/*
 * Deletes old synchronization data in three passes run by Execute: full-load rows of the document
 * sync table up to a given time, sent account documents not tied to an open local account, and
 * closed local accounts with no linked documents. Each pass builds parameterized PrepQuery objects
 * from SyncConst names once, then reuses them by resetting parameter values before every
 * execution. Large deletions are split into adaptive time windows or row packets. Before each
 * window or row, a pass asks the handler given to the constructor whether to stop, and throws
 * AbortException if so. Each step is logged at debug level with its duration and affected count.
 */
using System;
using System.Diagnostics;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.ProcLanguage;

using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.GlobalsEnv;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	using Globals;
	using Log = QuaneRen.Globals.Log;

    //--------------------------------------------------------------------------
    //  TableCleaner
    //--------------------------------------------------------------------------
    internal sealed class TableCleaner
    {   
        /// <summary>
        /// Row-count threshold for the windowed ClearDir. At or below it, the remaining rows go in
        /// one delete bounded only from above; above it, deletion proceeds window by window. A
        /// window that deletes more than this halves the next window, and one that deletes at most
        /// half of it doubles the next.
        /// </summary>
        private const int MAXBoundWidth          = 120000;
		
		#region Parameter constants
		/// <summary>
		/// Names of the lower and upper time parameters in the bounded-delete, count, high-bound
		/// and fast-delete queries. ClearDir sets their values by these names through
		/// Parameters.SetValue.
		/// </summary>
		private const string PRM_TIME_LOW  = "TIME_LOW";
        private const string PRM_TIME_HIGH = "TIME_HIGH";
		#endregion

        /// <summary>
        /// Keywords searched for in upper-cased query text by GetDirName and GetCondition, which
        /// cut out the table name and condition for log messages. DeleteSTR is used only for its
        /// length, the lowest position at which FROM is accepted.
        /// </summary>
        private const string FromSTR     = "FROM";
        private const string WhereSTR    = "WHERE";
        private const string DeleteSTR   = "DELETE ";

        /// <summary>
        /// Stored without a null check and invoked by CheckClearTerminated on every row or window
        /// of every pass.
        /// </summary>
        private CheckTerminatedHandler checkTerminatedHandler;

        /// <summary>
        /// Update-number value that marks a local account still linked to documents.
        /// GetOldLocalAccountQuery skips such accounts, and
        /// ResetUpdateNumForClosedLocalAccountQuery sets them back to 0 at the start of each
        /// ClearLocalAccounts run. It is written into the SQL as a literal, not passed as a
        /// parameter.
        /// </summary>
        private const int SuspendDeleteCode = -1;
        /// <summary>
        /// Packet size passed to GetDir in ClearDoc and ClearLocalAccounts.
        /// </summary>
        private const int PacketSize        = 20000;

        //----------------------------------------------------------------
        public TableCleaner(CheckTerminatedHandler checkTerminatedHandler)
        {
            // The handler is called during cleaning, not here, so a null handler fails only once a
            // pass starts checking.
            this.checkTerminatedHandler = checkTerminatedHandler;
        }
        //----------------------------------------------------------------
        //  Execute
        //----------------------------------------------------------------

        public void Execute(IMPDataBase dataBase, DateTime actualTime)
        {
            // The order matters: ClearDoc deletes documents before ClearLocalAccounts searches for
            // accounts without linked documents, so documents removed there no longer hold
            // accounts back. An AbortException in any pass leaves Execute and skips the passes
            // after it.
            ClearDir(dataBase, DateTimeHelper.ToLogDate(actualTime),
                     SyncConst.AccountDoc.SyncTableName,
                     SyncConst.AccountDoc.AccountDocTime,
                     (long)NetworkLoadTypes.Full);
            
            ClearDoc(dataBase, DateTimeHelper.ToLogDate(actualTime));
            
            ClearLocalAccounts(dataBase, DateTimeHelper.ToLogDate(actualTime));
        }
        //------------------------------------------------------------------
        private void ClearDoc(IMPDataBase dataBase, string actualTime)
        {
            // The database object must also implement IMPDbCommandExecuter, or this cast throws
            // InvalidCastException.
            IMPDbCommandExecuter dbExecuter = (IMPDbCommandExecuter)dataBase;

            // docTime is the moving upper bound. It starts at the given time, and after each
            // packet it holds the time of the last row read, which is the oldest one because the
            // selection is sorted descending.
            DateTime docTime = DateTimeHelper.LogToDate(actualTime);

            PrepQuery isRefAccountQuery = HasOpenedLocalAccount();
            PrepQuery delDocQuery       = DeleteDocByPK();
            PrepQuery docByDateQuery    = GetSentAccountDocByDate();

            // IDs of the last kept document from the previous packet, compared after each packet
            // to detect that no progress was made.
            long? lastDocIDOne   = null;
            long? lastDocIDTwo   = null;

            // Each pass re-selects documents at or before docTime. Deleted rows drop out of the
            // next selection, so the loop ends when a selection is empty or when the progress
            // check below returns.
            while (true)
            {
                string str = String.Format(CultureStrings.DirRangeProcess, SyncConst.AccountDoc.TableName);
                Log.Write(str, Log.MessageType.Debug, MPLogInfoHolder.GetLogInfo(MsgCommon));
                docByDateQuery.Parameters[SyncConst.AccountDoc.AccountDocTime].ParamValue
                    = DateTimeHelper.ToLogDate(docTime);

                // Selection: documents with update number 1 at or before docTime, newest first,
                // fetched with PacketSize.
                DataTable dirTable = dataBase.GetDir(docByDateQuery, PacketSize);
                if (dirTable.Rows.Count == 0)
                {
                    Log.Write(CultureStrings.DirToDelEmpty, Log.MessageType.Debug, MPLogInfoHolder.GetLogInfo(MsgCommon));
                    break;
                }
                int deletedRecordCount = 0;
                DateTime startTime  = DateTime.Now;

                str = String.Format(CultureStrings.DirCleaningStarted, SyncConst.AccountDoc.TableName);
                Log.Write(str, Log.MessageType.Debug, MPLogInfoHolder.GetLogInfo(MsgCommon));

                long? currentDocIDOne = null;
                long? currentDocIDTwo = null;

                foreach (DataRow dirRow in dirTable.Rows)
                {
                    // Checked before every row, so a stop request takes effect within one
                    // document.
                    CheckClearTerminated();

                    long docID1 = Convert.ToInt64(dirRow[SyncConst.AccountTrans.AccountDocID1]);
                    long docID2 = Convert.ToInt64(dirRow[SyncConst.AccountTrans.AccountDocID2]);

                    isRefAccountQuery.Parameters[SyncConst.AccountTrans.AccountDocID1].ParamValue = docID1;
                    isRefAccountQuery.Parameters[SyncConst.AccountTrans.AccountDocID2].ParamValue = docID2;

                    // Moved before the keep check, so kept rows still push the bound back in time.
                    docTime        = DateTimeHelper.LogToDate((string)dirRow[SyncConst.AccountDoc.AccountDocTime]);
                    object isLocalClosed = dbExecuter.GetScalar(isRefAccountQuery);
                    
                    // A value that is neither null nor DBNull means at least one transaction of
                    // this document points at a local account whose IsClosed is 0. Such a document
                    // is kept and recorded as the latest kept one, and only documents without such
                    // a link are deleted.
                    if ((isLocalClosed != null) && !(isLocalClosed is DBNull))
                    {
                        currentDocIDOne = docID1;
                        currentDocIDTwo = docID2;
                        continue;
                    }

                    delDocQuery.Parameters[SyncConst.AccountDoc.AccountDocID1].ParamValue = docID1;
                    delDocQuery.Parameters[SyncConst.AccountDoc.AccountDocID2].ParamValue = docID2;

                    // Deletes by both ID parts, so exactly one document is targeted.
                    dbExecuter.ExecuteNonQuery(delDocQuery);
                    deletedRecordCount++;
                }

                TimeSpan span = DateTime.Now - startTime;

                str = String.Format(CultureStrings.DirCleaningFinished,
                                        SyncConst.AccountDoc.TableName,
                                        span.Hours,
                                        span.Minutes,
                                        span.Seconds,
                                        deletedRecordCount);
                Log.Write(str, Log.MessageType.Debug, MPLogInfoHolder.GetLogInfo(MsgCommon));
                
                // The next query uses "<=" on the time, so kept rows at the boundary time come
                // back again. If a packet deletes nothing and ends on the same kept document as the
                // previous packet, no progress is possible, and the method stops instead of looping forever.
                // Example: if a whole packet of 20000 rows is kept and the next selection returns
                // the same rows, the last kept ID repeats and the method returns.
                if (currentDocIDOne.HasValue && currentDocIDTwo.HasValue && (deletedRecordCount == 0)
                    && (currentDocIDOne == lastDocIDOne) && (currentDocIDTwo == lastDocIDTwo))
                {
                    return;                    
                }
                else
                {
                    lastDocIDOne = currentDocIDOne;
                    lastDocIDTwo = currentDocIDTwo;
                }
            }
        }

        //----------------------------------------------------------------
        //  ClearDir
        //----------------------------------------------------------------
        private void ClearDir(IMPDataBase dataBase, 
                              string actualTime,
                              string dirName,
                              string timeColumnName,
                              long   updateNum)
        {
            // Window width. It starts at 30 minutes and is doubled or halved after each windowed
            // delete according to how many rows that window removed.
            TimeSpan timeSpan = TimeSpan.FromMinutes(30);

            IMPDbCommandExecuter dbExecuter = (IMPDbCommandExecuter)dataBase;
            
            string str = String.Format(CultureStrings.DirRangeProcess, dirName);
            Log.Write(str, Log.MessageType.Debug, MPLogInfoHolder.GetLogInfo(MsgCommon));
     
            // The first window is the 30 minutes ending at the given time. Both bounds are
            // inclusive in the bounded delete.
            DateTime highTime = DateTimeHelper.LogToDate(actualTime);
            DateTime lowTime  = new DateTime(highTime.Ticks - timeSpan.Ticks);

            PrepQuery delQuery = DeleteByBoundsQuery(dirName, timeColumnName);
            PrepQuery countQuery = GetRecordsCountQuery(dirName, timeColumnName);
            PrepQuery highBoundQuery = GetHighBoundQuery(dirName, timeColumnName);
            PrepQuery fastDelQuery = FastDeleteQuery(dirName, timeColumnName);
            
            countQuery.Parameters.SetValue(PRM_TIME_HIGH, DateTimeHelper.ToLogDate(highTime));
            countQuery.Parameters.SetValue(SyncConst.UpdateNumField, updateNum);
            // Total rows with this update number at or before the given time. This total stays
            // fixed and is later compared with the running deleted count to decide when the rest
            // fits in one delete.
            int availableRecCount = Convert.ToInt32(dbExecuter.GetScalar(countQuery));
            if (availableRecCount == 0)
            {
                Log.Write(CultureStrings.DirToDelEmpty, Log.MessageType.Debug, MPLogInfoHolder.GetLogInfo(MsgCommon));
                return;
            }

            // Example: 90000 matching rows is at most 120000, so a single delete with only the
            // upper bound removes them all and no windows are used.
            if (availableRecCount <= MAXBoundWidth)
            {
                fastDelQuery.Parameters.SetValue(SyncConst.UpdateNumField, updateNum);
                fastDelQuery.Parameters.SetValue(PRM_TIME_HIGH, DateTimeHelper.ToLogDate(highTime));
                ClearDir(dataBase, fastDelQuery);

                return;                
            }

            int deletedRecordsCount = 0;

            while (true)
            {
                int delRecords = 0;
                // Checked before every window, so a stop request lands between deletes, never
                // inside one.
                CheckClearTerminated();
                delQuery.Parameters.SetValue(SyncConst.UpdateNumField, updateNum);
                delQuery.Parameters.SetValue(PRM_TIME_HIGH, DateTimeHelper.ToLogDate(highTime));
                delQuery.Parameters.SetValue(PRM_TIME_LOW, DateTimeHelper.ToLogDate(lowTime));

                // All three parameters are reset on every pass, because highTime and lowTime
                // change after each window.
                delRecords = ClearDir(dataBase, delQuery);
                deletedRecordsCount += delRecords;

                // the rest of the records fits into one bound, delete them at once
                if (availableRecCount - deletedRecordsCount <= MAXBoundWidth)
                {
                    // Example: 300000 counted and 200000 deleted so far leaves 100000, which fits,
                    // so the rest of the rows at or before the current highTime go in one delete.
                    fastDelQuery.Parameters.SetValue(SyncConst.UpdateNumField, updateNum);
                    fastDelQuery.Parameters.SetValue(PRM_TIME_HIGH, DateTimeHelper.ToLogDate(highTime));
                    delRecords = ClearDir(dataBase, fastDelQuery);
                    return;
                }

                // we have deleted no records - there are no more records for that period; go to the next one
                if (delRecords == 0)
                {
                    str = String.Format(CultureStrings.DirRangeProcess, dirName);
                    Log.Write(str, Log.MessageType.Debug, MPLogInfoHolder.GetLogInfo(MsgCommon));
                    highBoundQuery.Parameters.SetValue(SyncConst.UpdateNumField, updateNum);
                    highBoundQuery.Parameters.SetValue(PRM_TIME_HIGH, DateTimeHelper.ToLogDate(highTime));
                    // Finds the newest remaining row at or before highTime so that the next window
                    // starts there. This skips empty stretches of time instead of stepping back
                    // one window at a time.
                    object timeResult = dbExecuter.GetScalar(highBoundQuery);
                    if ((timeResult == null) || (timeResult is DBNull))
                    {
                        // doesn't have to be here, but let's play safe (idle looping or ever crashing)
                        return;
                    }
                    // The value comes back as the log-format time string and is parsed back into a
                    // DateTime for the next window.
                    highTime = DateTimeHelper.LogToDate(Convert.ToString(timeResult));
                }
                else
                {
                    // Windows are contiguous: the next one ends where this one began. Rows exactly
                    // at that shared bound were already deleted, so the overlap removes nothing
                    // twice.
                    highTime = lowTime;
                }
                // Example: a 30-minute window that deletes 40000 rows, at most 60000, doubles the
                // span to 60 minutes. One that deletes 150000 halves it to 15 minutes. Between
                // 60001 and 120000 it stays unchanged. An empty window also doubles it, since 0 is
                // at most half the threshold.
                if (delRecords <= (MAXBoundWidth / 2))
                {
                    timeSpan = new TimeSpan(timeSpan.Ticks * 2);
                }
                if (delRecords > MAXBoundWidth)
                {
                    timeSpan = new TimeSpan(timeSpan.Ticks / 2);
                }
                // The span is subtracted from the new highTime, so a changed width applies from
                // the next window on.
                lowTime  = new DateTime(highTime.Ticks - timeSpan.Ticks);
            }
        }
        //------------------------------------------------------------------
        private static int ClearDir(IMPDataBase dataBase, PrepQuery delQuery)
        {
            // The table name and condition are parsed from the query text only for the log
            // message. Parsing happens before the delete runs, so query text that GetDirName
            // rejects throws FormatException and deletes nothing.
            string dirName   = GetDirName(delQuery);
            string condition = GetCondition(delQuery);

            IMPDbCommandExecuter dbExecuter = (IMPDbCommandExecuter)dataBase;

            string str = String.Format(CultureStrings.DirCleaningStartedCondition, dirName, condition);
            Log.Write(str, Log.MessageType.Debug, MPLogInfoHolder.GetLogInfo(MsgCommon));

            DateTime startTime = DateTime.Now;

            // The affected-row count from ExecuteNonQuery is returned. The windowed ClearDir uses
            // it for its running total and to resize the next window.
            int deletedRecords = dbExecuter.ExecuteNonQuery(delQuery);

            TimeSpan span = DateTime.Now - startTime;

            str = String.Format(CultureStrings.DirCleaningFinished, 
                     dirName,
                     span.Hours,
                     span.Minutes,
                     span.Seconds,
                     deletedRecords);
            
            Log.Write(str, Log.MessageType.Debug, MPLogInfoHolder.GetLogInfo(MsgCommon));
            return deletedRecords;
        }
        //------------------------------------------------------------------
        //  ClearLocalAccounts
        //----------------------------------------------------------------
        private void ClearLocalAccounts(IMPDataBase dataBase, string actualTime)
        {
            string accountClearPrepareStarted  = CultureStrings.LocalAccountClearPrepareStarted;
            string accountClearPrepareFinished = CultureStrings.LocalAccountClearPrepareFinished;
            string accountClearStarted         = CultureStrings.LocalAccountClearStarted;
            string accountClearFinished        = CultureStrings.LocalAccountClearFinished;

            IMPDbCommandExecuter dbExecuter = (IMPDbCommandExecuter)dataBase;
            int packetSize = PacketSize;

            // Query objects are built once and have their ID parameters reset for each account
            // row.
            PrepQuery resetAccountStatusQuery     = ResetUpdateNumForClosedLocalAccountQuery();
            PrepQuery setAccountDelStatusQuery    = SetAccountSuspendDeleteCodeQuery();
            PrepQuery deleteAccountByIDQuery      = DeleteAccountByIDQuery();
            PrepQuery accountDocUNToCheckQuery    = GetAccountDocUNToCheckQuery();
            PrepQuery oldLocalAccountToDeleteQuery= GetOldLocalAccountQuery();

            // Only accounts closed strictly before the given time qualify, and this value stays
            // the same for every packet.
            oldLocalAccountToDeleteQuery.Parameters[SyncConst.Account.CloseTime].ParamValue = actualTime;

            string str = String.Format(accountClearPrepareStarted, SyncConst.Account.TableName);
            Log.Write(str, Log.MessageType.Debug, MPLogInfoHolder.GetLogInfo(MsgCommon));
            // Accounts given the suspend code in an earlier run go back to 0 here, so each run
            // checks them again. This must happen before the loop, or the select would keep
            // excluding them.
            dbExecuter.ExecuteNonQuery(resetAccountStatusQuery);
            str = String.Format(accountClearPrepareFinished, SyncConst.Account.TableName);
            Log.Write(str, Log.MessageType.Debug, MPLogInfoHolder.GetLogInfo(MsgCommon));

            str = String.Format(accountClearStarted, SyncConst.Account.TableName);
            Log.Write(str, Log.MessageType.Debug, MPLogInfoHolder.GetLogInfo(MsgCommon));

            DateTime startTime = DateTime.Now;
            int deletedRecordCount = 0;
            // Each selected row either gets the suspend code or is deleted. Both outcomes remove
            // it from the next selection, which requires an update number above the suspend code.
            // The loop ends when a selection comes back empty.
            while (true)
            {
                DataTable dirTable = dataBase.GetDir(oldLocalAccountToDeleteQuery, packetSize);
                if (dirTable.Rows.Count == 0)
                {
                    break;
                }

                foreach (DataRow dirRow in dirTable.Rows)
                {
                    CheckClearTerminated();

                    accountDocUNToCheckQuery.Parameters[SyncConst.AccountTrans.AccountID1].ParamValue
                        = dirRow[SyncConst.Account.AccountID1];
                    accountDocUNToCheckQuery.Parameters[SyncConst.AccountTrans.AccountID2].ParamValue
                        = dirRow[SyncConst.Account.AccountID2];
                    // Lists the distinct update numbers of documents linked to this account
                    // through transactions. Any row at all, whatever its value, keeps the account.
                    DataTable t = dataBase.GetDir(accountDocUNToCheckQuery, false);

                    if (t.Rows.Count > 0)
                    {
                        setAccountDelStatusQuery.Parameters[SyncConst.Account.AccountID1].ParamValue
                            = dirRow[SyncConst.Account.AccountID1];
                        setAccountDelStatusQuery.Parameters[SyncConst.Account.AccountID2].ParamValue
                            = dirRow[SyncConst.Account.AccountID2];

                        // Suspending instead of deleting keeps this account out of later packets
                        // in this run, which the loop relies on to end.
                        dbExecuter.ExecuteNonQuery(setAccountDelStatusQuery);
                    }
                    else
                    {
                        deleteAccountByIDQuery.Parameters[SyncConst.Account.AccountID1].ParamValue
                            = dirRow[SyncConst.Account.AccountID1];
                        deleteAccountByIDQuery.Parameters[SyncConst.Account.AccountID2].ParamValue
                            = dirRow[SyncConst.Account.AccountID2];

                        // Adds the rows the delete reports, so an account that is already gone
                        // adds 0.
                        deletedRecordCount += dbExecuter.ExecuteNonQuery(deleteAccountByIDQuery);
                    }
                }
            }
            TimeSpan span = DateTime.Now - startTime;

            // Unlike the ClearDir messages, this format takes the count before the hours, minutes
            // and seconds.
            str = String.Format(accountClearFinished, deletedRecordCount,
                                    span.Hours, span.Minutes, span.Seconds);
            Log.Write(str, Log.MessageType.Debug, MPLogInfoHolder.GetLogInfo(MsgCommon));

        }
        //------------------------------------------------------------------
        private static string GetDirName(PrepQuery query)
        {
            string dirName = "";

            // The text is upper-cased before searching, so the returned table name is upper case.
            string queryUp = query.QueryText.ToUpper();

            int fromIndex     = queryUp.IndexOf(FromSTR);

            // FROM must start at or after position 7, the length of "DELETE ". A missing FROM,
            // index -1, also throws.
            if (fromIndex < DeleteSTR.Length)
            {
                throw new FormatException(
                    String.Format(CultureStrings.BadSQLQuery, queryUp));
            }

            int startNameIndex = fromIndex + FromSTR.Length;
            int whereIndex     = queryUp.IndexOf(WhereSTR);
            // fromIndex is positive by this point, so a WHERE that comes before FROM, or is
            // missing, throws.
            if ((whereIndex < fromIndex) && (fromIndex > 0))
            {
                throw new FormatException(
                    String.Format(CultureStrings.BadSQLQuery, queryUp));
            }
            // Subtracting 1 drops the space before WHERE. Example: "DELETE FROM T WHERE X" gives
            // FROM at 7, name start at 11, WHERE at 14 and length 2, so the substring " T" trims
            // to "T".
            int nameLength = whereIndex - startNameIndex - 1;

            if (whereIndex < 0)
            {
                dirName = queryUp.Substring(startNameIndex);
            }
            else
            {
                dirName = queryUp.Substring(startNameIndex, nameLength);
            }

            return dirName.Trim();
        }
        //------------------------------------------------------------------
        private static string GetCondition(PrepQuery query)
        {
            string condition = "";

            // Every occurrence of the parameter prefix character is turned into '@', matching the
            // '@name=value' pairs appended below.
            string queryUp = query.QueryText.ToUpper().Replace(QueryParam.ParamsPref, '@');

            int whereIndex     = queryUp.IndexOf(WhereSTR);

            if (whereIndex < 0)
            {
                return "";
            }

            // Skips the keyword and the one character after it, taken to be a space.
            whereIndex += WhereSTR.Length + 1;

            condition = queryUp.Substring(whereIndex);

            // Appends each parameter as @name=value, separated by "; ", with the Parameters label
            // before the first. ToString is called on every ParamValue, so each parameter must
            // hold a value before the query is logged.
            for (int index = 0; index < query.Parameters.Count; index++)
            {
                if (index == 0)
                {
                    condition += " " + CultureStrings.Parameters;
                }

                QueryParam param = query.Parameters[index];

                // Parameter names keep their own case even though the condition text before them
                // is upper-cased.
                condition += "@" + param.ParamName + "=" + param.ParamValue.ToString();

                if (index < query.Parameters.Count - 1)
                {
                    condition += "; ";
                }
            }

            return condition.Trim();
        }
        //------------------------------------------------------------------
        //  Пришлось сделать похожий метод из-за трудности внедрения 
        //  параметров в суб-запросы (типа in)
        //----------------------------------------------------------------

        private static PrepQuery HasOpenedLocalAccount()
        {
            QueryParamCollection qParams = new QueryParamCollection();

            // Returns 1 when any transaction of the given document joins an account with IsLocal 1
            // and IsClosed 0, and returns no row otherwise. ClearDoc treats a returned value as a
            // reason to keep the document.
            string sql = String.Format("select distinct 1 from {1}, {2} where {3}={0}{3} and {4}={0}{4} and {1}.{5}={2}.{7} and {1}.{6}={2}.{8} and {9}=1 and {10}=0",
                        QueryParam.ParamsPref,
                        SyncConst.AccountTrans.TableName, SyncConst.Account.TableName,
                        SyncConst.AccountTrans.AccountDocID1,                        
                        SyncConst.AccountTrans.AccountDocID2,
                        SyncConst.AccountTrans.AccountID1, SyncConst.AccountTrans.AccountID2,
                        SyncConst.Account.AccountID1, SyncConst.Account.AccountID2,
                        SyncConst.Account.IsLocal, SyncConst.Account.IsClosed);

            // Parameters are named after the transaction document-ID columns, and ClearDoc sets
            // them by those names.
            qParams.Add(new QueryParam(SyncConst.AccountTrans.TableName, SyncConst.AccountTrans.AccountDocID1, SyncConst.AccountTrans.AccountDocID1));
            qParams.Add(new QueryParam(SyncConst.AccountTrans.TableName, SyncConst.AccountTrans.AccountDocID2, SyncConst.AccountTrans.AccountDocID2));
          
            return new PrepQuery(sql, qParams);
        }
        //------------------------------------------------------------------
        private static PrepQuery DeleteDocByPK()
        {
            QueryParamCollection qParams = new QueryParamCollection();

            // Both ID parts are required, so exactly one document matches.
            string sql = String.Format("delete from {1} where {2}={0}{2} and {3}={0}{3}",
                        QueryParam.ParamsPref,
                        SyncConst.AccountDoc.TableName,
                        SyncConst.AccountDoc.AccountDocID1,
                        SyncConst.AccountDoc.AccountDocID2);

            qParams.Add(new QueryParam(SyncConst.AccountDoc.TableName, SyncConst.AccountDoc.AccountDocID1, SyncConst.AccountDoc.AccountDocID1));
            qParams.Add(new QueryParam(SyncConst.AccountDoc.TableName, SyncConst.AccountDoc.AccountDocID2, SyncConst.AccountDoc.AccountDocID2));

            return new PrepQuery(sql, qParams);
        }
        //------------------------------------------------------------------
        private static PrepQuery GetSentAccountDocByDate()
        {
            QueryParamCollection qParams = new QueryParamCollection();

            // Selects documents with update number 1 at or before the time parameter, newest
            // first. ClearDoc depends on this order when it takes the last row's time as the next
            // bound.
            string sql = String.Format("select {2}, {3}, {4} from {1} where {4}<={0}{4} and {5}=1 order by {4} desc",
                        QueryParam.ParamsPref,
                        SyncConst.AccountDoc.TableName,
                        SyncConst.AccountDoc.AccountDocID1,
                        SyncConst.AccountDoc.AccountDocID2,
                        SyncConst.AccountDoc.AccountDocTime,
                        SyncConst.UpdateNumField);

            qParams.Add(new QueryParam(SyncConst.AccountDoc.TableName, SyncConst.AccountDoc.AccountDocTime, SyncConst.AccountDoc.AccountDocTime));
            
            return new PrepQuery(sql, qParams);
        }
        //------------------------------------------------------------------
        private static PrepQuery DeleteByBoundsQuery(string tableName, string timeColumnName)
        {
            QueryParamCollection qParams = new QueryParamCollection();

            // Both time bounds are inclusive. The two time parameters target the same column and
            // are told apart only by their names.
            string sql = String.Format("delete from {1} where {2}>={0}{3} and {2}<={0}{4} and {5}={0}{5}",
                        QueryParam.ParamsPref,
                        tableName,
                        timeColumnName,
                        PRM_TIME_LOW, PRM_TIME_HIGH, 
                        SyncConst.UpdateNumField);

            qParams.Add(new QueryParam(tableName, timeColumnName, PRM_TIME_HIGH));
            qParams.Add(new QueryParam(tableName, timeColumnName, PRM_TIME_LOW));
            qParams.Add(new QueryParam(tableName, SyncConst.UpdateNumField, SyncConst.UpdateNumField));

            return new PrepQuery(sql, qParams);
        }
        //------------------------------------------------------------------
        private static PrepQuery GetHighBoundQuery(string tableName, string timeColumnName)
        {
            QueryParamCollection qParams = new QueryParamCollection();

            // max gives NULL when no row matches, and ClearDir then stops windowing and returns.
            string sql = String.Format("select max({2}) from {1} where {3}={0}{3} and {2}<={0}{4}",
                        QueryParam.ParamsPref,
                        tableName,
                        timeColumnName,
                        SyncConst.UpdateNumField, PRM_TIME_HIGH);

            qParams.Add(new QueryParam(tableName, SyncConst.UpdateNumField, SyncConst.UpdateNumField));
            qParams.Add(new QueryParam(tableName, timeColumnName, PRM_TIME_HIGH));

            return new PrepQuery(sql, qParams);
        }
        //------------------------------------------------------------------
        private static PrepQuery GetRecordsCountQuery(string tableName, string timeColumnName)
        {
            QueryParamCollection qParams = new QueryParamCollection();

            // Uses the same filter as FastDeleteQuery, so its count equals the number of rows that
            // delete would remove.
            string sql = String.Format("select count(*) from {1} where {3}={0}{3} and {2}<={0}{4}",
                        QueryParam.ParamsPref,
                        tableName,
                        timeColumnName,
                        SyncConst.UpdateNumField, PRM_TIME_HIGH);

            qParams.Add(new QueryParam(tableName, SyncConst.UpdateNumField, SyncConst.UpdateNumField));
            qParams.Add(new QueryParam(tableName, timeColumnName, PRM_TIME_HIGH));

            return new PrepQuery(sql, qParams);
        }
        //------------------------------------------------------------------
        private static PrepQuery FastDeleteQuery(string tableName, string timeColumnName)
        {
            QueryParamCollection qParams = new QueryParamCollection();

            // Bounded only from above, so every matching row at or before the time is removed in
            // one statement.
            string sql = String.Format("delete from {1} where {3}={0}{3} and {2}<={0}{4}",
                        QueryParam.ParamsPref,
                        tableName,
                        timeColumnName,
                        SyncConst.UpdateNumField, PRM_TIME_HIGH);

            qParams.Add(new QueryParam(tableName, SyncConst.UpdateNumField, SyncConst.UpdateNumField));
            qParams.Add(new QueryParam(tableName, timeColumnName, PRM_TIME_HIGH));

            return new PrepQuery(sql, qParams);
        }
        //------------------------------------------------------------------
        private static PrepQuery ResetUpdateNumForClosedLocalAccountQuery()
        {
            QueryParamCollection qParams = new QueryParamCollection();

            // Has no parameters, because the suspend code is written in as a literal. It affects
            // only local accounts and does not filter on closed state.
            string sql = String.Format("update {1} set {2}=0 where {2}={4} and {3}=1",
                        QueryParam.ParamsPref,
                        SyncConst.Account.TableName,
                        SyncConst.UpdateNumField, SyncConst.Account.IsLocal,
                        SuspendDeleteCode);

            return new PrepQuery(sql, qParams);
        }
        //------------------------------------------------------------------
        private static PrepQuery GetOldLocalAccountQuery()
        {
            QueryParamCollection qParams = new QueryParamCollection();

            // Selects closed local accounts with SyncStatusFlag 0, an update number above the
            // suspend code, and a close time before the parameter.
            string sql = String.Format("select {2}, {3} from {1} where {4}=0 and {5}=1 and {6}=1 and {7}>{9} and {8}<{0}{8}",
                        QueryParam.ParamsPref,
                        SyncConst.Account.TableName,
                        SyncConst.Account.AccountID1, SyncConst.Account.AccountID2,
                        SyncConst.Account.SyncStatusFlag,
                        SyncConst.Account.IsLocal, SyncConst.Account.IsClosed,
                        SyncConst.UpdateNumField, SyncConst.Account.CloseTime,
                        SuspendDeleteCode);

            qParams.Add(new QueryParam(SyncConst.Account.TableName, SyncConst.Account.CloseTime, SyncConst.Account.CloseTime));

            return new PrepQuery(sql, qParams);
        }
        //------------------------------------------------------------------
        private static PrepQuery GetAccountDocUNToCheckQuery()
        {
            QueryParamCollection qParams = new QueryParamCollection();

            // Joins documents with transactions on both document-ID parts, filtered by both
            // account-ID parts of the transaction.
            string sql = String.Format("select distinct {1}.{3} from {1},{2} where {2}.{4}={0}{4} and {2}.{5}={0}{5} and {1}.{6}={2}.{7} and {1}.{8}={2}.{9}",
                        QueryParam.ParamsPref,
                        SyncConst.AccountDoc.TableName, SyncConst.AccountTrans.TableName,
                        SyncConst.UpdateNumField,
                        SyncConst.AccountTrans.AccountID1, SyncConst.AccountTrans.AccountID2,
                        SyncConst.AccountDoc.AccountDocID1, SyncConst.AccountTrans.AccountDocID1,
                        SyncConst.AccountDoc.AccountDocID2, SyncConst.AccountTrans.AccountDocID2);

            qParams.Add(new QueryParam(SyncConst.AccountTrans.TableName, SyncConst.AccountTrans.AccountID1, SyncConst.AccountTrans.AccountID1));
            qParams.Add(new QueryParam(SyncConst.AccountTrans.TableName, SyncConst.AccountTrans.AccountID2, SyncConst.AccountTrans.AccountID2));

            return new PrepQuery(sql, qParams);
        }
        //------------------------------------------------------------------
        private static PrepQuery DeleteAccountByIDQuery()
        {
            QueryParamCollection qParams = new QueryParamCollection();

            // Deletes one account, matched by both ID parts.
            string sql = String.Format("delete from {1} where {2}={0}{2} and {3}={0}{3}",
                        QueryParam.ParamsPref,
                        SyncConst.Account.TableName,
                        SyncConst.Account.AccountID1, SyncConst.Account.AccountID2);
            qParams.Add(new QueryParam(SyncConst.Account.TableName, SyncConst.Account.AccountID1, SyncConst.Account.AccountID1));
            qParams.Add(new QueryParam(SyncConst.Account.TableName, SyncConst.Account.AccountID2, SyncConst.Account.AccountID2));

            return new PrepQuery(sql, qParams);
        }
        //------------------------------------------------------------------
        private static PrepQuery SetAccountSuspendDeleteCodeQuery()
        {
            QueryParamCollection qParams = new QueryParamCollection();

            // Both ID parts are parameters, while the suspend code is a literal value in the SQL.
            string sql = String.Format("update {1} set {4}={5} where {2}={0}{2} and {3}={0}{3}",
                        QueryParam.ParamsPref,
                        SyncConst.Account.TableName,
                        SyncConst.Account.AccountID1, SyncConst.Account.AccountID2,
                        SyncConst.UpdateNumField, SuspendDeleteCode);
           
            qParams.Add(new QueryParam(SyncConst.Account.TableName, SyncConst.Account.AccountID1, SyncConst.Account.AccountID1));
            qParams.Add(new QueryParam(SyncConst.Account.TableName, SyncConst.Account.AccountID2, SyncConst.Account.AccountID2));
            
            return new PrepQuery(sql, qParams);
        }
        //----------------------------------------------------------------
        //  Код ошибки
        //----------------------------------------------------------------
        private static int ErrCommon
        {
            get {return (int)ProcErrorCodes.PC800CommonError;}
        }
        //------------------------------------------------------------------
        private static int WrnCommon
        {
            // Log code used for the abort message written by CheckClearTerminated.
            get {return (int)ProcErrorCodes.PC200CommonWarning;}
        }
        //------------------------------------------------------------------
        private static int MsgCommon
        {
            // Log code used for every debug progress message in this class.
            get {return (int)ProcLogCodes.PC00CommonMessage;}
        }

        //----------------------------------------------------------------
        //  Прервать процесс очистки
        //----------------------------------------------------------------
        private void CheckClearTerminated()
        {
            // A true result from the handler stops cleaning. The exception propagates out of
            // Execute, so no later pass runs.
            if (checkTerminatedHandler.Invoke())
            {
                string message = CultureStrings.CleaningAborted;
                Log.Write(message, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(WrnCommon));
                throw new AbortException(message);
            }
        }
    }
}
