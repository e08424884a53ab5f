/*
 * Builds and runs parameterized SQL against three tables: requests, their items and an import
 * request log. Every public method rejects a null IDbContextManager with ArgumentNullException.
 * Each one opens its own context in a using block. Statements are composed with string.Format from
 * column-name constants, and each parameter is named by putting QueryParam.ParamsPref before its
 * column name. The update-number column carries state: LoadRequests returns only rows at zero or
 * above, and negative codes set requests aside. A static log table with no rows is the schema
 * template for log inserts.
 */
using System;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using SyncConst = QuaneRen.MP2003.Globals.SyncConst;
using ImportRequestLog = QuaneRen.MP2003.Globals.SyncConst.ImportRequestLog;

namespace QuaneRen.MP2003.SAMRequestService.RequestDataAccess
{
	/// <summary>
	/// Has no instance fields, so any instance behaves the same; the only shared state is the
	/// static log template.
	/// </summary>
	internal class RequestDbExecutor
	{
		/// <summary>
		/// Template holding the six log columns and never given rows; MarkRequestAsProblem copies
		/// it instead of filling it, so this shared table stays empty across calls.
		/// </summary>
		static private DataTable requestLog;

		/// <summary>
		/// Runs once before the type is first used; columns are added by name only, so each gets
		/// DataColumn's default type, string.
		/// </summary>
		static RequestDbExecutor()
		{
			requestLog = new DataTable(SyncConst.ImportRequestLog.TableName);
			requestLog.Columns.Add(SyncConst.ImportRequestLog.SAreaID);
      requestLog.Columns.Add(SyncConst.ImportRequestLog.SystemID);
      requestLog.Columns.Add(SyncConst.ImportRequestLog.RequestID);
			requestLog.Columns.Add(SyncConst.ImportRequestLog.ErrorCode);
			requestLog.Columns.Add(SyncConst.ImportRequestLog.Message);
			requestLog.Columns.Add(SyncConst.ImportRequestLog.TimeParsed);
		}

		public RequestDbExecutor()
		{
		}

		/// <summary>
		/// Returns pending requests ordered by request time and passes topCount along to ExecSql.
		/// The filter keeps rows whose delete flag equals 0 and whose update number is not below 0.
		/// A row with update number 0 or 3 is returned, while rows set to -1 or -2 are skipped.
		/// </summary>
		public DataTable LoadRequests(IDbContextManager contextManager, int topCount)
		{
			if (contextManager == null)
				throw new ArgumentNullException("contextManager");

			// Placeholders: {0} table, {1} ordering column, {2} delete flag, {3} parameter prefix,
			// {4} update number. The NOT ... < form, compared against a parameter holding 0,
			// expresses "at least zero".
			string sqlSelect = string.Format("SELECT * FROM {0} WHERE {2}={3}{2} AND (NOT {4}<{3}{4}) ORDER BY {1}",
				SyncConst.RequestSync.SAMTableName, SyncConst.RequestSync.RequestTime, SyncConst.DelFlagField, QueryParam.ParamsPref,
				SyncConst.UpdateNumField);

			var delFlagVal = 0;
			QueryParamCollection colParams = new QueryParamCollection();
			colParams.Add(new QueryParam(SyncConst.RequestSync.SAMTableName, SyncConst.DelFlagField, SyncConst.DelFlagField, delFlagVal));
			colParams.Add(new QueryParam(SyncConst.RequestSync.SAMTableName, SyncConst.UpdateNumField, SyncConst.UpdateNumField, 0));

			PrepQuery prepQuery = new PrepQuery(sqlSelect, colParams);
			using (IDbAccessContext context = contextManager.CreateContext())
				return context.ExecSql(prepQuery, topCount);
		}

