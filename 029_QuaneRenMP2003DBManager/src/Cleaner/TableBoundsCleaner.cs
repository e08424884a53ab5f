/*
 * Deletes old records from a table in time windows that move backwards from the actual time, so a
 * large table is cleared in pieces. Subclasses supply four queries. ClearRecords first counts the
 * records at or before the actual time and deletes them at once if there are few. Otherwise it
 * deletes window by window, widening or narrowing the window from how many rows each pass removed,
 * and checks for termination before every pass.
 */
using System;
using System.Collections;

using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;


namespace QuaneRen.MP2003.DBManager.Cleaner
{
	internal abstract class TableBoundsCleaner : CleanerBase
	{
		protected abstract PrepQuery	DeleteByBoundsQuery(bool isDirToForceDelete);
		protected abstract PrepQuery	GetRecordsCountQuery(bool isDirToForceDelete);
		protected abstract PrepQuery	GetHighBoundQuery(bool isDirToForceDelete);
		protected abstract PrepQuery	FastDeleteQuery(bool isDirToForceDelete);

		public TableBoundsCleaner(RoleType role, IMPDataBase dataBase, ArrayList forceDelDirs, IsTerminatedHandler isTerminatedHandler)
			: base(role, dataBase, forceDelDirs, isTerminatedHandler) {}

		protected void ClearRecords(string actualTime, string dirName)
		{
			if (!DataBase.HasDir(dirName))
				return;

			// This is the starting window width; it changes after each pass of the loop below.
			TimeSpan bound = TimeSpan.FromMinutes(30);
			IMPDbCommandExecuter commandExecuter = (IMPDbCommandExecuter)DataBase;
			string startMsg = String.Format(CultureStrings.DirRangeProcess, dirName);
			Log.Write(startMsg, Log.MessageType.Info, MPLogInfoHolder.GetLogInfo(MsgCommon));
			SendCleaningInfoMsg(startMsg);
			
			//boundaries
			DateTime boundHigh = DateTimeHelper.LogToDate(actualTime);
			DateTime boundLow = new DateTime(boundHigh.Ticks - bound.Ticks);

			bool forceToDelete = IsDirToForceDelete(dirName);

			PrepQuery deleteQuery		= this.DeleteByBoundsQuery(forceToDelete);
			PrepQuery countQuery		= this.GetRecordsCountQuery(forceToDelete);
			PrepQuery selectHighQuery	= this.GetHighBoundQuery(forceToDelete);
			PrepQuery fastDeleteQuery	= this.FastDeleteQuery(forceToDelete);

			//now set the parameters
			countQuery.Parameters.SetValue(PRM_TIME_HIGH, DateTimeHelper.ToLogDate(boundHigh));

			//calculate count
			SendInitProgress(1, 1);
			// A count of zero ends the method. Up to MAXBoundWidth records are removed by one fast
			// delete, and more than that starts the windowed loop.
			int recsCount = Convert.ToInt32(commandExecuter.GetScalar(countQuery));
			SendStepProgress();
			
			//No records to delete
			if (recsCount == 0) 
			{
				Log.Write(CultureStrings.DirToDelEmpty, Log.MessageType.Info, MPLogInfoHolder.GetLogInfo(MsgCommon));
				SendCleaningInfoMsg("");
				return;
			}

			//Small table clean up
			if (recsCount <= MAXBoundWidth) 
			{
				fastDeleteQuery.Parameters.SetValue(PRM_TIME_HIGH, DateTimeHelper.ToLogDate(boundHigh));
				SendInitProgress(1, 1);
				this.ClearDir(fastDeleteQuery, true);
				SendStepProgress();

				return;
			}

			//Big table clean up
			
			//start cleanning via reading monkey...
			SendInitProgress(1, recsCount);
			
			//number of already deleted recs 
			int recsDeleted = 0;
				
			//for set progress
			while(true)
			{
				int actuallyDeleted = 0;
				CheckClearTerminated();
				//delete by bounds
				deleteQuery.Parameters.SetValue(PRM_TIME_HIGH, DateTimeHelper.ToLogDate(boundHigh));
				deleteQuery.Parameters.SetValue(PRM_TIME_LOW, DateTimeHelper.ToLogDate(boundLow));
				actuallyDeleted = this.ClearDir(deleteQuery, true);

				recsDeleted += actuallyDeleted;

				//send progress
				this.SendStepProgress(actuallyDeleted);
				
				//no more records around??
				if (recsCount - recsDeleted <= MAXBoundWidth) 
				{
					//Small table clean up
					fastDeleteQuery.Parameters.SetValue(PRM_TIME_HIGH, DateTimeHelper.ToLogDate(boundHigh));
					// The remainder is estimated from the first count. Once it is within
					// MAXBoundWidth, one fast delete up to the current high bound removes the rest
					// and ends the loop.
					actuallyDeleted = this.ClearDir(fastDeleteQuery, true);
					SendStepProgress(actuallyDeleted);
					break;
				}

				//
				//readjust bounds
				//
				
				//missed the ball???
				if (actuallyDeleted == 0)
				{
					// An empty window moves the high bound down to the latest remaining record at
					// or before it, so a gap in time costs one query instead of many empty passes.
					// If no such record exists, the loop ends.
					startMsg = String.Format(CultureStrings.DirRangeProcess, dirName);
					Log.Write(startMsg, Log.MessageType.Info, MPLogInfoHolder.GetLogInfo(MsgCommon));
					SendCleaningInfoMsg(startMsg);
					//find new high bound
					selectHighQuery.Parameters.SetValue(PRM_TIME_HIGH, DateTimeHelper.ToLogDate(boundHigh));
					object scalar = commandExecuter.GetScalar(selectHighQuery);
					if ((scalar == null) || (scalar is DBNull) )
						//???? there is no records left
						break;
					//New high bound
					boundHigh = DateTimeHelper.LogToDate(Convert.ToString(scalar));
				}
				else
					//Proceed
					boundHigh = boundLow;
				
				//Not more than 60000 records deleted
				if (actuallyDeleted <=60000) 
					bound = new TimeSpan(bound.Ticks*2);

				//adjust width of the bounds
				if (actuallyDeleted > MAXBoundWidth)
					bound = new TimeSpan(bound.Ticks / 2);

				// Example: a pass deleting 100 rows doubles a 30-minute window to 60 minutes when
				// 100 is within MAXBoundWidth. A pass deleting more than both 60000 and
				// MAXBoundWidth halves the window. A count above MAXBoundWidth but at most 60000
				// doubles and then halves it, leaving it unchanged.
				boundLow = new DateTime(boundHigh.Ticks - bound.Ticks);

			}//while	
		}		
	}
}
