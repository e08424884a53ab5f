/*
 * Builds prepared SQL statements for the request sync table, its items table and the import
 * request error log. Each static method formats the text from SyncConst table and column names,
 * writes every placeholder as a column name prefixed with QueryParam.ParamsPref, and adds a
 * matching QueryParam to a new QueryParamCollection. Every call returns a fresh PrepQuery whose
 * parameters get no values here, so a caller fills them in before executing and may keep the
 * object for reuse. The request sync queries work together through UpdateNum: rows with a negative
 * value are left out of the select, and one update turns -1 back into 0.
 */
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	/// <summary>
	/// Stateless: it has no fields, and all its members are static factory methods.
	/// </summary>
	internal class RequestQueryBuilder
	{
        public static PrepQuery SelectPCRequestSyncQuery()
        {
            // The collection stays empty because the filter and the ordering use only a literal
            // and column names, not placeholders.
            QueryParamCollection dbParams = new QueryParamCollection();

            //select * from PCRequestSync where UpdateNum >= 0 order by RequestTime
            string prepQuery = string.Format
            (
                "select * from {0} where {1}>=0 order by {2}",
                SyncConst.RequestSync.PCTableName,
                SyncConst.UpdateNumField,
                SyncConst.RequestSync.RequestTime
            );

            // Rows whose UpdateNum is negative, such as those marked -1, are skipped, and the
            // ascending order by RequestTime hands rows back earliest request time first.
            return new PrepQuery(prepQuery, dbParams);
        }

        /// <summary>
        /// Selects every item row of one request, identified by the three-part key SAreaID,
        /// SystemID and RequestID; the caller must set all three parameter values.
        /// </summary>
        public static PrepQuery SelectPCRequestItemsSyncQuery()
        {
            QueryParamCollection dbParams = new QueryParamCollection();

            //select * from PCRequestItemsSync 
            //	where SAreaID = :SAreaID 
            //		and SystemID = :SystemID 
            //		and RequestID = :RequestID
            string prepQuery = string.Format
            (
                "select * from {1} where {2}={0}{2} and {3}={0}{3} and {4}={0}{4}",
                QueryParam.ParamsPref,
                SyncConst.RequestItemsSync.PCTableName,
                SyncConst.RequestItemsSync.SAreaID,
                SyncConst.RequestItemsSync.SystemID,
                SyncConst.RequestItemsSync.RequestID
            );

            // Each parameter carries the same column name used in its placeholder, which is also
            // the string a caller passes to Parameters[...] to set its value, as UpdateNumLoader
            // does for DirName.
            dbParams.Add(new QueryParam(SyncConst.RequestItemsSync.PCTableName, 
                SyncConst.RequestItemsSync.SAreaID,
                SyncConst.RequestItemsSync.SAreaID));
            dbParams.Add(new QueryParam(SyncConst.RequestItemsSync.PCTableName,
                SyncConst.RequestItemsSync.SystemID,
                SyncConst.RequestItemsSync.SystemID));
            dbParams.Add(new QueryParam(SyncConst.RequestItemsSync.PCTableName,
                SyncConst.RequestItemsSync.RequestID,
                SyncConst.RequestItemsSync.RequestID));

            return new PrepQuery(prepQuery, dbParams);
        }

        /// <summary>
        /// Writes a new UpdateNum into one request sync row chosen by its three-part key, so four
        /// values are needed; setting it to -1 hides the row from SelectPCRequestSyncQuery until
        /// ClearPartialPCRequestSyncMarkQuery runs.
        /// </summary>
        public static PrepQuery SetPCRequestSyncUpdateNumByIDQuery()
        {
            QueryParamCollection dbParams = new QueryParamCollection();

            //update PCRequestSync
            //	set UpdateNum = :UpdateNum
            //	where SAreaID = :SAreaID
            //		and SystemID = :SystemID
            //		and RequestID = :RequestID
            string prepQuery = string.Format
            (
                "update {1} set {2}={0}{2} where {3}={0}{3} and {4}={0}{4} and {5}={0}{5}",
                QueryParam.ParamsPref,
                SyncConst.RequestSync.PCTableName,
                SyncConst.UpdateNumField,
                SyncConst.RequestSync.SAreaID,
                SyncConst.RequestSync.SystemID,
                SyncConst.RequestSync.RequestID
            );

            dbParams.Add(new QueryParam(SyncConst.RequestSync.PCTableName,
                SyncConst.RequestSync.SAreaID,
                SyncConst.RequestSync.SAreaID));
            dbParams.Add(new QueryParam(SyncConst.RequestSync.PCTableName,
                SyncConst.RequestSync.SystemID,
                SyncConst.RequestSync.SystemID));
            dbParams.Add(new QueryParam(SyncConst.RequestSync.PCTableName,
                SyncConst.RequestSync.RequestID,
                SyncConst.RequestSync.RequestID));
            dbParams.Add(new QueryParam(SyncConst.RequestSync.PCTableName,
                SyncConst.UpdateNumField,
                SyncConst.UpdateNumField));

            return new PrepQuery(prepQuery, dbParams);
        }

        /// <summary>
        /// Resets every row marked -1 back to 0 across the whole table, so those rows match the
        /// &gt;=0 filter of SelectPCRequestSyncQuery again; no parameters are needed because -1 is
        /// formatted straight into the text.
        /// </summary>
        public static PrepQuery ClearPartialPCRequestSyncMarkQuery()
        {
            QueryParamCollection dbParams = new QueryParamCollection();

            // update PCRequestSync set UpdateNum = 0 where UpdateNum = -1
            string prepQuery = string.Format
            (
                "update {0} set {1}=0 where {1}={2}",
                SyncConst.RequestSync.PCTableName,
                SyncConst.UpdateNumField,
                -1
            );

            return new PrepQuery(prepQuery, dbParams);
        }

        /// <summary>
        /// Removes one request sync row by its three-part key; a key that matches no row deletes
        /// nothing.
        /// </summary>
        public static PrepQuery DeletePCRequestSyncByIDQuery()
        {
            QueryParamCollection dbParams = new QueryParamCollection();

            //delete PCRequestSync
            //	where SAreaID = :SAreaID
            //		and SystemID = :SystemID
            //		and RequestID = :RequestID
            string prepQuery = string.Format
            (
                "delete from {1} where {2}={0}{2} and {3}={0}{3} and {4}={0}{4}",
                QueryParam.ParamsPref,
                SyncConst.RequestSync.PCTableName,
                SyncConst.RequestSync.SAreaID,
                SyncConst.RequestSync.SystemID,
                SyncConst.RequestSync.RequestID
            );

            dbParams.Add(new QueryParam(SyncConst.RequestSync.PCTableName, 
                SyncConst.RequestSync.SAreaID,
                SyncConst.RequestSync.SAreaID));
            dbParams.Add(new QueryParam(SyncConst.RequestSync.PCTableName,
                SyncConst.RequestSync.SystemID,
                SyncConst.RequestSync.SystemID));
            dbParams.Add(new QueryParam(SyncConst.RequestSync.PCTableName,
                SyncConst.RequestSync.RequestID,
                SyncConst.RequestSync.RequestID));

            return new PrepQuery(prepQuery, dbParams);
        }

        /// <summary>
        /// Запрос на существование записи в таблице сообщений
        /// об ошибках при приеме заявок
        /// </summary>
        public static PrepQuery IsImportRequestLogExistsQuery()
        {
            // The selected constant 1 carries no data: any returned row means a log entry exists
            // for the key, and an empty result means there is none.
            QueryParamCollection dbParams = new QueryParamCollection();

            // select 1 from PCImportRequestLog
            //	where SAreaID = @"SAreaID"
            //		and SystemID = @"SystemID"
            //		and RequestID = @"RequestID"
            string prepQuery = string.Format
            (
                "select 1 from {1} where {2}={0}{2} and {3}={0}{3} and {4}={0}{4}",
                QueryParam.ParamsPref,
                SyncConst.ImportRequestLog.TableName,
                SyncConst.ImportRequestLog.SAreaID,
                SyncConst.ImportRequestLog.SystemID,
                SyncConst.ImportRequestLog.RequestID
            );

            dbParams.Add(new QueryParam(SyncConst.ImportRequestLog.TableName,
                SyncConst.ImportRequestLog.SAreaID,
                SyncConst.ImportRequestLog.SAreaID));
            dbParams.Add(new QueryParam(SyncConst.ImportRequestLog.TableName,
                SyncConst.ImportRequestLog.SystemID,
                SyncConst.ImportRequestLog.SystemID));
            dbParams.Add(new QueryParam(SyncConst.ImportRequestLog.TableName,
                SyncConst.ImportRequestLog.RequestID,
                SyncConst.ImportRequestLog.RequestID));

            return new PrepQuery(prepQuery, dbParams);
        }

        /// <summary>
        /// Запрос на добавление записи в таблицу сообщений
        /// об ошибках
        /// </summary>
        public static PrepQuery CreateImportRequestLogQuery()
        {
            // Inserts one error log row keyed by the same three parts as
            // IsImportRequestLogExistsQuery; the six parameters follow the order of the column
            // list and the values list.
            QueryParamCollection dbParams = new QueryParamCollection();

            // insert into PCImportRequestLog
            //	(SAreaID, SystemID, RequestID, ErrorCode, Message, TimeParsed)
            //		values(@"SAreaID", @"SystemID", @"RequestID", @"ErrorCode", @"Message", @"TimeParsed")
            string prepQuery = string.Format
            (
                "insert into {1} ({2},{3},{4},{5},{6},{7}) " +
                "values({0}{2},{0}{3},{0}{4},{0}{5},{0}{6},{0}{7})",
                QueryParam.ParamsPref,
                SyncConst.ImportRequestLog.TableName,
                SyncConst.ImportRequestLog.SAreaID,
                SyncConst.ImportRequestLog.SystemID,
                SyncConst.ImportRequestLog.RequestID,
                SyncConst.ImportRequestLog.ErrorCode,
                SyncConst.ImportRequestLog.Message,
                SyncConst.ImportRequestLog.TimeParsed
            );

            dbParams.Add(new QueryParam(SyncConst.ImportRequestLog.TableName,
                SyncConst.ImportRequestLog.SAreaID,
                SyncConst.ImportRequestLog.SAreaID));
            dbParams.Add(new QueryParam(SyncConst.ImportRequestLog.TableName,
                SyncConst.ImportRequestLog.SystemID,
                SyncConst.ImportRequestLog.SystemID));
            dbParams.Add(new QueryParam(SyncConst.ImportRequestLog.TableName,
                SyncConst.ImportRequestLog.RequestID,
                SyncConst.ImportRequestLog.RequestID));
            // ErrorCode, Message and TimeParsed carry the error details, and all six values need
            // to be set before each execution.
            dbParams.Add(new QueryParam(SyncConst.ImportRequestLog.TableName,
                SyncConst.ImportRequestLog.ErrorCode,
                SyncConst.ImportRequestLog.ErrorCode));
            dbParams.Add(new QueryParam(SyncConst.ImportRequestLog.TableName,
                SyncConst.ImportRequestLog.Message,
                SyncConst.ImportRequestLog.Message));
            dbParams.Add(new QueryParam(SyncConst.ImportRequestLog.TableName,
                SyncConst.ImportRequestLog.TimeParsed,
                SyncConst.ImportRequestLog.TimeParsed));

            return new PrepQuery(prepQuery, dbParams);
        }
	}
}