		/// <summary>
		/// Same delete-flag filter and ordering as LoadRequests, but it matches one exact
		/// update-number code and passes no row count to ExecSql; the gateway asks for -2.
		/// </summary>
		public DataTable LoadProblemRequests(IDbContextManager contextManager, int updateNumberErrorCode)
		{
			if (contextManager == null)
				throw new ArgumentNullException("contextManager");

			string sqlSelect = string.Format("SELECT * FROM {0} WHERE {2}={3}{2} AND {4}={3}{4} ORDER BY {1}",
				SyncConst.RequestSync.SAMTableName, SyncConst.RequestSync.RequestTime, SyncConst.DelFlagField, QueryParam.ParamsPref,
				SyncConst.UpdateNumField);

      var delFlagVal = 0;
      QueryParamCollection colParams = new QueryParamCollection();
			colParams.Add(new QueryParam(SyncConst.RequestSync.SAMTableName, SyncConst.DelFlagField, SyncConst.DelFlagField, delFlagVal));
			colParams.Add(new QueryParam(SyncConst.RequestSync.SAMTableName, SyncConst.UpdateNumField, SyncConst.UpdateNumField, updateNumberErrorCode));

			PrepQuery prepQuery = new PrepQuery(sqlSelect, colParams);
			using (IDbAccessContext context = contextManager.CreateContext())
				return context.ExecSql(prepQuery);
		}

		/// <summary>
		/// Reads every log row with no filter and no ordering.
		/// </summary>
		public DataTable LoadRequestLog(IDbContextManager contextManager)
		{
			if (contextManager == null)
				throw new ArgumentNullException("contextManager");

			string sqlSelect = string.Format("SELECT * FROM {0}", SyncConst.ImportRequestLog.TableName);

			QueryParamCollection colParams = new QueryParamCollection();
			PrepQuery prepQuery = new PrepQuery(sqlSelect, colParams);
			using (IDbAccessContext context = contextManager.CreateContext())
				return context.ExecSql(prepQuery);
		}

		/// <summary>
		/// Looks up the log rows of one request by its three-part key. The result can be empty or
		/// hold several rows; the gateway treats empty as an integrity error and otherwise uses the
		/// first row.
		/// </summary>
		public DataTable LoadRequestLogItem(IDbContextManager contextManager, int sAreaId, int systemId, int requestId)
		{
			if (contextManager == null)
				throw new ArgumentNullException("contextManager");

			string sqlSelect = string.Format("SELECT * FROM {0} WHERE {2}={1}{2} AND {3}={1}{3} AND {4}={1}{4}",
				SyncConst.ImportRequestLog.TableName, 
        QueryParam.ParamsPref, 
        ImportRequestLog.SAreaID, 
        ImportRequestLog.SystemID, 
        ImportRequestLog.RequestID);

			QueryParamCollection colParams = new QueryParamCollection();
      colParams.Add(new QueryParam(SyncConst.ImportRequestLog.TableName, 
        ImportRequestLog.SAreaID, 
        ImportRequestLog.SAreaID, 
        sAreaId));
      colParams.Add(new QueryParam(SyncConst.ImportRequestLog.TableName, 
        ImportRequestLog.SystemID, 
        ImportRequestLog.SystemID,
        systemId));
      colParams.Add(new QueryParam(SyncConst.ImportRequestLog.TableName, 
        ImportRequestLog.RequestID, 
        ImportRequestLog.RequestID, 
        requestId));

			PrepQuery prepQuery = new PrepQuery(sqlSelect, colParams);
			using (IDbAccessContext context = contextManager.CreateContext())
				return context.ExecSql(prepQuery);
		}

