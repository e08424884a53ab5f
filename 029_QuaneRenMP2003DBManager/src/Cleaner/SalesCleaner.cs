/*
 * Deletes sales data for work days that started before a given time. The deletion runs table by
 * table, from the most dependent rows up to the work day itself. ClearRecords gets candidate days
 * from SelectWorkDay and checks each with WorkDayCanBeDeleted, which calls SessionCanBeDeleted for
 * every session of the day. It then deletes the day-level rows, the rows of each session, and
 * finally the work day row. For each table, a force flag from IsDirToForceDelete decides whether
 * rows whose update-number field is zero are kept. For a table that is not forced, those rows
 * block the whole day in the checks and are left alone by the deletes. Progress, log messages and
 * termination checks go through base-class members, and cleaning runs only for three roles.
 */
using System;
using System.Data;
using System.Collections;
using QuaneRen.MP2003.Globals;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;


namespace QuaneRen.MP2003.DBManager.Cleaner
{
	/// <summary>
	/// Holds no state of its own; the role, database, forced-table list and termination handler all
	/// live in CleanerBase.
	/// </summary>
	internal class SalesCleaner : CleanerBase
	{
		
		/// <summary>
		/// Passes every argument to the base constructor unchanged.
		/// </summary>
		public SalesCleaner(RoleType role, IMPDataBase dataBase, ArrayList forceDelDirs, IsTerminatedHandler isTerminatedHandler) : 
			base(role, dataBase, forceDelDirs, isTerminatedHandler)
		{

		}


