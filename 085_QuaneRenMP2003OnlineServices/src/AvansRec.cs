/*
 * Serves the records of the AvansRec table to remote callers. The four data operations list the
 * records from a recent time window, fetch one record by its four-part key, mark a record as
 * deleted, and add rows in bulk from a client table. Each of them first checks through
 * CheckStarted that the online service is running, then runs parameterized SQL built from
 * SyncConst names on the instance's single MPBaseMediator. It opens the mediator inside a lock and
 * closes it in a finally block. Rows are only flagged as deleted, and both read queries skip
 * flagged rows, so DeleteReceipt hides a record from later GetAllReceipts and GetReceipt calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;


namespace QuaneRen.MP2003.OnlineServices
{
	/// <summary>
	/// Derives from MarshalByRefObject, so remote clients reach the server-side instance through a
	/// proxy and their calls can overlap on it.
	/// </summary>
	public class AvansRec : MarshalByRefObject
	{
		/// <summary>
		/// This is the same mediator object as dataBase, seen through IMPDataBaseReadStream; the
		/// cast in the constructor throws at construction if the mediator lacks that interface.
		/// </summary>
		private IMPDataBaseReadStream baseReadStream = null;

		/// <summary>
		/// Each parameter name appears twice, in the SQL text after the prefix and as the name of a
		/// QueryParam, so both uses must stay equal.
		/// </summary>
		private static readonly string PRM_DATE_FROM = "DATE_FROM";
		private static readonly string PRM_DATE_TO   = "DATE_TO";

		/// <summary>
		/// One mediator per instance; every operation locks on it so overlapping remote calls never
		/// open, use or close it at the same time.
		/// </summary>
		IMPDataBase dataBase = new MPBaseMediator();


		public AvansRec()
		{
			baseReadStream = (IMPDataBaseReadStream)dataBase;		
		}


		public bool IsRunning()
		{
			return OnlineServiceManager.IsRunning;
		}


		/// <summary>
		/// Returns the header columns of unflagged records whose time lies strictly inside the last
		/// timePeriod; for example, a two-hour period asked at 14:00 matches times after 12:00 and
		/// before 14:00.
		/// </summary>
		public DataTable GetAllReceipts(TimeSpan timePeriod)
		{
			// This check sits before the try, so a stopped service raises MPOnlineException to the
			// caller without being logged or notified.
			CheckStarted();
			try
			{
                string dateFrom = DateTimeHelper.ToLogDate(DateTime.Now - timePeriod);
                string dateTo = DateTimeHelper.ToLogDate(DateTime.Now);
				// {0} is the parameter prefix, {1} the table, {2} to {8} the selected columns with
				// {8} the receipt time, {9} and {10} the bound names, and {11} the delete flag,
				// which must be 0.
				string sql = string.Format("select {2},{3},{4},{5},{6},{7},{8} from {1} " + 
					"where {8}>{0}{9} and {8}<{0}{10} and {11}=0",
					QueryParam.ParamsPref, 
					SyncConst.AvansRec.TableName, SyncConst.AvansRec.AvansRecNum, SyncConst.AvansRec.SessID,
					SyncConst.AvansRec.SystemID, SyncConst.AvansRec.SareaID, SyncConst.AvansRec.CashierID, 
					SyncConst.AvansRec.CashierName, SyncConst.AvansRec.AvansRecTime, PRM_DATE_FROM, PRM_DATE_TO, SyncConst.DelFlagField);
				QueryParamCollection prms = new QueryParamCollection();

				prms.Add(new QueryParam(SyncConst.AvansRec.TableName, SyncConst.AvansRec.AvansRecTime, PRM_DATE_FROM, dateFrom));
				prms.Add(new QueryParam(SyncConst.AvansRec.TableName, SyncConst.AvansRec.AvansRecTime, PRM_DATE_TO,   dateTo));

				PrepQuery prepSql = new PrepQuery(sql, prms);
				// Open, query and Close run inside one lock so the mediator's open state belongs
				// to a single call; Close sits in finally so a failed query still releases it.
				lock(dataBase)
				{
					try 
					{
						dataBase.Open(null, false, false);
						DataTable result = dataBase.GetDir(prepSql, true);
						// Binary remoting format keeps the table smaller on the wire than the
						// default XML; Mono cannot write a column's length in it, so the lengths are dropped.
						foreach (DataColumn column in result.Columns)
							column.MaxLength = -1;
						result.RemotingFormat = SerializationFormat.Binary;
						return result;
					}
					finally 
					{
						dataBase.Close();
					}
				} 
			}
			catch(Exception ex)
			{
				// The error is logged and queued for notification, then rethrown with a bare
				// throw, so the caller gets the original exception and stack.
				Log.Write(ex.Message, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.UploadRecFromRemClt)); 
				NotifyService.AddMessage(ex);
				throw;
			}
		}


		public DataTable GetReceipt(int recNum, int sessID, int systemID, int sareaID)
		{
			CheckStarted();
			try
			{
				// Each parameter is named after its own column, so {0}{2} is the prefix followed
				// by the record-number column name, matching the QueryParam added below.
				string sql = string.Format("select * from {1} " + 
					"where {2}={0}{2} and {3}={0}{3} and {4}={0}{4} and {5}={0}{5} and {6}=0",
					QueryParam.ParamsPref, 
					SyncConst.AvansRec.TableName, SyncConst.AvansRec.AvansRecNum, SyncConst.AvansRec.SessID,
					SyncConst.AvansRec.SystemID, SyncConst.AvansRec.SareaID, SyncConst.DelFlagField);

				QueryParamCollection prms = new QueryParamCollection();
				prms.Add(new QueryParam(SyncConst.AvansRec.TableName, SyncConst.AvansRec.AvansRecNum, SyncConst.AvansRec.AvansRecNum, recNum));
				prms.Add(new QueryParam(SyncConst.AvansRec.TableName, SyncConst.AvansRec.SessID, SyncConst.AvansRec.SessID, sessID));
				prms.Add(new QueryParam(SyncConst.AvansRec.TableName, SyncConst.AvansRec.SystemID, SyncConst.AvansRec.SystemID, systemID));
				prms.Add(new QueryParam(SyncConst.AvansRec.TableName, SyncConst.AvansRec.SareaID, SyncConst.AvansRec.SareaID, sareaID));

				PrepQuery prepSql = new PrepQuery(sql, prms);
				lock(dataBase)
				{
					try 
					{
						dataBase.Open(null, false, false);
						DataTable result = dataBase.GetDir(prepSql, true);
						foreach (DataColumn column in result.Columns)
							column.MaxLength = -1;
						result.RemotingFormat = SerializationFormat.Binary;
						return result;
					}
					finally 
					{
						dataBase.Close();
					}
				} 
			}
			catch(Exception ex)
			{
				Log.Write(ex.Message, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.UploadRecFromRemClt)); 
				NotifyService.AddMessage(ex);
				throw;
			}
		}


		/// <summary>
		/// Soft delete: sets the delete flag to 1 and the update-number field to 0 on the matching
		/// record, leaving the row in the table.
		/// </summary>
		public void DeleteReceipt(int recNum, int sessID, int systemID, int sareaID)
		{
			CheckStarted();
			try
			{
				string sql = string.Format("update {1} set {2}=1, {3}=0 " + 
					"where {4}={0}{4} and {5}={0}{5} and {6}={0}{6} and {7}={0}{7}",
					QueryParam.ParamsPref, 
					SyncConst.AvansRec.TableName, 
					SyncConst.DelFlagField, SyncConst.UpdateNumField,
					SyncConst.AvansRec.AvansRecNum, SyncConst.AvansRec.SessID,
					SyncConst.AvansRec.SystemID, SyncConst.AvansRec.SareaID);

				QueryParamCollection prms = new QueryParamCollection();
				prms.Add(new QueryParam(SyncConst.AvansRec.TableName, SyncConst.AvansRec.AvansRecNum, SyncConst.AvansRec.AvansRecNum, recNum));
				prms.Add(new QueryParam(SyncConst.AvansRec.TableName, SyncConst.AvansRec.SessID, SyncConst.AvansRec.SessID, sessID));
				prms.Add(new QueryParam(SyncConst.AvansRec.TableName, SyncConst.AvansRec.SystemID, SyncConst.AvansRec.SystemID, systemID));
				prms.Add(new QueryParam(SyncConst.AvansRec.TableName, SyncConst.AvansRec.SareaID, SyncConst.AvansRec.SareaID, sareaID));

				PrepQuery prepSql = new PrepQuery(sql, prms);
				lock(dataBase)
				{
					try {
						dataBase.Open(null, false, false);
						((IMPDbCommandExecuter) dataBase).ExecuteNonQuery(prepSql);
					}
					finally {
						dataBase.Close();
					}
				} 
			}
			catch(Exception ex)
			{
				Log.Write(ex.Message, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.UploadRecFromRemClt)); 
				NotifyService.AddMessage(ex);
				throw;
			}
		}


		/// <summary>
		/// Copies the client rows into a table that has the stored schema and writes them with a
		/// single UpdateDir call.
		/// </summary>
		public void AddReceipt(DataTable dirToAdd)
		{
			CheckStarted();
			try
			{
				// An empty table returns before the database is opened, so it is never compared
				// with the schema.
				if(dirToAdd.Rows.Count == 0)
				{
					return;
				}
				lock(dataBase)
				{
					try 
					{
						dataBase.Open(null, false, false);
						DataTable schemaTable = dataBase.GetDirSchema(SyncConst.AvansRec.TableName);
						// Only the column count is compared; names are matched in the copy below,
						// where a name missing from dirToAdd makes the DataRow indexer throw
						// before UpdateDir runs.
						if(schemaTable.Columns.Count != dirToAdd.Columns.Count)
						{
							throw new MPDbException(CultureStrings.AvansSchemaMismatch);
						}

						foreach(DataRow dirRow in dirToAdd.Rows)
						{
							DataRow tableRow = schemaTable.NewRow();
							foreach(DataColumn dirColumn in schemaTable.Columns)
							{
								// Values are looked up by the schema's column names, so the column
								// order in dirToAdd does not matter.
								tableRow[dirColumn] = dirRow[dirColumn.ColumnName];
							}
							schemaTable.Rows.Add(tableRow);
						}
						dataBase.UpdateDir(schemaTable);
					}
					finally 
					{
						dataBase.Close();
					}
				} 
			}
			catch(Exception ex)
			{
				Log.Write(ex.Message, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.UploadRecFromRemClt)); 
				NotifyService.AddMessage(ex);
				throw;
			}
		}


		#region Private helper methods

		/// <summary>
		/// Throws MPOnlineException when OnlineServiceManager reports the service stopped.
		/// </summary>
		private void CheckStarted()
		{
			if(!IsRunning())
			{	
				throw new MPOnlineException(CultureStrings.OnlineServiceNotRunning);
			}
		}
		
		#endregion
	}
}