    /// <summary>
    /// Records a problem in two steps on one context. First the request row's update number is
    /// overwritten with updateNumberValue; a negative value keeps LoadRequests from returning the
    /// row. Then a single log row carrying the error code, message and parse time is built and
    /// handed to UpdateDir.
    /// </summary>
    public void MarkRequestAsProblem(IDbContextManager contextManager, int sAreaId, int systemId, int requestId, int updateNumberValue, int errorCode, string message, DateTime parseTime)
    {
      if (contextManager == null)
        throw new ArgumentNullException("contextManager");

      using (IDbAccessContext context = contextManager.CreateContext())
      {
        // {5} is the column being set and {2} to {4} form the three-part key; each takes a
        // parameter named after its column.
        string sqlUpdate = string.Format("UPDATE {0} SET {5}={1}{5} WHERE {2} = {1}{2} AND {3}={1}{3} AND {4}={1}{4}",
          SyncConst.RequestSync.SAMTableName, 
          QueryParam.ParamsPref,
          SyncConst.RequestSync.SAreaID, 
          SyncConst.RequestSync.SystemID, 
          SyncConst.RequestSync.RequestID,
          SyncConst.UpdateNumField);

        QueryParamCollection colParams = new QueryParamCollection();
        colParams.Add(new QueryParam(SyncConst.RequestSync.SAMTableName, 
          SyncConst.RequestSync.SAreaID, 
          SyncConst.RequestSync.SAreaID,
          sAreaId));
        colParams.Add(new QueryParam(SyncConst.RequestSync.SAMTableName, 
          SyncConst.RequestSync.SystemID, 
          SyncConst.RequestSync.SystemID,
          systemId));
        colParams.Add(new QueryParam(SyncConst.RequestSync.SAMTableName, 
          SyncConst.RequestSync.RequestID, 
          SyncConst.RequestSync.RequestID,
          requestId));
        colParams.Add(new QueryParam(SyncConst.RequestSync.SAMTableName, 
          SyncConst.UpdateNumField, SyncConst.UpdateNumField,
          updateNumberValue));

        PrepQuery prepQuery = new PrepQuery(sqlUpdate, colParams);
        context.ExecNonQuery(prepQuery);

        // Working on a copy leaves the static template untouched, so rows from earlier calls never
        // reach this call's UpdateDir.
        DataTable tableCopy = requestLog.Copy();
        tableCopy.TableName = ImportRequestLog.TableName;

        DataRow newRow = tableCopy.NewRow();
        newRow[ImportRequestLog.SAreaID] = sAreaId;
        newRow[ImportRequestLog.SystemID] = systemId;
        newRow[ImportRequestLog.RequestID] = requestId;
        newRow[ImportRequestLog.ErrorCode] = errorCode;
        // A null message becomes DBNull.Value so the column gets a database null; the cast to
        // object gives both branches of the conditional one type.
        newRow[ImportRequestLog.Message] = (message == null) ? (object) DBNull.Value : message;
        // The parse time goes through DateTimeHelper.ToLogDate before it lands in the string-typed
        // column.
        newRow[ImportRequestLog.TimeParsed] = DateTimeHelper.ToLogDate(parseTime);
        tableCopy.Rows.Add(newRow);
        context.UpdateDir(tableCopy);
      }
    }

    /// <summary>
    /// Deletes only the request row matching all three key parts; its items and log rows have their
    /// own delete methods.
    /// </summary>
    public void DeleteRequest(IDbContextManager contextManager, int sAreaId, int systemId, int requestId)
		{
			if (contextManager == null)
				throw new ArgumentNullException("contextManager");

			string sqlDelete = string.Format("DELETE FROM {0} WHERE {2} = {1}{2} AND {3}={1}{3} AND {4}={1}{4}",
                                       SyncConst.RequestSync.SAMTableName,
                                       QueryParam.ParamsPref,
                                       SyncConst.RequestSync.SAreaID,
                                       SyncConst.RequestSync.SystemID,
                                       SyncConst.RequestSync.RequestID);
			QueryParamCollection colParams = new QueryParamCollection();
      colParams.Add(new QueryParam(SyncConst.RequestSync.SAMTableName, 
        SyncConst.RequestSync.SAreaID, 
        SyncConst.RequestSync.SAreaID,
        sAreaId));
      colParams.Add(new QueryParam(SyncConst.RequestSync.SAMTableName, 
        SyncConst.RequestSync.SystemID, 
        SyncConst.RequestSync.SystemID,
        systemId));
      colParams.Add(new QueryParam(SyncConst.RequestSync.SAMTableName, 
        SyncConst.RequestSync.RequestID, 
        SyncConst.RequestSync.RequestID,
        requestId));

			PrepQuery prepQuery = new PrepQuery(sqlDelete, colParams);
			using (IDbAccessContext context = contextManager.CreateContext())
				context.ExecNonQuery(prepQuery);
		}

