/*
 * Reads, updates and deletes the database rows behind inserted client-form requests: the request
 * headers, their items, the client-form item definitions and an import log. Each public method
 * rejects a null context manager, then builds SQL text with string.Format from SyncConst table and
 * column names. It binds the values through a QueryParamCollection, wraps text and parameters in a
 * PrepQuery, and runs it inside an access context that is disposed when the method ends. A
 * request's state lives in the header's update-number column: LoadRequests takes rows whose value
 * is zero or more, the Mark methods write other values, LoadProblemRequests reads rows with one
 * chosen value, and MarkBackNonItegrityRequests moves every row from one value to another.
 * MarkRequestAsProblem also writes an import-log row built from a static, empty table template
 * shared by all instances, and the log Load and Delete methods read and remove those rows. Apart
 * from that template, the class keeps no state between calls.
 */
using System;
using System.Data;

using QuaneRen.Globals;

using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.SAMRequestService.RequestEntities;

namespace QuaneRen.MP2003.SAMRequestService.ClientFormDataAccess
{
    /// <summary>
    /// Represents DataBase requester.
    /// Executes specialized inserted requests.
    /// </summary>
    public class ClientFormDbExecutor
    {
        #region Constructor

        /// <summary>
        /// Runs once, before the class is first used, and builds the schema-only template that
        /// MarkRequestAsProblem copies for each log insert. The columns are added by name only, so
        /// each one takes DataTable's default string type, and this class never adds rows to the
        /// template itself.
        /// </summary>
        static ClientFormDbExecutor()
        {
            ClientFormDbExecutor.requestLog  = new DataTable(SyncConst.ImportClntFormLog.TableName);
            // The six columns match the six fields that MarkRequestAsProblem fills in. A field set
            // there without a column here makes the row indexer throw, because the named column
            // does not exist.
            ClientFormDbExecutor.requestLog.Columns.Add(SyncConst.ImportClntFormLog.SAreaID);
            ClientFormDbExecutor.requestLog.Columns.Add(SyncConst.ImportClntFormLog.SystemID);
            ClientFormDbExecutor.requestLog.Columns.Add(SyncConst.ImportClntFormLog.ClientFormResultID);
            ClientFormDbExecutor.requestLog.Columns.Add(SyncConst.ImportClntFormLog.ErrorCode);
            ClientFormDbExecutor.requestLog.Columns.Add(SyncConst.ImportClntFormLog.Message);
            ClientFormDbExecutor.requestLog.Columns.Add(SyncConst.ImportClntFormLog.TimeParsed);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Load unchecked requests from DB
        /// </summary>
        /// <param name="contextManager">Context managr of database connection</param>
        /// <param name="topCount">Number of returned records</param>
        /// <returns></returns>
        public DataTable LoadRequests(IDbContextManager contextManager, int topCount)
        {
            // Every public method starts with this guard, so a null manager fails before any SQL
            // is built or any context is opened.
            if (contextManager == null)
            {
                throw new ArgumentNullException("contextManager");
            }
            // Slots are {0} table, {1} FillTime, {2} delete flag and {3} update number, so the
            // text reads WHERE DelFlag=0 AND (NOT UpdateNum<0) ORDER BY FillTime. Only rows with
            // an update number of 0 or more pass, so rows the Mark methods set to -1
            // (NonIntegrityRequest) or -2 (ProblemRequest) are skipped. A NULL update number also
            // fails, because NOT applied to an unknown comparison stays unknown. Rows come back
            // oldest fill time first.
            string cmdText = string.Format("SELECT * FROM {0} WHERE {2}=0 AND (NOT {3}<0) ORDER BY {1}",
                new object[]
                    {SyncConst.SAMClntFormResult.TableName, SyncConst.SAMClntFormResult.FillTime, SyncConst.DelFlagField, SyncConst.UpdateNumField});

            // The text has no placeholders, since both filter values are literals, so this
            // collection stays empty. It is still passed because PrepQuery takes text and
            // parameters together.
            QueryParamCollection _params = new QueryParamCollection();

            PrepQuery pq =
                new PrepQuery(cmdText,
                              _params);

            DataTable clientFormResult;

            // The context is opened only for this call and is disposed by using even if ExecSql
            // throws. The cast requires the returned context to also implement ISqlExecutor;
            // otherwise an InvalidCastException is raised.
            using (IDbAccessContext accessContext = contextManager.CreateContext())
            {
                // topCount goes to the two-argument ExecSql overload together with the query; the
                // SQL text itself has no row limit.
                clientFormResult = ((ISqlExecutor)accessContext).ExecSql(pq, topCount);
            }

            return clientFormResult;
        }

        /// <summary>
        /// Load unchecked request Items from DB
        /// </summary>
        /// <param name="contextManager">Context managr of database connection</param>
        /// <param name="sAreaId">ID of Sales Area table</param>
        /// <param name="systemId">System Id value</param>
        /// <param name="clientFormResultId">ID of Client Form Result</param>
        /// <returns></returns>
        public DataTable LoadRequestItems(IDbContextManager contextManager, int sAreaId, int systemId, int clientFormResultId)
        {
            if (contextManager == null)
            {
                throw new ArgumentNullException("contextManager");
            }
            // Slot {1} is the parameter prefix and slots {2}, {3} and {4} are column names, so
            // each condition reads Column=<prefix>Column, for example SAreaID=<prefix>SAreaID.
            // Together the three columns select the items of one request.
            string cmdText = String.Format("SELECT * FROM {0} WHERE {2}={1}{2} AND {3}={1}{3} AND {4}={1}{4}",
                                            new object[]
                                                    {
                                                        SyncConst.SAMClntFormResultItems.TableName,
                                                        QueryParam.ParamsPref,
                                                        SyncConst.SAMClntFormResultItems.SAreaID,
                                                        SyncConst.SAMClntFormResultItems.SystemID,
                                                        SyncConst.SAMClntFormResultItems.ClntFormResultID
                                                    });


            // A fresh collection per call, so parameter values from one call never reach another.
            QueryParamCollection queryParamCollection = new QueryParamCollection();

            // Each QueryParam is built from the table name, the column name given twice, and the
            // value. The column constant is the same one written after the prefix in the text,
            // which ties each value to its placeholder. The values travel as parameters, not as
            // part of the text.
            queryParamCollection.Add(new QueryParam(SyncConst.SAMClntFormResultItems.TableName,
                                                    SyncConst.SAMClntFormResultItems.SAreaID,
                                                    SyncConst.SAMClntFormResultItems.SAreaID,
                                                    sAreaId));

            queryParamCollection.Add(new QueryParam(SyncConst.SAMClntFormResultItems.TableName,
                                                    SyncConst.SAMClntFormResultItems.SystemID,
                                                    SyncConst.SAMClntFormResultItems.SystemID,
                                                    systemId));
            
            queryParamCollection.Add(new QueryParam(SyncConst.SAMClntFormResultItems.TableName,
                                                    SyncConst.SAMClntFormResultItems.ClntFormResultID,
                                                    SyncConst.SAMClntFormResultItems.ClntFormResultID,
                                                    clientFormResultId));

            // PrepQuery only pairs the text with its parameters; nothing reaches the database
            // until ExecSql runs below.
            PrepQuery pq = new PrepQuery(cmdText, queryParamCollection);

            DataTable clientFormResultItems;

            using (IDbAccessContext accessContext = contextManager.CreateContext())
            {
                // Unlike LoadRequests, no row count is passed, so every matching item row is
                // returned.
                clientFormResultItems = ((ISqlExecutor) accessContext).ExecSql(pq);
            }

            return clientFormResultItems;
        }

        /// <summary>
        /// Mark request as non-integral
        /// </summary>
        /// <param name="contextManager">Context managr of database connection</param>
        /// <param name="sAreaId">ID of Sales Area table</param>
        /// <param name="systemId">System Id value</param>
        /// <param name="clientFormResultId">ID of Client Form Result</param>
        /// <param name="updateNumberValue">UpdateNumber value</param>
        public void MarkRequestAsNonItegrity(IDbContextManager contextManager, int sAreaId, int systemId, int clientFormResultId, int updateNumberValue)
        {
            if (contextManager == null)
            {
                throw new ArgumentNullException("contextManager");
            }
            using (IDbAccessContext accessContext = contextManager.CreateContext())
            {
                // Slot {5} is the update-number column. The statement sets
                // UpdateNum=<prefix>UpdateNum on the header rows whose three key columns all
                // match. For example, passing -1 (NonIntegrityRequest) stores -1, after which
                // LoadRequests skips the row until MarkBackNonItegrityRequests moves it back. The
                // value is not checked, so any int is written.
                string updateCmd = string.Format("UPDATE {0} SET {5}={1}{5} WHERE {2} = {1}{2} " + "AND {3}={1}{3} AND {4}={1}{4}",
                                                 new object[]
                                                         {
                                                             SyncConst.SAMClntFormResult.TableName,
                                                             QueryParam.ParamsPref,
                                                             SyncConst.SAMClntFormResult.SAreaID,
                                                             SyncConst.SAMClntFormResult.SystemID,
                                                             SyncConst.SAMClntFormResult.ClntFormResultID,
                                                             SyncConst.UpdateNumField
                                                         });

                // The parameters are built inside the using block, so the context is already open
                // while they are prepared.
                QueryParamCollection rqParams = new QueryParamCollection();

                rqParams.Add(new QueryParam(SyncConst.SAMClntFormResult.TableName,
                                            SyncConst.SAMClntFormResult.SAreaID,
                                            SyncConst.SAMClntFormResult.SAreaID,
                                            sAreaId));

                rqParams.Add(new QueryParam(SyncConst.SAMClntFormResult.TableName,
                                            SyncConst.SAMClntFormResult.SystemID,
                                            SyncConst.SAMClntFormResult.SystemID,
                                            systemId));

                rqParams.Add(new QueryParam(SyncConst.SAMClntFormResult.TableName,
                                            SyncConst.SAMClntFormResult.ClntFormResultID,
                                            SyncConst.SAMClntFormResult.ClntFormResultID,
                                            clientFormResultId));

                // This fourth parameter carries the new value for the SET clause; the first three
                // only select the row.
                rqParams.Add(new QueryParam(SyncConst.SAMClntFormResult.TableName,
                                            SyncConst.UpdateNumField,
                                            SyncConst.UpdateNumField,
                                            updateNumberValue));

                PrepQuery pq = new PrepQuery(updateCmd,
                                             rqParams);

                ((ISqlExecutor)accessContext).ExecNonQuery(pq);
            }
        }

        /// <summary>
        /// Mark back unchecked non-integral request
        /// </summary>
        /// <param name="contextManager">Context managr of database connection</param>
        /// <param name="nonIntegiryUpdateNumberValue">Non-Integral value <see cref="RequestUpdateNumberCodes"/></param>
        /// <param name="integiryUpdateNumberValue">Integral Value <see cref="RequestUpdateNumberCodes"/></param>
        public void MarkBackNonItegrityRequests(IDbContextManager contextManager, int nonIntegiryUpdateNumberValue, int integiryUpdateNumberValue)
        {
            if (contextManager == null)
            {
                throw new ArgumentNullException("contextManager");
            }
            using (IDbAccessContext accessContext = contextManager.CreateContext())
            {
                // The old value is formatted into the text as an int literal in slot {3}, while
                // the new value is the single bound parameter. With nonIntegiryUpdateNumberValue
                // -1 and integiryUpdateNumberValue 0, the text reads SET
                // UpdateNum=<prefix>UpdateNum WHERE UpdateNum=-1 and the parameter holds 0. Every
                // row at -1 then returns to 0, and LoadRequests picks it up again. There is no key
                // or delete-flag filter, so all matching header rows change at once.
                string updateCmd = string.Format("UPDATE {0} SET {2}={1}{2} WHERE {2}={3}",
                                                 new object[]
                                                         {
                                                             SyncConst.SAMClntFormResult.TableName,
                                                             QueryParam.ParamsPref,
                                                             SyncConst.UpdateNumField,
                                                             nonIntegiryUpdateNumberValue
                                                         });

                QueryParamCollection rqParams = new QueryParamCollection();

                // Only one parameter is bound, named after the update-number column and used by
                // the SET clause. The WHERE side compares the same column to a literal, so the two
                // do not clash.
                rqParams.Add(new QueryParam(SyncConst.SAMClntFormResult.TableName,
                                            SyncConst.UpdateNumField,
                                            SyncConst.UpdateNumField,
                                            integiryUpdateNumberValue));

                PrepQuery pq = new PrepQuery(updateCmd,
                                             rqParams);

                ((ISqlExecutor)accessContext).ExecNonQuery(pq);
            }
        }

        /// <summary>
        /// Mark request as problem
        /// </summary>
        /// <param name="contextManager">Context managr of database connection</param>
        /// <param name="sAreaId">ID of Sales Area table</param>
        /// <param name="systemId">System Id value</param>
        /// <param name="clientFormResultId">ID of Client Form Result</param>
        /// <param name="updateNumberValue">UpdateNumber value</param>
        /// <param name="errorCode">Code of processing error</param>
        /// <param name="message">System message</param>
        /// <param name="parseTime">Processing date time</param>
        public void MarkRequestAsProblem(IDbContextManager contextManager, int sAreaId, int systemId,
                                  int clientFormResultId, int updateNumberValue, int errorCode, string message, DateTime parseTime)
        {
            if (contextManager == null)
            {
                throw new ArgumentNullException("contextManager");
            }
            using (IDbAccessContext accessContext = contextManager.CreateContext())
            {
                // This is the same UPDATE as in MarkRequestAsNonItegrity: it sets the update
                // number on the header row matched by the three keys. Setting it to -2
                // (ProblemRequest), for example, keeps the row out of LoadRequests and makes it
                // visible to LoadProblemRequests called with -2.
                string updateCmd = string.Format("UPDATE {0} SET {5}={1}{5} WHERE {2} = {1}{2} " + "AND {3}={1}{3} AND {4}={1}{4}",
                                                 new object[]
                                                         {
                                                             SyncConst.SAMClntFormResult.TableName,
                                                             QueryParam.ParamsPref,
                                                             SyncConst.SAMClntFormResult.SAreaID,
                                                             SyncConst.SAMClntFormResult.SystemID,
                                                             SyncConst.SAMClntFormResult.ClntFormResultID,
                                                             SyncConst.UpdateNumField
                                                         });

                QueryParamCollection rqParams = new QueryParamCollection();

                rqParams.Add(new QueryParam(SyncConst.SAMClntFormResult.TableName,
                                            SyncConst.SAMClntFormResult.SAreaID,
                                            SyncConst.SAMClntFormResult.SAreaID,
                                            sAreaId));

                rqParams.Add(new QueryParam(SyncConst.SAMClntFormResult.TableName,
                                            SyncConst.SAMClntFormResult.SystemID,
                                            SyncConst.SAMClntFormResult.SystemID,
                                            systemId));

                rqParams.Add(new QueryParam(SyncConst.SAMClntFormResult.TableName,
                                            SyncConst.SAMClntFormResult.ClntFormResultID,
                                            SyncConst.SAMClntFormResult.ClntFormResultID,
                                            clientFormResultId));

                // The new update-number value for the SET clause; the three parameters above only
                // select the row.
                rqParams.Add(new QueryParam(SyncConst.SAMClntFormResult.TableName,
                                            SyncConst.UpdateNumField,
                                            SyncConst.UpdateNumField,
                                            updateNumberValue));

                PrepQuery pq = new PrepQuery(updateCmd,
                                             rqParams);

                ((ISqlExecutor)accessContext).ExecNonQuery(pq);

                // The update runs first, so if it throws, no log row is written; both writes use
                // the same access context. Copying the static template gives this call its own
                // empty table with the log columns. The shared template never gains rows, and a
                // call never carries rows over from an earlier call.
                DataTable requestLogTemp = ClientFormDbExecutor.requestLog.Copy();
                // The copy is given the log table's name before it is filled and handed to
                // UpdateDir.
                requestLogTemp.TableName = SyncConst.ImportClntFormLog.TableName;

                // NewRow only creates a detached row with the log columns; it joins the table at
                // Rows.Add below.
                DataRow requestResultLog = requestLogTemp.NewRow();

                requestResultLog[SyncConst.ImportClntFormLog.SAreaID] = sAreaId;
                requestResultLog[SyncConst.ImportClntFormLog.SystemID] = systemId;
                requestResultLog[SyncConst.ImportClntFormLog.ClientFormResultID] = clientFormResultId;
                requestResultLog[SyncConst.ImportClntFormLog.ErrorCode] = errorCode;
                // A null message is stored as DBNull.Value, because a DataRow cell does not take a
                // plain null.
                requestResultLog[SyncConst.ImportClntFormLog.Message] = message != null ? (object) message : DBNull.Value;
                // The parse time is passed through DateTimeHelper.ToLogDate before it is stored.
                requestResultLog[SyncConst.ImportClntFormLog.TimeParsed] = DateTimeHelper.ToLogDate(parseTime);

                // Rows.Add gives the row the Added state. Since it is the only row in the copy,
                // UpdateDir receives a table holding exactly this one new log entry. Nothing
                // checks for an existing log row with the same keys, so a second call for the same
                // request adds a second row.
                requestLogTemp.Rows.Add(requestResultLog);

                ((ISqlExecutor)accessContext).UpdateDir(requestLogTemp);
            }
        }

        /// <summary>
        /// Load Client Form Items
        /// </summary>
        /// <param name="contextManager">Context managr of database connection</param>
        /// <param name="clientFormId">ID of Client Form value</param>
        /// <param name="clientFormItemId">Client Form Item</param>
        /// <returns></returns>
        public DataTable LoadClientFormItems(IDbContextManager contextManager, int clientFormId, int clientFormItemId)
        {
            if (contextManager == null)
            {
                throw new ArgumentNullException("contextManager");
            }
            using (IDbAccessContext accessContext = contextManager.CreateContext())
            {
                // This Format call passes plain arguments rather than an object array. The slots
                // are {0} table, {1} prefix, {2} form id column, {3} item id column and {4} delete
                // flag. The result is ClntFormID=<prefix>ClntFormID AND
                // ClntFormItemID=<prefix>ClntFormItemID AND DelFlag=0, so items flagged as deleted
                // are left out.
                string getClntFormItems = string.Format("SELECT * FROM {0} WHERE {2}={1}{2} AND {3}={1}{3} AND {4}=0",
                                        SyncConst.ClntFormItems.TableName,
                                        QueryParam.ParamsPref,
                                        SyncConst.ClntFormItems.ClntFormID,
                                        SyncConst.ClntFormItems.ClntFormItemID,
                                        SyncConst.DelFlagField
                                        );

                QueryParamCollection getClinFormParams = new QueryParamCollection();

                getClinFormParams.Add(new QueryParam(SyncConst.ClntFormItems.TableName,
                                                     SyncConst.ClntFormItems.ClntFormID,
                                                     SyncConst.ClntFormItems.ClntFormID,
                                                     clientFormId));

                getClinFormParams.Add(new QueryParam(SyncConst.ClntFormItems.TableName,
                                                     SyncConst.ClntFormItems.ClntFormItemID,
                                                     SyncConst.ClntFormItems.ClntFormItemID,
                                                     clientFormItemId));

                PrepQuery getClientFormItemsQ = new PrepQuery (getClntFormItems,
                                                               getClinFormParams);

                // The ExecSql result is taken before leaving the block, and the context is
                // disposed as the method returns.
                return ((ISqlExecutor)accessContext).ExecSql(getClientFormItemsQ);
            }
        }

        /// <summary>
        /// Delete Request Items
        /// </summary>
        /// <param name="contextManager">Context managr of database connection</param>
        /// <param name="sAreaId">ID of Sales Area table</param>
        /// <param name="systemId">System Id value</param>
        /// <param name="clientFormResultId">ID of Client Form Result</param>
        public void DeleteRequestItems(IDbContextManager contextManager, int sAreaId, int systemId, int clientFormResultId)
        {
            if (contextManager == null)
            {
                throw new ArgumentNullException("contextManager");
            }
            // Removes every item row of one request, using the same three-column key that
            // LoadRequestItems reads with. The trailing comma in the initializer adds no element,
            // so the array holds five values for slots {0} to {4}.
            string cmdText = string.Format("DELETE FROM {0} WHERE {2} = {1}{2} " +
                                                                 "AND {3}={1}{3} AND {4}={1}{4}",
                                                                 new object[]
                                                                     {
                                                                         SyncConst.SAMClntFormResultItems.TableName,
                                                                         QueryParam.ParamsPref,
                                                                         SyncConst.SAMClntFormResultItems.SAreaID,
                                                                         SyncConst.SAMClntFormResultItems.SystemID,
                                                                         SyncConst.SAMClntFormResultItems.ClntFormResultID,
                                                                     });

            QueryParamCollection rqParams = new QueryParamCollection();

            rqParams.Add(new QueryParam(SyncConst.SAMClntFormResultItems.TableName,
                                        SyncConst.SAMClntFormResultItems.SAreaID,
                                        SyncConst.SAMClntFormResultItems.SAreaID,
                                        sAreaId));

            rqParams.Add(new QueryParam(SyncConst.SAMClntFormResultItems.TableName,
                                        SyncConst.SAMClntFormResultItems.SystemID,
                                        SyncConst.SAMClntFormResultItems.SystemID,
                                        systemId));

            rqParams.Add(new QueryParam(SyncConst.SAMClntFormResultItems.TableName,
                                        SyncConst.SAMClntFormResultItems.ClntFormResultID,
                                        SyncConst.SAMClntFormResultItems.ClntFormResultID,
                                        clientFormResultId));

            PrepQuery pq = new PrepQuery(cmdText,
                                         rqParams);

            // Text and parameters are built before the context opens, so the context is held only
            // for ExecNonQuery. A key with no matching rows deletes nothing, and this method does
            // not report that.
            using (IDbAccessContext accessContext = contextManager.CreateContext())
            {
                ((ISqlExecutor) accessContext).ExecNonQuery(pq);
            }
        }

        /// <summary>
        /// Delete Request
        /// </summary>
        /// <param name="contextManager">Context managr of database connection</param>
        /// <param name="sAreaId">ID of Sales Area table</param>
        /// <param name="systemId">System Id value</param>
        /// <param name="clientFormResultId">ID of Client Form Result</param>
        public void DeleteRequest(IDbContextManager contextManager, int sAreaId, int systemId, int clientFormResultId)
        {
            if (contextManager == null)
            {
                throw new ArgumentNullException("contextManager");
            }
            // Deletes the header row with the given three keys and nothing else. The items and the
            // import log are untouched: DeleteRequestItems and DeleteRequestRequetsLogItem must be
            // called separately to remove those rows, and this class sets no order among the three
            // calls.
            string cmdText = string.Format("DELETE FROM {0} WHERE {2} = {1}{2} " +
                                                                 "AND {3}={1}{3} AND {4}={1}{4}",
                                                                 new object[]
                                                                     {
                                                                         SyncConst.SAMClntFormResult.TableName,
                                                                         QueryParam.ParamsPref,
                                                                         SyncConst.SAMClntFormResult.SAreaID,
                                                                         SyncConst.SAMClntFormResult.SystemID,
                                                                         SyncConst.SAMClntFormResult.ClntFormResultID,
                                                                     });

            QueryParamCollection rqParams = new QueryParamCollection();

            rqParams.Add(new QueryParam(SyncConst.SAMClntFormResult.TableName,
                                        SyncConst.SAMClntFormResult.SAreaID,
                                        SyncConst.SAMClntFormResult.SAreaID,
                                        sAreaId));

            rqParams.Add(new QueryParam(SyncConst.SAMClntFormResult.TableName,
                                        SyncConst.SAMClntFormResult.SystemID,
                                        SyncConst.SAMClntFormResult.SystemID,
                                        systemId));

            rqParams.Add(new QueryParam(SyncConst.SAMClntFormResult.TableName,
                                        SyncConst.SAMClntFormResult.ClntFormResultID,
                                        SyncConst.SAMClntFormResult.ClntFormResultID,
                                        clientFormResultId));

            PrepQuery pq = new PrepQuery(cmdText,
                                         rqParams);

            // The context is opened only after the query is fully prepared, and it is disposed
            // right after the delete runs.
            using (IDbAccessContext accessContext = contextManager.CreateContext())
            {
                ((ISqlExecutor)accessContext).ExecNonQuery(pq);
            }
        }

        /// <summary>
        /// Delete problem request in log
        /// </summary>
        /// <param name="contextManager">Context managr of database connection</param>
        /// <param name="sAreaId">ID of Sales Area table</param>
        /// <param name="systemId">System Id value</param>
        /// <param name="clientFormResultId">ID of Client Form Result</param>
        public void DeleteRequestRequetsLogItem(IDbContextManager contextManager, int sAreaId, int systemId, int clientFormResultId)
        {
            if (contextManager == null)
            {
                throw new ArgumentNullException("contextManager");
            }
            // Removes all import-log rows for the key, including several rows if
            // MarkRequestAsProblem logged the same request more than once.
            string cmdText = string.Format("DELETE FROM {0} WHERE {2} = {1}{2} " +
                                                                 "AND {3}={1}{3} AND {4}={1}{4}",
                                                                 new object[]
                                                                     {
                                                                         SyncConst.ImportClntFormLog.TableName,
                                                                         QueryParam.ParamsPref,
                                                                         SyncConst.ImportClntFormLog.SAreaID,
                                                                         SyncConst.ImportClntFormLog.SystemID,
                                                                         SyncConst.ImportClntFormLog.ClientFormResultID,
                                                                     });

            QueryParamCollection rqParams = new QueryParamCollection();

            rqParams.Add(new QueryParam(SyncConst.ImportClntFormLog.TableName,
                                        SyncConst.ImportClntFormLog.SAreaID,
                                        SyncConst.ImportClntFormLog.SAreaID,
                                        sAreaId));

            rqParams.Add(new QueryParam(SyncConst.ImportClntFormLog.TableName,
                                        SyncConst.ImportClntFormLog.SystemID,
                                        SyncConst.ImportClntFormLog.SystemID,
                                        systemId));

            rqParams.Add(new QueryParam(SyncConst.ImportClntFormLog.TableName,
                                        SyncConst.ImportClntFormLog.ClientFormResultID,
                                        SyncConst.ImportClntFormLog.ClientFormResultID,
                                        clientFormResultId));

            PrepQuery pq = new PrepQuery(cmdText,
                                         rqParams);

            using (IDbAccessContext accessContext = contextManager.CreateContext())
            {
                ((ISqlExecutor)accessContext).ExecNonQuery(pq);
            }
        }

        /// <summary>
        /// Load requests with problems
        /// </summary>
        /// <param name="contextManager">Context managr of database connection</param>
        /// <param name="updateNumberErrorCode">Problem value of UpdateNumber field</param>
        /// <returns></returns>
        public DataTable LoadProblemRequests(IDbContextManager contextManager, int updateNumberErrorCode)
        {
            if (contextManager == null)
            {
                throw new ArgumentNullException("contextManager");
            }
            // Slots are {0} table, {1} FillTime, {2} delete flag, {3} prefix and {4} update
            // number, giving DelFlag=<prefix>DelFlag AND UpdateNum=<prefix>UpdateNum ORDER BY
            // FillTime. Here both values are bound parameters, whereas LoadRequests writes its
            // delete-flag filter as a literal.
            string cmdText = string.Format("SELECT * FROM {0} WHERE {2}={3}{2} AND {4}={3}{4} ORDER BY {1}",
                new object[] { SyncConst.SAMClntFormResult.TableName, SyncConst.SAMClntFormResult.FillTime, SyncConst.DelFlagField, QueryParam.ParamsPref, SyncConst.UpdateNumField });

            // Zero selects rows not flagged as deleted, the same test LoadRequests and
            // LoadClientFormItems write as a literal 0.
            int del = 0;

            QueryParamCollection _params = new QueryParamCollection();
            _params.Add(new QueryParam(SyncConst.SAMClntFormResult.TableName, SyncConst.DelFlagField, SyncConst.DelFlagField, del));
            // Passing -2 (ProblemRequest) returns the rows MarkRequestAsProblem set to -2, and
            // passing -1 returns the rows MarkRequestAsNonItegrity set to -1. The value is bound
            // as given, so a code nothing has written returns no rows.
            _params.Add(new QueryParam(SyncConst.SAMClntFormResult.TableName, SyncConst.UpdateNumField, SyncConst.UpdateNumField, updateNumberErrorCode));

            PrepQuery pq = new PrepQuery(cmdText,
                _params);

            DataTable clientForms;

            using (IDbAccessContext accessContext = contextManager.CreateContext())
            {
                // No row count is passed here, unlike LoadRequests, so every matching problem
                // request is returned, oldest fill time first.
                clientForms = ((ISqlExecutor)accessContext).ExecSql(pq);
            }

            return clientForms;
        }

        /// <summary>
        /// Load problem request log
        /// </summary>
        /// <param name="contextManager">Context managr of database connection</param>
        /// <param name="sAreaId">ID of Sales Area table</param>
        /// <param name="systemId">System Id value</param>
        /// <param name="clientFormResultId">ID of Client Form Result</param>
        /// <returns></returns>
        public DataTable LoadRequestLogItem(IDbContextManager contextManager, int sAreaId, int systemId, int clientFormResultId)
        {
            if (contextManager == null)
            {
                throw new ArgumentNullException("contextManager");
            }
            // Reads the import-log rows written by MarkRequestAsProblem for one request key. The
            // result can hold several rows, because the log insert does not check for earlier
            // entries.
            string cmdText = string.Format("SELECT * FROM {0} WHERE {2}={1}{2} AND {3}={1}{3} AND {4}={1}{4}",
                                                                  new object[]
                                                                     {
                                                                         SyncConst.ImportClntFormLog.TableName,
                                                                         QueryParam.ParamsPref,
                                                                         SyncConst.ImportClntFormLog.SAreaID,
                                                                         SyncConst.ImportClntFormLog.SystemID,
                                                                         SyncConst.ImportClntFormLog.ClientFormResultID
                                                                     });

            QueryParamCollection rqParams = new QueryParamCollection();

            rqParams.Add(new QueryParam(SyncConst.ImportClntFormLog.TableName,
                                        SyncConst.ImportClntFormLog.SAreaID,
                                        SyncConst.ImportClntFormLog.SAreaID,
                                        sAreaId));

            rqParams.Add(new QueryParam(SyncConst.ImportClntFormLog.TableName,
                                        SyncConst.ImportClntFormLog.SystemID,
                                        SyncConst.ImportClntFormLog.SystemID,
                                        systemId));

            rqParams.Add(new QueryParam(SyncConst.ImportClntFormLog.TableName,
                                        SyncConst.ImportClntFormLog.ClientFormResultID,
                                        SyncConst.ImportClntFormLog.ClientFormResultID,
                                        clientFormResultId));

            PrepQuery pq = new PrepQuery(cmdText,
                                         rqParams);

            // This local has the same name as the static template field and hides it inside this
            // method; the template is not read here.
            DataTable requestLog;

            using (IDbAccessContext accessContext = contextManager.CreateContext())
            {
                requestLog = ((ISqlExecutor)accessContext).ExecSql(pq);
            }

            return requestLog;
        }

        #endregion

        /// <summary>
        /// Schema-only template for the import-log table, built once by the static constructor and
        /// shared by all instances. MarkRequestAsProblem works on a copy of it and never adds rows
        /// to it, which keeps it empty.
        /// </summary>
        private static readonly DataTable requestLog;
    }
}
