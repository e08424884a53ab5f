/*
 * Serves the records of the PostponedRec table to remote callers, following the same pattern as
 * AvansRec. It offers a time-window listing, the same listing narrowed to one SareaID, lookup by a
 * four-part key, deletion, and bulk adding from a client table. Unlike AvansRec it keeps no delete
 * flag: reads return every matching row, and DeleteReceipt removes the row outright. Returned
 * tables are set to XML remoting and keep their column lengths. Each operation that touches the
 * database checks that the service is running and locks the instance's one mediator around Open
 * and Close. It logs any failure, queues it for notification and rethrows it.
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
	/// A MarshalByRefObject, so remote clients reach one server-side instance through a proxy and
	/// their calls can overlap, which is why every database use locks dataBase.
	/// </summary>
	public class PostponedRec : MarshalByRefObject
	{
		private IMPDataBaseReadStream baseReadStream = null;
		/// <summary>
		/// These are the window-bound parameter names, used both in the SQL text and in the
		/// QueryParam objects, so each pair must match.
		/// </summary>
		private static readonly string PRM_DATE_FROM = "DATE_FROM";
		private static readonly string PRM_DATE_TO   = "DATE_TO";

		/// <summary>
		/// One mediator per instance, used as the lock that serializes Open, work and Close across
		/// concurrent calls.
		/// </summary>
		IMPDataBase dataBase = new MPBaseMediator();


		public PostponedRec()
		{
			baseReadStream = (IMPDataBaseReadStream)dataBase;		
		}


		public bool IsRunning()
		{
			return OnlineServiceManager.IsRunning;
		}


		/// <summary>
		/// Returns the header columns of the records whose time lies strictly between now minus
		/// timePeriod and now; with no delete-flag filter, every stored row in that window is
		/// included.
		/// </summary>
		public DataTable GetAllReceipts(TimeSpan timePeriod)
		{
			CheckStarted();
			try
			{
                string dateFrom = DateTimeHelper.ToLogDate(DateTime.Now - timePeriod);
                string dateTo = DateTimeHelper.ToLogDate(DateTime.Now);
				// {0} is the parameter prefix, {1} the table, {2} to {8} the columns with {8} the
				// receipt time, and {9} and {10} the bound parameter names.
				string sql = string.Format("select {2},{3},{4},{5},{6},{7},{8} from {1} " + 
					"where {8}>{0}{9} and {8}<{0}{10}",
					QueryParam.ParamsPref, 
					SyncConst.PostponedRec.TableName, SyncConst.PostponedRec.PostponedRecNum, SyncConst.PostponedRec.SessID,
					SyncConst.PostponedRec.SystemID, SyncConst.PostponedRec.SareaID, SyncConst.PostponedRec.CashierID, 
					SyncConst.PostponedRec.CashierName, SyncConst.PostponedRec.PostponedRecTime, PRM_DATE_FROM, PRM_DATE_TO);
				QueryParamCollection prms = new QueryParamCollection();
				prms.Add(new QueryParam(SyncConst.PostponedRec.TableName, SyncConst.PostponedRec.PostponedRecTime, PRM_DATE_FROM, dateFrom));
				prms.Add(new QueryParam(SyncConst.PostponedRec.TableName, SyncConst.PostponedRec.PostponedRecTime, PRM_DATE_TO,   dateTo));

				PrepQuery prepSql = new PrepQuery(sql, prms);
				lock(dataBase)
				{
					try 
					{
						dataBase.Open(null, false, false);
						DataTable result = dataBase.GetDir(prepSql, true);
						// Sets XML remoting format and leaves column lengths as read, unlike the
						// binary tables with cleared lengths that AvansRec returns.
						result.RemotingFormat = SerializationFormat.Xml;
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
		/// The postponed receipts of GetAllReceipts that belong to one sales area.
		/// </summary>
		public DataTable GetAllReceiptsFromSarea(TimeSpan timePeriod, int sareaId)
		{
			// Reuses the full window query, so the running check, logging and notification happen
			// inside that call; the SareaID filter is then applied in memory, not in SQL.
			DataTable result = GetAllReceipts(timePeriod);
			// Select returns a separate array of matches, so removing rows from result inside this
			// loop does not disturb the enumeration; for sareaId 3 and rows with areas 1, 3 and 3,
			// only the area-1 row is removed and two rows remain.
			foreach (DataRow row in result.Select(string.Format("{0} <> {1}", SyncConst.PostponedRec.SareaID, sareaId)))
			{
				// Rows.Remove takes the row out of the table entirely instead of marking it
				// deleted, so the returned table simply lacks it.
				result.Rows.Remove(row);
			}
			return result;
		}


		public DataTable GetReceipt(int recNum, int sessID, int systemID, int sareaID)
		{
			CheckStarted();
			try
			{
				// Parameters are named after their columns, so {0}{2} is the prefix followed by
				// the record-number column name; with no delete flag, any stored match is
				// returned.
				string sql = string.Format("select * from {1} " + 
					"where {2}={0}{2} and {3}={0}{3} and {4}={0}{4} and {5}={0}{5}",
					QueryParam.ParamsPref, 
					SyncConst.PostponedRec.TableName, SyncConst.PostponedRec.PostponedRecNum, SyncConst.PostponedRec.SessID,
					SyncConst.PostponedRec.SystemID, SyncConst.PostponedRec.SareaID);

				QueryParamCollection prms = new QueryParamCollection();
				prms.Add(new QueryParam(SyncConst.PostponedRec.TableName, SyncConst.PostponedRec.PostponedRecNum, SyncConst.PostponedRec.PostponedRecNum, recNum));
				prms.Add(new QueryParam(SyncConst.PostponedRec.TableName, SyncConst.PostponedRec.SessID, SyncConst.PostponedRec.SessID, sessID));
				prms.Add(new QueryParam(SyncConst.PostponedRec.TableName, SyncConst.PostponedRec.SystemID, SyncConst.PostponedRec.SystemID, systemID));
				prms.Add(new QueryParam(SyncConst.PostponedRec.TableName, SyncConst.PostponedRec.SareaID, SyncConst.PostponedRec.SareaID, sareaID));

				PrepQuery prepSql = new PrepQuery(sql, prms);
				lock(dataBase)
				{
					try 
					{
						dataBase.Open(null, false, false);
						DataTable result = dataBase.GetDir(prepSql, true);
						result.RemotingFormat = SerializationFormat.Xml;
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
        /// Removes the matching record with a SQL delete; since no flag is kept, the row cannot be
        /// read back afterwards.
        /// </summary>
        public void DeleteReceipt(int recNum, int sessID, int systemID, int sareaID)
        {
            CheckStarted();
            try
            {
                string sql = string.Format("delete from {1} " +
                                           "where {2}={0}{2} and {3}={0}{3} and {4}={0}{4} and {5}={0}{5}",
                                           QueryParam.ParamsPref,
                                           SyncConst.PostponedRec.TableName,
                                           SyncConst.PostponedRec.PostponedRecNum,
                                           SyncConst.PostponedRec.SessID,
                                           SyncConst.PostponedRec.SystemID,
                                           SyncConst.PostponedRec.SareaID);

                QueryParamCollection prms = new QueryParamCollection();
                prms.Add(new QueryParam(SyncConst.PostponedRec.TableName, SyncConst.PostponedRec.PostponedRecNum,
                                        SyncConst.PostponedRec.PostponedRecNum, recNum));
                prms.Add(new QueryParam(SyncConst.PostponedRec.TableName, SyncConst.PostponedRec.SessID,
                                        SyncConst.PostponedRec.SessID, sessID));
                prms.Add(new QueryParam(SyncConst.PostponedRec.TableName, SyncConst.PostponedRec.SystemID,
                                        SyncConst.PostponedRec.SystemID, systemID));
                prms.Add(new QueryParam(SyncConst.PostponedRec.TableName, SyncConst.PostponedRec.SareaID,
                                        SyncConst.PostponedRec.SareaID, sareaID));

                PrepQuery prepSql = new PrepQuery(sql, prms);
                lock (dataBase)
                {
                    try
                    {
                        // The cast below throws inside the try if the mediator lacks
                        // IMPDbCommandExecuter, so that failure is also logged, notified and
                        // rethrown.
                        dataBase.Open(null, false, false);
                        ((IMPDbCommandExecuter) dataBase).ExecuteNonQuery(prepSql);
                    }
                    finally
                    {
                        dataBase.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex.Message, Log.MessageType.Error,
                          MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.UploadRecFromRemClt));
                NotifyService.AddMessage(ex);
                throw;
            }
        }


		/// <summary>
		/// Copies the client rows into a table with the stored PostponedRec schema and writes them
		/// with one UpdateDir call.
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
						DataTable schemaTable = dataBase.GetDirSchema(SyncConst.PostponedRec.TableName);
						// Only the column count is checked; names are matched during the copy,
						// where a name missing from dirToAdd makes the indexer throw before
						// UpdateDir runs.
						if(schemaTable.Columns.Count != dirToAdd.Columns.Count)
						{
							throw new MPDbException(CultureStrings.PostponedSchemaMismatch);
						}

						foreach(DataRow dirRow in dirToAdd.Rows)
						{
							DataRow tableRow = schemaTable.NewRow();
							foreach(DataColumn dirColumn in schemaTable.Columns)
							{
								// Values are read by column name, so the column order in dirToAdd
								// does not matter.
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
				// Errors raised inside the try, including a null dirToAdd or the schema mismatch
				// above, are logged, queued for notification and rethrown unchanged.
				Log.Write(ex.Message, Log.MessageType.Error, MPLogInfoHolder.GetLogInfo(LogEventCodes.DataSync.UploadRecFromRemClt)); 
				NotifyService.AddMessage(ex);
				throw;
			}
		}


		#region Private helper methods

		/// <summary>
		/// Throws MPOnlineException when OnlineServiceManager reports the service stopped; each
		/// data method calls it before its try, so this error is neither logged nor notified.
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