		/// <summary>
		/// Returns all item rows of one request, matched on the item table's own key columns; an
		/// empty table is returned as is.
		/// </summary>
		public DataTable LoadRequestItems(IDbContextManager contextManager, int sAreaId, int systemId, int requestId)
		{
			if (contextManager == null)
				throw new ArgumentNullException("contextManager");

			string sqlSelect = string.Format("SELECT * FROM {0} WHERE {2}={1}{2} AND {3}={1}{3} AND {4}={1}{4}",
			  SyncConst.RequestItemsSync.SAMTableName, QueryParam.ParamsPref, 
        SyncConst.RequestItemsSync.SAreaID,
        SyncConst.RequestItemsSync.SystemID,
        SyncConst.RequestItemsSync.RequestID);

      QueryParamCollection colParams = new QueryParamCollection();
      colParams.Add(new QueryParam(SyncConst.RequestItemsSync.SAMTableName, 
        SyncConst.RequestItemsSync.SAreaID, 
        SyncConst.RequestItemsSync.SAreaID,
        sAreaId));
      colParams.Add(new QueryParam(SyncConst.RequestItemsSync.SAMTableName, 
        SyncConst.RequestItemsSync.SystemID, 
        SyncConst.RequestItemsSync.SystemID,
        systemId));
      colParams.Add(new QueryParam(SyncConst.RequestItemsSync.SAMTableName, 
        SyncConst.RequestItemsSync.RequestID, 
        SyncConst.RequestItemsSync.RequestID,
        requestId));

			PrepQuery prepQuery = new PrepQuery(sqlSelect, colParams);
			using (IDbAccessContext context = contextManager.CreateContext())
				return context.ExecSql(prepQuery);
		}

		/// <summary>
		/// Uses the same filter as LoadRequestItems, so it removes exactly the rows that method
		/// would return for the key.
		/// </summary>
		public void DeleteRequestItems(IDbContextManager contextManager, int sAreaId, int systemId, int requestId)
		{
			if (contextManager == null)
				throw new ArgumentNullException("contextManager");

			string sqlDelete = string.Format("DELETE FROM {0} WHERE {2} = {1}{2} AND {3}={1}{3} AND {4}={1}{4}",
                                       SyncConst.RequestItemsSync.SAMTableName,
                                       QueryParam.ParamsPref,
                                       SyncConst.RequestItemsSync.SAreaID,
                                       SyncConst.RequestItemsSync.SystemID,
                                       SyncConst.RequestItemsSync.RequestID);
			QueryParamCollection colParams = new QueryParamCollection();
      colParams.Add(new QueryParam(SyncConst.RequestItemsSync.SAMTableName, 
        SyncConst.RequestItemsSync.SAreaID, 
        SyncConst.RequestItemsSync.SAreaID,
        sAreaId));
      colParams.Add(new QueryParam(SyncConst.RequestItemsSync.SAMTableName, 
        SyncConst.RequestItemsSync.SystemID, 
        SyncConst.RequestItemsSync.SystemID,
        systemId));
      colParams.Add(new QueryParam(SyncConst.RequestItemsSync.SAMTableName, 
        SyncConst.RequestItemsSync.RequestID, 
        SyncConst.RequestItemsSync.RequestID,
        requestId));

			PrepQuery prepQuery = new PrepQuery(sqlDelete, colParams);
			using (IDbAccessContext context = contextManager.CreateContext())
				context.ExecNonQuery(prepQuery);
		}

    /// <summary>
    /// Deletes the log rows of one request, keyed the same way as LoadRequestLogItem.
    /// </summary>
    public void DeleteRequestRequetsLogItem(IDbContextManager contextManager, int sAreaId, int systemId, int requestId)
    {
      if (contextManager == null)
        throw new ArgumentNullException("contextManager");

      string sqlDelete = string.Format("DELETE FROM {0} WHERE {2} = {1}{2} AND {3}={1}{3} AND {4}={1}{4}",
                                       SyncConst.ImportRequestLog.TableName,
                                       QueryParam.ParamsPref,
                                       ImportRequestLog.SAreaID,
                                       ImportRequestLog.SystemID,
                                       ImportRequestLog.RequestID);
      QueryParamCollection colParams = new QueryParamCollection();
      colParams.Add(new QueryParam(SyncConst.ImportRequestLog.TableName, 
        ImportRequestLog.SAreaID, 
        ImportRequestLog.SAreaID,
        sAreaId));
      colParams.Add(new QueryParam(SyncConst.ImportRequestLog.TableName, 
        ImportRequestLog.SystemID, 
        ImportRequestLog.SystemID,
        systemId));
      colParams.Add(new QueryParam(SyncConst.ImportRequestLog.TableName, 
        ImportRequestLog.RequestID, 
        ImportRequestLog.RequestID,
        requestId));

        PrepQuery prepQuery = new PrepQuery(sqlDelete, colParams);
      using (IDbAccessContext context = contextManager.CreateContext())
        context.ExecNonQuery(prepQuery);
    }

