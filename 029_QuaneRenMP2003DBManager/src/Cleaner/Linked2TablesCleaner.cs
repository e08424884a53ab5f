/*
 * Deletes rows from a parent table together with their linked child rows, for subclasses that
 * supply the SQL through the abstract query factories. ClearRecords counts the parent rows older
 * than a given time. A small set is read and deleted in one pass, while a large set is walked
 * backwards in time through windows whose width adapts to how many rows each window returned. For
 * every parent key read, DeleteRecords refuses the row when the child table still has rows counted
 * as not sent, and otherwise deletes the child rows and then the parent row. Query objects are
 * built once per call, and only their parameter values change between uses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using QuaneRen.MP2003.Globals;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.DBManager.Cleaner
{
	internal abstract class Linked2TablesCleaner : CleanerBase
	{
		protected abstract PrepQuery GetRecordsCountQuery();
		protected abstract PrepQuery GetHighBoundQuery();
		protected abstract PrepQuery ParentTableSelectPKQuery();
		protected abstract PrepQuery ParentTableSelectPKByBoundsQuery();
		protected abstract PrepQuery ParentTableDeleteQuery();
		protected abstract PrepQuery ChildTableDeleteQuery();
		protected abstract PrepQuery GetChildTableNotSentCountQuery();

		public Linked2TablesCleaner(RoleType role, IMPDataBase dataBase, ArrayList forceDelDirs, IsTerminatedHandler isTerminatedHandler)
			: base(role, dataBase, forceDelDirs, isTerminatedHandler) { }

		/// <summary>
		/// parentDirName decides whether anything runs, while childDirName decides force-delete
		/// inside DeleteRecords.
		/// </summary>
		protected void ClearRecords(string actualTime, string parentDirName, string childDirName)
		{
			if (! DataBase.HasDir(parentDirName))
			{
				return;
			}
			TimeSpan timeCounter = TimeSpan.FromMinutes(30);

			IMPDbCommandExecuter executer = (IMPDbCommandExecuter)DataBase;
			string message = String.Format(CultureStrings.DirRangeProcess, parentDirName);
			Log.Write(message, Log.MessageType.Debug, MPLogInfoHolder.GetLogInfo(MsgCommon));
			SendCleaningInfoMsg(message);
			DateTime highBoundDate = DateTimeHelper.LogToDate(actualTime);
			// For example, an actualTime of 12:00 gives a first window from 11:30 to 12:00.
			DateTime lowBoundDate = new DateTime(highBoundDate.Ticks - timeCounter.Ticks);

			PrepQuery parentSelectPKQuery = ParentTableSelectPKQuery();
			PrepQuery parentSelectPKByBoundsQuery = ParentTableSelectPKByBoundsQuery();
			PrepQuery recordsCountQuery = GetRecordsCountQuery();
			PrepQuery highBoundQuery = GetHighBoundQuery();

			recordsCountQuery.Parameters.SetValue(PRM_TIME_HIGH, DateTimeHelper.ToLogDate(highBoundDate));
			SendInitProgress(1, 1);
			Int32 recordsCount = Convert.ToInt32(executer.GetScalar(recordsCountQuery));
			SendStepProgress();
			if (recordsCount == 0)
			{
				Log.Write(CultureStrings.DirToDelEmpty, Log.MessageType.Debug, MPLogInfoHolder.GetLogInfo(MsgCommon));
				SendCleaningInfoMsg("");

				return;
			}
			// Up to MAXBoundWidth rows are read with one select below the high bound and deleted
			// without any windowing.
			if (recordsCount <= MAXBoundWidth)
			{
				parentSelectPKQuery.Parameters.SetValue(PRM_TIME_HIGH, DateTimeHelper.ToLogDate(highBoundDate));
				SendCleaningInfoMsg(String.Format(CultureStrings.DirReading, parentDirName));
				DataTable parentDir = DataBase.GetDir(parentSelectPKQuery, false);
				SendInitProgress(1, recordsCount);

				DeleteRecords(parentDir, parentDirName, childDirName);

				SendStepProgress(parentDir.Rows.Count);

				return;
			}
			int processedCount = 0;
			SendInitProgress(1, recordsCount);
			// The loop has no break, so it is left only through one of its returns or an
			// exception.
			while (true)
			{
				CheckClearTerminated();
				parentSelectPKByBoundsQuery.Parameters.SetValue(PRM_TIME_HIGH, DateTimeHelper.ToLogDate(highBoundDate));
				parentSelectPKByBoundsQuery.Parameters.SetValue(PRM_TIME_LOW, DateTimeHelper.ToLogDate(lowBoundDate));
				SendCleaningInfoMsg(String.Format(CultureStrings.DirReading, parentDirName));
				DataTable parentDir = DataBase.GetDir(parentSelectPKByBoundsQuery, false);

				DeleteRecords(parentDir, parentDirName, childDirName);

				// Counts rows read in the window, including rows later refused for unsent
				// children, so the remaining estimate can fall below the real number left.
				processedCount += parentDir.Rows.Count;
				SendStepProgress(parentDir.Rows.Count);
				// Once the estimated remainder fits within MAXBoundWidth, everything still below
				// the current high bound is read in one select and the method finishes.
				if (recordsCount - processedCount <= MAXBoundWidth)
				{
					parentSelectPKQuery.Parameters.SetValue(PRM_TIME_HIGH, DateTimeHelper.ToLogDate(highBoundDate));
					SendCleaningInfoMsg(String.Format(CultureStrings.DirReading, parentDirName));
					parentDir = DataBase.GetDir(parentSelectPKQuery, false);

					DeleteRecords(parentDir, parentDirName, childDirName);

					SendStepProgress(parentDir.Rows.Count);

					return;
				}
				// An empty window does not end the walk. The high-bound query is given the current
				// bound and returns a new one, and a null or DBNull answer ends cleaning.
				if (parentDir.Rows.Count == 0)
				{
					message = String.Format(CultureStrings.DirRangeProcess, parentDirName);
					Log.Write(message, Log.MessageType.Debug, MPLogInfoHolder.GetLogInfo(MsgCommon));
					SendCleaningInfoMsg(message);
					highBoundQuery.Parameters.SetValue(PRM_TIME_HIGH, DateTimeHelper.ToLogDate(highBoundDate));
					object highObj = executer.GetScalar(highBoundQuery);
					if (highObj == null || highObj is DBNull)
					{
						return;
					}
					highBoundDate = DateTimeHelper.LogToDate(Convert.ToString(highObj));
				}
				else
				{
					// Otherwise the next window ends where this one started, so consecutive
					// windows leave no gap.
					highBoundDate = lowBoundDate;
				}
				// The width adapts to the last window. At most 60000 rows doubles it, more than
				// MAXBoundWidth halves it, and if both hold the two changes cancel. For example,
				// an empty 30-minute window leads to a 60-minute next window.
				if (parentDir.Rows.Count <= 60000)
				{
					timeCounter = new TimeSpan(timeCounter.Ticks * 2);
				}
				if (parentDir.Rows.Count > MAXBoundWidth)
				{
					timeCounter = new TimeSpan(timeCounter.Ticks / 2);
				}
				lowBoundDate = new DateTime(highBoundDate.Ticks - timeCounter.Ticks);
			}
		}

		/// <summary>
		/// Assigns each key value to the parameter with the same name. The method is virtual so
		/// subclasses can change how key values reach their parameters.
		/// </summary>
		protected virtual void FillQuery(PrepQuery query, List<KeyValuePair<string,object>> columns)
		{
			foreach (KeyValuePair<string, object> columnValue in columns)
			{
				query.Parameters[columnValue.Key].ParamValue = columnValue.Value;
			}
		}

		private void DeleteRecords(DataTable parentDir, string parentDirName, string childDirName)
		{
			IMPDbCommandExecuter executer = (IMPDbCommandExecuter)DataBase;
			// Force-delete is decided by the child table name only, and it applies to every row in
			// this batch.
			bool forceDelete = IsDirToForceDelete(childDirName);

			PrepQuery parentTableDeleteQuery = ParentTableDeleteQuery();
			PrepQuery childTableDeleteQuery = ChildTableDeleteQuery();
			PrepQuery notSentCountQuery = GetChildTableNotSentCountQuery();
			DateTime startTime = DateTime.Now;
			int deletedRecords = 0;
			string message = String.Format(CultureStrings.DirCleaningStarted, parentDirName);
			Log.Write(message, Log.MessageType.Debug, MPLogInfoHolder.GetLogInfo(MsgCommon));
			SendCleaningErrorMsg(message);
			foreach (DataRow recordToDel in parentDir.Rows)
			{
				CheckClearTerminated();
				List<KeyValuePair<string, object>> columns = new List<KeyValuePair<string, object>>();
				// Parent rows must carry the area, system and request id columns named as in the
				// local request table, and these three values key every query below.
				KeyValuePair<string, object> column = new KeyValuePair<string, object>(SyncConst.LocalRequest.SAreaID, recordToDel[SyncConst.LocalRequest.SAreaID]);
				columns.Add(column);
				column = new KeyValuePair<string, object>(SyncConst.LocalRequest.SystemID, recordToDel[SyncConst.LocalRequest.SystemID]);
				columns.Add(column);
				column = new KeyValuePair<string, object>(SyncConst.LocalRequest.RequestID, recordToDel[SyncConst.LocalRequest.RequestID]);
				columns.Add(column);
				// Without force-delete, a parent with any child rows counted by the not-sent query
				// is kept. The parent delete query is still filled, because its condition supplies
				// the text of the log message.
				if (! forceDelete)
				{
					FillQuery(notSentCountQuery, columns);
					if (Convert.ToInt32(executer.GetScalar(notSentCountQuery)) != 0)
					{
						FillQuery(parentTableDeleteQuery, columns);
						string condition = GetCondition(parentTableDeleteQuery);
						message = String.Format(CultureStrings.PacketDelDeniedExt, condition);
						Log.Write(message, Log.MessageType.Debug, MPLogInfoHolder.GetLogInfo(MsgCommon));
						continue;
					}
				}
				FillQuery(parentTableDeleteQuery, columns);
				FillQuery(childTableDeleteQuery, columns);

				// Children are deleted before the parent, so a failed parent delete leaves no
				// child rows without their parent. deletedRecords adds only the value returned by
				// the child delete.
				deletedRecords += executer.ExecuteNonQuery(childTableDeleteQuery);

				executer.ExecuteNonQuery(parentTableDeleteQuery);
			}
			TimeSpan result = DateTime.Now - startTime;
			message = String.Format(CultureStrings.DirCleaningFinished, parentDirName, result.Hours, result.Minutes, result.Seconds, deletedRecords);
			Log.Write(message, Log.MessageType.Debug, MPLogInfoHolder.GetLogInfo(MsgCommon));
			SendCleaningInfoMsg("");
		}
	}
}