		/// <summary>
		/// Works through each work day returned for actualTime. A day is handled only if it passes
		/// WorkDayCanBeDeleted. Its rows are then deleted in a fixed order: WorkDayEnd, ZRep, then
		/// for each session CashIO, SalesExt, Sales, SessEnd and Sess, and last the WorkDay row, so
		/// parent rows go after the rows keyed to them.
		/// </summary>
		public override void ClearRecords(string actualTime)
		{
			// For any other role the method returns before reading the database or reporting
			// progress.
			if (!((RoleType == RoleType.Server) || 
				(RoleType == RoleType.TSD) ||
				(RoleType == RoleType.MonitoringOnlyServer)))
				return;

			// The force flags are read once per call and reused for every day and session.
			// WorkDayCanBeDeleted and SessionCanBeDeleted ask IsDirToForceDelete again on their
			// own.
			bool wdIsToForce = IsDirToForceDelete(SyncConst.WorkDay.TableName);
			bool wdeIsToForce = IsDirToForceDelete(SyncConst.WorkDayEnd.TableName);
			bool zrIsToForce = IsDirToForceDelete(SyncConst.ZRep.TableName);
			bool ciIsToForce = IsDirToForceDelete(SyncConst.CashIO.TableName);
			bool sIsToForce = IsDirToForceDelete(SyncConst.Sales.TableName);
			bool seIsToForce = IsDirToForceDelete(SyncConst.SalesExt.TableName);
			bool sessIsToForce = IsDirToForceDelete(SyncConst.Sess.TableName);
			bool sessEIsToForce = IsDirToForceDelete(SyncConst.SessEnd.TableName);

			// Appended only for tables that are not forced, so a delete on such a table spares
			// rows whose update-number field is zero. The leading space keeps it apart from the
			// last key condition.
			string updNumOprStr = String.Format(" and {0}!=0", SyncConst.UpdateNumField);
			// Delete template: {0} is the parameter prefix, {1} the table and {2} to {4} three key
			// columns, each compared with a parameter named after the column. For table T with
			// keys A, B and C, a non-forced table becomes "delete from T where A={0}A and B={0}B
			// and C={0}C and U!=0", with {0} the prefix and U the update field.
			string selectStr = "delete from {1} where {2}={0}{2} and {3}={0}{3} and {4}={0}{4}";

			SendCleaningInfoMsg(String.Format(CultureStrings.DirReading, SyncConst.WorkDay.TableName));
			// One progress step covers reading the work-day list. Progress is then reset to one
			// step per selected day, although a processed day advances it once per session rather
			// than once per day.
			SendInitProgress(1, 1);
			DataTable dt = DataBase.GetDir(SelectWorkDay(actualTime), false);
			SendStepProgress();
			SendInitProgress(1, dt.Rows.Count);

			// Each row carries only the three key columns chosen in SelectWorkDay.
			foreach (DataRow row in dt.Rows)
			{
				string query = "";
				QueryParamCollection parValues = null;

				// Called before each day, and again before each session below, so a stop request
				// is noticed between units of work.
				CheckClearTerminated();

				// A work day is identified by area, work-day and system ids together; every delete
				// and count below filters on this triple or on area, session and system.
				int sareaId = Convert.ToInt32(row[SyncConst.WorkDay.SAreaID]);
				int workDayId = Convert.ToInt32(row[SyncConst.WorkDay.WorkDayID]);
				int systemId = Convert.ToInt32(row[SyncConst.WorkDay.SystemID]);

				SendCleaningInfoMsg(CultureStrings.RecVerifyingProcess);

				string str = String.Format(CultureStrings.SalesPacketVerifyingProcess, sareaId, systemId, workDayId);
				
				Log.Write(str, Log.MessageType.Information, MPLogInfoHolder.GetLogInfo(MsgCommon));

				// The check comes before any delete, so a day that fails it keeps all its rows in
				// every table; only a log line and one progress step are produced.
				if (!WorkDayCanBeDeleted(sareaId, systemId, workDayId))
				{
					Log.Write(CultureStrings.PacketDelDenied, Log.MessageType.Information, MPLogInfoHolder.GetLogInfo(MsgCommon));
					SendStepProgress();
					continue;
				}
			
				

				// Day-level tables are deleted first, keyed by area, system and work day.
				query = String.Format(selectStr, 
					QueryParam.ParamsPref, 
					SyncConst.WorkDayEnd.TableName, 
					SyncConst.WorkDayEnd.SAreaID, 
					SyncConst.WorkDayEnd.SystemID, 
					SyncConst.WorkDayEnd.WorkDayID);
				if (!wdeIsToForce)
				{
					query += updNumOprStr;
				}
				parValues = new QueryParamCollection();
				parValues.Add(new QueryParam(SyncConst.WorkDayEnd.TableName, SyncConst.WorkDayEnd.SAreaID, SyncConst.WorkDayEnd.SAreaID, sareaId));
				parValues.Add(new QueryParam(SyncConst.WorkDayEnd.TableName, SyncConst.WorkDayEnd.SystemID, SyncConst.WorkDayEnd.SystemID, systemId));
				parValues.Add(new QueryParam(SyncConst.WorkDayEnd.TableName, SyncConst.WorkDayEnd.WorkDayID, SyncConst.WorkDayEnd.WorkDayID, workDayId));
				ClearDir(new PrepQuery(query, parValues), true);

				// ZRep rows of the day are removed the same way, with its own force flag.
				query = String.Format(selectStr, 
					QueryParam.ParamsPref, 
					SyncConst.ZRep.TableName, 
					SyncConst.ZRep.SAreaID, 
					SyncConst.ZRep.SystemID, 
					SyncConst.ZRep.WorkDayID);
				if (!zrIsToForce)
				{
					query += updNumOprStr;
				}
				parValues = new QueryParamCollection();
				parValues.Add(new QueryParam(SyncConst.ZRep.TableName, SyncConst.ZRep.SAreaID, SyncConst.ZRep.SAreaID, sareaId));
				parValues.Add(new QueryParam(SyncConst.ZRep.TableName, SyncConst.ZRep.SystemID, SyncConst.ZRep.SystemID, systemId));
				parValues.Add(new QueryParam(SyncConst.ZRep.TableName, SyncConst.ZRep.WorkDayID, SyncConst.ZRep.WorkDayID, workDayId));
				ClearDir(new PrepQuery(query, parValues), true);

				// Only the session-id column is selected, matched on the day's triple.
				string selectSessions = "select {2} from {1} where {3}={0}{3} and {4}={0}{4} and {5}={0}{5}";
				query = String.Format(selectSessions, 
					QueryParam.ParamsPref, 
					SyncConst.Sess.TableName,
					SyncConst.Sess.SessID,
					SyncConst.Sess.SAreaID,
					SyncConst.Sess.SystemID,
					SyncConst.Sess.WorkDayID);
				parValues = new QueryParamCollection();
				parValues.Add(new QueryParam(SyncConst.Sess.TableName, SyncConst.Sess.SAreaID, SyncConst.Sess.SAreaID, sareaId));
				parValues.Add(new QueryParam(SyncConst.Sess.TableName, SyncConst.Sess.SystemID, SyncConst.Sess.SystemID, systemId));
				parValues.Add(new QueryParam(SyncConst.Sess.TableName, SyncConst.Sess.WorkDayID, SyncConst.Sess.WorkDayID, workDayId));
				// The session list is read before any Sess row is deleted, so deleting Sess rows
				// in the loop does not change the rows being iterated.
				DataTable sessions = DataBase.GetDir(new PrepQuery(query, parValues), false);
				
				foreach (DataRow rowSess in sessions.Rows)
				{
					CheckClearTerminated();

					// The session id is read as a string here and bound as a parameter, while
					// WorkDayCanBeDeleted reads the same column with Convert.ToInt32.
					string sessId = Convert.ToString(rowSess[SyncConst.Sess.SessID]);

					// Session-level tables fill the template with area, session and system columns
					// instead of the work-day column.
					query = String.Format(selectStr, 
						QueryParam.ParamsPref, 
						SyncConst.CashIO.TableName, 
						SyncConst.CashIO.SAreaID, 
						SyncConst.CashIO.SessID, 
						SyncConst.CashIO.SystemID);
					if (!ciIsToForce)
					{
						query += updNumOprStr;
					}
					parValues = new QueryParamCollection();
					parValues.Add(new QueryParam(SyncConst.CashIO.TableName, SyncConst.CashIO.SAreaID, SyncConst.CashIO.SAreaID, sareaId));
					parValues.Add(new QueryParam(SyncConst.CashIO.TableName, SyncConst.CashIO.SystemID, SyncConst.CashIO.SystemID, systemId));
					parValues.Add(new QueryParam(SyncConst.CashIO.TableName, SyncConst.CashIO.SessID, SyncConst.CashIO.SessID, sessId));
					ClearDir(new PrepQuery(query, parValues), true);

					query = String.Format(selectStr, 
						QueryParam.ParamsPref, 
						SyncConst.SalesExt.TableName, 
						SyncConst.SalesExt.SAreaID, 
						SyncConst.SalesExt.SessID, 
						SyncConst.SalesExt.SystemID);
					if (!seIsToForce)
					{
						query += updNumOprStr;
					}
					parValues = new QueryParamCollection();
					parValues.Add(new QueryParam(SyncConst.SalesExt.TableName, SyncConst.SalesExt.SAreaID, SyncConst.SalesExt.SAreaID, sareaId));
					parValues.Add(new QueryParam(SyncConst.SalesExt.TableName, SyncConst.SalesExt.SystemID, SyncConst.SalesExt.SystemID, systemId));
					parValues.Add(new QueryParam(SyncConst.SalesExt.TableName, SyncConst.SalesExt.SessID, SyncConst.SalesExt.SessID, sessId));
					ClearDir(new PrepQuery(query, parValues), true);

					// Sales rows go after SalesExt and CashIO rows of the same session.
					query = String.Format(selectStr, 
						QueryParam.ParamsPref, 
						SyncConst.Sales.TableName, 
						SyncConst.Sales.SAreaID, 
						SyncConst.Sales.SessID, 
						SyncConst.Sales.SystemID);
					if (!sIsToForce)
					{
						query += updNumOprStr;
					}
					parValues = new QueryParamCollection();
					parValues.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SAreaID, SyncConst.Sales.SAreaID, sareaId));
					parValues.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemId));
					parValues.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SessID, SyncConst.Sales.SessID, sessId));
					ClearDir(new PrepQuery(query, parValues), true);

					// SessEnd rows are removed before the Sess row they belong to.
					query = String.Format(selectStr, 
						QueryParam.ParamsPref, 
						SyncConst.SessEnd.TableName, 
						SyncConst.SessEnd.SAreaID, 
						SyncConst.SessEnd.SessID, 
						SyncConst.SessEnd.SystemID);
					if (!sessEIsToForce)
					{
						query += updNumOprStr;
					}
					parValues = new QueryParamCollection();
					parValues.Add(new QueryParam(SyncConst.SessEnd.TableName, SyncConst.SessEnd.SAreaID, SyncConst.SessEnd.SAreaID, sareaId));
					parValues.Add(new QueryParam(SyncConst.SessEnd.TableName, SyncConst.SessEnd.SystemID, SyncConst.SessEnd.SystemID, systemId));
					parValues.Add(new QueryParam(SyncConst.SessEnd.TableName, SyncConst.SessEnd.SessID, SyncConst.SessEnd.SessID, sessId));
					ClearDir(new PrepQuery(query, parValues), true);

					// The Sess row is deleted last within a session, after every row keyed to it.
					query = String.Format(selectStr, 
						QueryParam.ParamsPref, 
						SyncConst.Sess.TableName, 
						SyncConst.Sess.SAreaID, 
						SyncConst.Sess.SessID,
						SyncConst.Sess.SystemID);
					if (!sessIsToForce)
					{
						query += updNumOprStr;
					}
					parValues = new QueryParamCollection();
					parValues.Add(new QueryParam(SyncConst.Sess.TableName, SyncConst.Sess.SAreaID, SyncConst.Sess.SAreaID, sareaId));
					parValues.Add(new QueryParam(SyncConst.Sess.TableName, SyncConst.Sess.SystemID, SyncConst.Sess.SystemID, systemId));
					parValues.Add(new QueryParam(SyncConst.Sess.TableName, SyncConst.Sess.SessID, SyncConst.Sess.SessID, sessId));
					ClearDir(new PrepQuery(query, parValues), true);

					// Progress advances once per session; a day with no sessions advances it by
					// none.
					SendStepProgress();
				}// foreach (DataRow rowSess in sessions.Rows)

				// The WorkDay row is removed only after its day-level and session rows. A
				// non-forced WorkDay table never reaches here with an update-number of zero,
				// because SelectWorkDay already left such days out.
				query = String.Format(selectStr, 
					QueryParam.ParamsPref, 
					SyncConst.WorkDay.TableName, 
					SyncConst.WorkDay.SAreaID, 
					SyncConst.WorkDay.SystemID, 
					SyncConst.WorkDay.WorkDayID);
				if (!wdIsToForce)
				{
					query += updNumOprStr;
				}
				parValues = new QueryParamCollection();
				parValues.Add(new QueryParam(SyncConst.WorkDay.TableName, SyncConst.WorkDay.SAreaID, SyncConst.WorkDay.SAreaID, sareaId));
				parValues.Add(new QueryParam(SyncConst.WorkDay.TableName, SyncConst.WorkDay.SystemID, SyncConst.WorkDay.SystemID, systemId));
				parValues.Add(new QueryParam(SyncConst.WorkDay.TableName, SyncConst.WorkDay.WorkDayID, SyncConst.WorkDay.WorkDayID, workDayId));
				ClearDir(new PrepQuery(query, parValues), true);

				
			}// foreach (DataRow rowDay in dt.Rows)		
		}

		
		/// <summary>
		/// Returns false as soon as any non-forced table has a matching row whose update-number
		/// field is zero. ZRep is checked first, then WorkDayEnd, then each session of the day
		/// through SessionCanBeDeleted. A day with no sessions and no blocking rows returns true.
		/// The WorkDay table itself is not checked here, since SelectWorkDay filters it.
		/// </summary>
		private bool WorkDayCanBeDeleted(int sareaID, int systemID, int workDayID)
		{
			string query = "";
			QueryParamCollection parValues = new QueryParamCollection();
			// Count template: three key columns bound as parameters, and {5}, the update field,
			// compared with a literal zero rather than a parameter.
			string countStr = "select count(*) from {1} where {2}={0}{2} and {3}={0}{3} and {4}={0}{4} and {5}=0";

			// An explicit cast, so a DataBase that does not implement IMPDbCommandExecuter makes
			// it throw InvalidCastException.
			IMPDbCommandExecuter dbe = (IMPDbCommandExecuter)DataBase;

			if (!IsDirToForceDelete(SyncConst.ZRep.TableName))
			{
				query = String.Format(countStr,
					QueryParam.ParamsPref, 
					SyncConst.ZRep.TableName, 
					SyncConst.ZRep.SAreaID, 
					SyncConst.ZRep.WorkDayID, 
					SyncConst.ZRep.SystemID, 
					SyncConst.UpdateNumField);
				parValues = new QueryParamCollection();
				parValues.Add(new QueryParam(SyncConst.ZRep.TableName, SyncConst.ZRep.SAreaID, SyncConst.ZRep.SAreaID, sareaID));
				parValues.Add(new QueryParam(SyncConst.ZRep.TableName, SyncConst.ZRep.SystemID, SyncConst.ZRep.SystemID, systemID));
				parValues.Add(new QueryParam(SyncConst.ZRep.TableName, SyncConst.ZRep.WorkDayID, SyncConst.ZRep.WorkDayID, workDayID));
				// Any count above zero blocks the day. For example, one ZRep row with
				// update-number 0 gives count 1 and returns false without checking the other
				// tables.
				if (Convert.ToInt32(dbe.GetScalar(new PrepQuery(query, parValues))) > 0)
					return false;
			}

			// WorkDayEnd is checked only when its table is not forced, with the same
			// count-and-reject rule.
			if (!IsDirToForceDelete(SyncConst.WorkDayEnd.TableName))
			{
				query = String.Format(countStr,
					QueryParam.ParamsPref, 
					SyncConst.WorkDayEnd.TableName, 
					SyncConst.WorkDayEnd.SAreaID, 
					SyncConst.WorkDayEnd.WorkDayID, 
					SyncConst.WorkDayEnd.SystemID, 
					SyncConst.UpdateNumField);
				parValues = new QueryParamCollection();
				parValues.Add(new QueryParam(SyncConst.WorkDayEnd.TableName, SyncConst.WorkDayEnd.SAreaID, SyncConst.WorkDayEnd.SAreaID, sareaID));
				parValues.Add(new QueryParam(SyncConst.WorkDayEnd.TableName, SyncConst.WorkDayEnd.SystemID, SyncConst.WorkDayEnd.SystemID, systemID));
				parValues.Add(new QueryParam(SyncConst.WorkDayEnd.TableName, SyncConst.WorkDayEnd.WorkDayID, SyncConst.WorkDayEnd.WorkDayID, workDayID));
				if (Convert.ToInt32(dbe.GetScalar(new PrepQuery(query, parValues))) > 0)
					return false;
			}

			// Same session query as in ClearRecords, matched on the day's triple.
			string selectSessions = "select {2} from {1} where {3}={0}{3} and {4}={0}{4} and {5}={0}{5}";
			query = String.Format(selectSessions, 
				QueryParam.ParamsPref, 
				SyncConst.Sess.TableName,
				SyncConst.Sess.SessID,
				SyncConst.Sess.SAreaID,
				SyncConst.Sess.SystemID,
				SyncConst.Sess.WorkDayID);
			parValues = new QueryParamCollection();
			parValues.Add(new QueryParam(SyncConst.Sess.TableName, SyncConst.Sess.SAreaID, SyncConst.Sess.SAreaID, sareaID));
			parValues.Add(new QueryParam(SyncConst.Sess.TableName, SyncConst.Sess.SystemID, SyncConst.Sess.SystemID, systemID));
			parValues.Add(new QueryParam(SyncConst.Sess.TableName, SyncConst.Sess.WorkDayID, SyncConst.Sess.WorkDayID, workDayID));
			DataTable sessions = DataBase.GetDir(new PrepQuery(query, parValues), false);				
			foreach (DataRow row in sessions.Rows)
			{
				// A stop request can interrupt the check between sessions.
				CheckClearTerminated();

				int sessId = Convert.ToInt32(row[SyncConst.Sess.SessID]);
				// The first blocking session ends the check for the whole day, and later sessions
				// are not examined.
				if (!SessionCanBeDeleted(sareaID, sessId, systemID))
					return false;
			}
				
			// Reached when no checked table blocked the day, including the case where every table
			// is forced.
			return true;
		}
		/// <summary>
		/// Applies the same zero-update-number rule to one session. It checks Sess, Sales,
		/// SalesExt, CashIO and SessEnd in that order and returns at the first table with a
		/// matching row. Tables that are forced are skipped entirely, so with all five forced it
		/// returns true without querying.
		/// </summary>
		private bool SessionCanBeDeleted(int sareaID, int sessID, int systemID)
		{
			string query = "";
			QueryParamCollection parValues = new QueryParamCollection();
			string countStr = "select count(*) from {1} where {2}={0}{2} and {3}={0}{3} and {4}={0}{4} and {5}=0";
			// Cast the same way as in WorkDayCanBeDeleted, for GetScalar.
			IMPDbCommandExecuter dbe = (IMPDbCommandExecuter)DataBase;

			if (!IsDirToForceDelete(SyncConst.Sess.TableName))
			{
				query = String.Format(countStr,
					QueryParam.ParamsPref, 
					SyncConst.Sess.TableName, 
					SyncConst.Sess.SAreaID, 
					SyncConst.Sess.SessID, 
					SyncConst.Sess.SystemID, 
					SyncConst.UpdateNumField);
				parValues = new QueryParamCollection();
				parValues.Add(new QueryParam(SyncConst.Sess.TableName, SyncConst.Sess.SAreaID, SyncConst.Sess.SAreaID, sareaID));
				parValues.Add(new QueryParam(SyncConst.Sess.TableName, SyncConst.Sess.SystemID, SyncConst.Sess.SystemID, systemID));
				parValues.Add(new QueryParam(SyncConst.Sess.TableName, SyncConst.Sess.SessID, SyncConst.Sess.SessID, sessID));
				// A session row with update-number zero blocks the session, and with it the whole
				// work day.
				if (Convert.ToInt32(dbe.GetScalar(new PrepQuery(query, parValues))) > 0)
					return false;
			}

			if (!IsDirToForceDelete(SyncConst.Sales.TableName))
			{
				query = String.Format(countStr,
					QueryParam.ParamsPref, 
					SyncConst.Sales.TableName, 
					SyncConst.Sales.SAreaID, 
					SyncConst.Sales.SessID, 
					SyncConst.Sales.SystemID, 
					SyncConst.UpdateNumField);
				parValues = new QueryParamCollection();
				parValues.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SAreaID, SyncConst.Sales.SAreaID, sareaID));
				parValues.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SystemID, SyncConst.Sales.SystemID, systemID));
				parValues.Add(new QueryParam(SyncConst.Sales.TableName, SyncConst.Sales.SessID, SyncConst.Sales.SessID, sessID));
				if (Convert.ToInt32(dbe.GetScalar(new PrepQuery(query, parValues))) > 0)
					return false;
			}

			if (!IsDirToForceDelete(SyncConst.SalesExt.TableName))
			{
				query = String.Format(countStr,
					QueryParam.ParamsPref, 
					SyncConst.SalesExt.TableName, 
					SyncConst.SalesExt.SAreaID, 
					SyncConst.SalesExt.SessID, 
					SyncConst.SalesExt.SystemID, 
					SyncConst.UpdateNumField);
				parValues = new QueryParamCollection();
				parValues.Add(new QueryParam(SyncConst.SalesExt.TableName, SyncConst.SalesExt.SAreaID, SyncConst.SalesExt.SAreaID, sareaID));
				parValues.Add(new QueryParam(SyncConst.SalesExt.TableName, SyncConst.SalesExt.SystemID, SyncConst.SalesExt.SystemID, systemID));
				parValues.Add(new QueryParam(SyncConst.SalesExt.TableName, SyncConst.SalesExt.SessID, SyncConst.SalesExt.SessID, sessID));
				if (Convert.ToInt32(dbe.GetScalar(new PrepQuery(query, parValues))) > 0)
					return false;
			}

			if (!IsDirToForceDelete(SyncConst.CashIO.TableName))
			{
				query = String.Format(countStr,
					QueryParam.ParamsPref, 
					SyncConst.CashIO.TableName, 
					SyncConst.CashIO.SAreaID, 
					SyncConst.CashIO.SessID, 
					SyncConst.CashIO.SystemID, 
					SyncConst.UpdateNumField);
				parValues = new QueryParamCollection();
				parValues.Add(new QueryParam(SyncConst.CashIO.TableName, SyncConst.CashIO.SAreaID, SyncConst.CashIO.SAreaID, sareaID));
				parValues.Add(new QueryParam(SyncConst.CashIO.TableName, SyncConst.CashIO.SystemID, SyncConst.CashIO.SystemID, systemID));
				parValues.Add(new QueryParam(SyncConst.CashIO.TableName, SyncConst.CashIO.SessID, SyncConst.CashIO.SessID, sessID));
				if (Convert.ToInt32(dbe.GetScalar(new PrepQuery(query, parValues))) > 0)
					return false;
			}

			

			// SessEnd is the last table checked; passing it means the session imposes no block.
			if (!IsDirToForceDelete(SyncConst.SessEnd.TableName))
			{
				query = String.Format(countStr,
					QueryParam.ParamsPref, 
					SyncConst.SessEnd.TableName, 
					SyncConst.SessEnd.SAreaID, 
					SyncConst.SessEnd.SessID, 
					SyncConst.SessEnd.SystemID, 
					SyncConst.UpdateNumField);
				parValues = new QueryParamCollection();
				parValues.Add(new QueryParam(SyncConst.SessEnd.TableName, SyncConst.SessEnd.SAreaID, SyncConst.SessEnd.SAreaID, sareaID));
				parValues.Add(new QueryParam(SyncConst.SessEnd.TableName, SyncConst.SessEnd.SystemID, SyncConst.SessEnd.SystemID, systemID));
				parValues.Add(new QueryParam(SyncConst.SessEnd.TableName, SyncConst.SessEnd.SessID, SyncConst.SessEnd.SessID, sessID));
				if (Convert.ToInt32(dbe.GetScalar(new PrepQuery(query, parValues))) > 0)
					return false;
			}

			

			return true;
		}		

		/// <summary>
		/// Builds the query that selects the key triple of work days whose WorkDayStart is strictly
		/// less than actualTime. When WorkDay is not forced it also requires the update-number
		/// field to be non-zero.
		/// </summary>
		private PrepQuery SelectWorkDay(string actualTime)
		{		
			// Stays empty for a forced WorkDay table, leaving only a trailing space after the time
			// condition.
			string updNumOprStr = "";
			if (!IsDirToForceDelete(SyncConst.WorkDay.TableName))
			{
				updNumOprStr = String.Format("and {0}!=0", SyncConst.UpdateNumField);
			}
			QueryParamCollection parValues = new QueryParamCollection();
			// {6} receives the optional filter; the space before it in the template separates it
			// from the time condition.
			string selectStr = "select {2},{3},{4} from {1} where {5}<{0}{5} {6}";
			string selectWorkDayStr = String.Format(selectStr, 
				QueryParam.ParamsPref, 
				SyncConst.WorkDay.TableName, 
				SyncConst.WorkDay.SAreaID, 
				SyncConst.WorkDay.SystemID, 
				SyncConst.WorkDay.WorkDayID,
				SyncConst.WorkDay.WorkDayStart, 
				updNumOprStr);

			// actualTime is the only parameter and is bound as a string. How it compares with
			// WorkDayStart is left to the database.
			parValues.Add(new QueryParam(SyncConst.WorkDay.TableName, SyncConst.WorkDay.WorkDayStart, SyncConst.WorkDay.WorkDayStart, actualTime));
			// The query is not run here; ClearRecords passes it to GetDir.
			return new PrepQuery(selectWorkDayStr, parValues);
		}

	}
}