    /// <summary>
    /// Overwrites only the update number of one request and, unlike MarkRequestAsProblem, writes no
    /// log row. With the gateway's -1, the row drops out of LoadRequests until
    /// MarkBackNonItegrityRequests resets it.
    /// </summary>
    public void MarkRequestAsNonItegrity(IDbContextManager contextManager, int sAreaId, int systemId, int requestId, int updateNumberValue)
    {
      if (contextManager == null)
        throw new ArgumentNullException("contextManager");

      using (IDbAccessContext context = contextManager.CreateContext())
      {
        string sqlUpdate = string.Format("UPDATE {0} SET {5}={1}{5} WHERE {2} = {1}{2} AND {3}={1}{3} AND {4}={1}{4}",
                                         SyncConst.RequestSync.SAMTableName,
                                         QueryParam.ParamsPref,
                                         SyncConst.RequestSync.SAreaID,
                                         SyncConst.RequestSync.SystemID,
                                         SyncConst.RequestSync.RequestID,
                                         SyncConst.UpdateNumField);

        QueryParamCollection colParams = new QueryParamCollection();
        colParams.Add(new QueryParam(SyncConst.RequestSync.SAMTableName, 
          SyncConst.RequestSync.SAreaID, 
          SyncConst.RequestSync.SAreaID, 
          sAreaId));
        colParams.Add(new QueryParam(SyncConst.RequestSync.SAMTableName, 
          SyncConst.RequestSync.SystemID, 
          SyncConst.RequestSync.SystemID,
          systemId));
        colParams.Add(new QueryParam(SyncConst.RequestSync.SAMTableName,
          SyncConst.RequestSync.RequestID,
          SyncConst.RequestSync.RequestID,
          requestId));
        colParams.Add(new QueryParam(SyncConst.RequestSync.SAMTableName,
          SyncConst.UpdateNumField,
          SyncConst.UpdateNumField,
          updateNumberValue));

        PrepQuery prepQuery = new PrepQuery(sqlUpdate, colParams);
        context.ExecNonQuery(prepQuery);
      }
    }

    /// <summary>
    /// Resets every request whose update number equals nonIntegiryUpdateNumberValue to
    /// integiryUpdateNumberValue, regardless of the delete flag. The old value is formatted into
    /// the SQL text as a literal, while the new one is passed as a parameter. With the gateway's -1
    /// and 0, the statement matches rows holding -1 and sets them to 0.
    /// </summary>
    public void MarkBackNonItegrityRequests(IDbContextManager contextManager, int nonIntegiryUpdateNumberValue, int integiryUpdateNumberValue)
    {
      if (contextManager == null)
        throw new ArgumentNullException("contextManager");

      using (IDbAccessContext context = contextManager.CreateContext())
      {
        string sqlUpdate = string.Format("UPDATE {0} SET {2}={1}{2} WHERE {2}={3}",
                                         SyncConst.RequestSync.SAMTableName,
                                         QueryParam.ParamsPref,
                                         SyncConst.UpdateNumField,
                                         nonIntegiryUpdateNumberValue);

        QueryParamCollection colParams = new QueryParamCollection();
        colParams.Add(new QueryParam(SyncConst.RequestSync.SAMTableName,
          SyncConst.UpdateNumField,
          SyncConst.UpdateNumField,
          integiryUpdateNumberValue));

        PrepQuery prepQuery = new PrepQuery(sqlUpdate, colParams);
        context.ExecNonQuery(prepQuery);
      }
    }
  }
}
