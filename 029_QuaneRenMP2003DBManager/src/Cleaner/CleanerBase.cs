/*
 * Base for cleaners that delete old rows from database tables, with each subclass supplying
 * ClearRecords for a given time. A subclass runs each prepared DELETE query through ClearDir,
 * which parses the table name and WHERE text from the query for log messages, times the execution
 * and returns the number of deleted rows. The protected Send helpers raise the progress, info,
 * error and finished events only when a subscriber is attached. CheckClearTerminated calls the
 * handler given at construction. Log event codes come from the role type.
 */
using System;
using System.Collections;

using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.DBManager.Cleaner
{
	/// <summary>
	///  асс€лок удалени€ старых данных в таблицах.
	/// </summary>
	abstract internal class CleanerBase
	{
		/// <summary>
		/// Signature of the callback that CheckClearTerminated invokes.
		/// </summary>
		public delegate void IsTerminatedHandler();

		private IsTerminatedHandler	isTerminatedHandler = null;

		protected const int	MAXBoundWidth	= 120000;


		#region Events

		public event BaseCleaningFinishedEventHandler	BaseCleaningFinished;
		public event ErrorBaseCleaningEventHandler		ErrorBaseCleaning;
		public event InfoBaseCleaningEventHandler		InfoBaseCleaning;
		public event InitProgressEventHandler			InitProgress;
		public event StepProgressEventHandler			StepProgress;
		public event ShowProgressEventHandler			ShowProgress;

		#endregion

		#region Query params

		protected const string	PRM_TIME_LOW	= "TIME_LOW";
		protected const string	PRM_TIME_HIGH	= "TIME_HIGH";

		#endregion

		#region Other constants

		protected const string	FromSTR		= "FROM";	//FROM
		protected const string	WhereSTR	= "WHERE";
		protected const string	DeleteSTR	= "DELETE ";

		#endregion

		#region Attributes

		private RoleType				roleType;
		private IMPDataBase				dataBase;

		private ArrayList				forceDelDirs;
		#endregion

		/// <summary>
		/// Only isTerminatedHandler is checked for null, so CheckClearTerminated never calls a null
		/// delegate; forceDelDirs is used unchecked by IsDirToForceDelete.
		/// </summary>
		public CleanerBase(RoleType roleType, IMPDataBase dataBase, ArrayList forceDelDirs, IsTerminatedHandler isTerminatedHandler)
		{
			if (isTerminatedHandler == null)
			{
				throw new ArgumentNullException("isTerminatedHandler is null");
			}

			this.roleType	= roleType;
			this.dataBase	= dataBase;
			this.forceDelDirs	= forceDelDirs;
			this.isTerminatedHandler = isTerminatedHandler;
		}

		#region Send message methods

		protected void SendCleaningFinishedMsg()
		{
			if (BaseCleaningFinished != null)
			{
				BaseCleaningFinished(this, EventArgs.Empty);
			}
		}

		protected RoleType RoleType
		{
			get
			{
				return roleType;
			}
		}

		protected IMPDataBase DataBase
		{
			get
			{
				return dataBase;
			}
		}

		protected void SendCleaningErrorMsg(string msg)
		{
			if (ErrorBaseCleaning != null)
			{
				CleanerErrorEventArgs args = new CleanerErrorEventArgs(msg);

				ErrorBaseCleaning(this, args);
			}
		}

		protected void SendCleaningInfoMsg(string msg)
		{
			if (InfoBaseCleaning != null)
			{
				CleanerInfoEventArgs args = new CleanerInfoEventArgs(msg);

				InfoBaseCleaning(this, args);
			}
		}

		protected void SendInitProgress(int step, int maxPos)
		{
			if (InitProgress != null)
			{
				InitProgressEventArgs e	= new InitProgressEventArgs(step, maxPos);

				InitProgress(this, e);
			}
		}

		protected void SendStepProgress()
		{
			SendStepProgress(1);
		}

		protected void SendStepProgress(int step)
		{
			if (StepProgress != null)
			{
				StepProgressEventArgs e = new StepProgressEventArgs(step);

				StepProgress(this, e);
			}
		}

		protected void SendShowProgress(bool show)
		{
			if (ShowProgress != null)
			{
				ShowProgressEventArgs e = new ShowProgressEventArgs(show);

				ShowProgress(this, e);
			}
		}

		/// <summary>
		/// Compares ignoring case, so "Data" matches a listed "DATA"; returns false when the list
		/// is empty.
		/// </summary>
		protected bool IsDirToForceDelete(string dirName)
		{
			foreach (string dir in forceDelDirs)
			{
				if (String.Compare(dirName, dir, true) == 0)
				{
					return true;
				}
			}
			return false;
		}

		#endregion


		#region ClearRecords method

		abstract public void ClearRecords(string actualTime);

		/// <summary>
		/// Subclasses can call this between deletion steps to hand control to the supplied
		/// termination handler.
		/// </summary>
		protected void CheckClearTerminated()
		{
			isTerminatedHandler();
		}
		#endregion


		#region Log event info

		protected int ErrCommon
		{
			get
			{
				return LogEventCodes.ErrCommon(roleType);
			}
		}

		protected int WrnCommon
		{
			get
			{
				return LogEventCodes.WrnCommon(roleType);
			}
		}

		protected int MsgCommon
		{
			get
			{
				return LogEventCodes.MsgCommon(roleType);
			}
		}
		#endregion

		/// <summary>
		/// The database object must also implement IMPDbCommandExecuter, or the cast throws
		/// InvalidCastException. With useLog, the log receives the name plus the condition and
		/// parameters, while subscribers get only the name.
		/// </summary>
		protected int ClearDir(PrepQuery delQuery, bool useLog)
		{
			try
			{
				string		dirName		= GetDirName(delQuery);
				string		condition	= GetCondition(delQuery);

				IMPDbCommandExecuter exec = (IMPDbCommandExecuter)dataBase;

				if (useLog)
				{
					string strLog = String.Format(CultureStrings.DirCleaningStarted, dirName);
					string strLogFull = String.Format(CultureStrings.DirCleaningStartedCondition, dirName, condition);
					Log.Write(strLogFull, Log.MessageType.Info, MPLogInfoHolder.GetLogInfo(MsgCommon));
					SendCleaningInfoMsg(strLog);
				}

				DateTime	initTime	= DateTime.Now;

				int deleted = exec.ExecuteNonQuery(delQuery);

				if (useLog)
				{
					TimeSpan	ts	= DateTime.Now - initTime;

					// After the query finishes, an empty info message is sent to subscribers.
					SendCleaningInfoMsg("");
					string strLog = String.Format(CultureStrings.DirCleaningFinished, dirName, ts.Hours, ts.Minutes, ts.Seconds, deleted);
					Log.Write(strLog, Log.MessageType.Info, MPLogInfoHolder.GetLogInfo(MsgCommon));
				}

				return deleted;
			}
			catch (MPException e)
			{
				// Every MPException is rethrown, but only those that are not
				// MPBaseManagerException are logged here.
				if (!(e is MPBaseManagerException))
					Log.Write(e, MPLogInfoHolder.GetLogInfo(ErrCommon));
				throw;
			}
		}

		/// <summary>
		/// For "DELETE FROM T WHERE X=1": FROM is at 7, so dirIndex is 11; WHERE is at 14, so the
		/// length is 14-11-1=2; Substring gives " T", which trims to "T".
		/// </summary>
		static protected string GetDirName(PrepQuery delQuery)
		{
			string	dir	= "";

			string	query = delQuery.QueryText.ToUpper();
			int		index = query.IndexOf(FromSTR);

			// IndexOf returns -1 when FROM is absent, so this rejects both a missing FROM and one
			// that comes before the length of "DELETE ".
			if (index < DeleteSTR.Length)
			{
				throw new FormatException(String.Format(CultureStrings.BadSQLQuery, query));
			}
			int		dirIndex = index + FromSTR.Length;

			int		whereIndex = query.IndexOf(WhereSTR);

			// A WHERE that comes before FROM means the query does not have the expected DELETE
			// FROM ... WHERE shape.
			if (whereIndex >= 0 && whereIndex < index)
			{
				throw new FormatException(String.Format(CultureStrings.BadSQLQuery, query));
			}

			int		endIndex = whereIndex-dirIndex-1;

			if (whereIndex < 0)
				dir	= query.Substring(dirIndex);
			else
				dir = query.Substring(dirIndex, endIndex);

			return dir.Trim();
		}

		static protected string GetCondition(PrepQuery delQuery)
		{
			string	condition	= "";

			// The parameter prefix character is replaced with '@', so parameters in the condition
			// text match the " @name=value" list added below.
			string	query = delQuery.QueryText.ToUpper().Replace(QueryParam.ParamsPref, '@');
			int		index = query.IndexOf(WhereSTR);

			if (index < 0)
				return "";

				// Skips "WHERE" and the one character after it; in the example above, 14+5+1=20
				// leaves "X=1".
				index += WhereSTR.Length+1;

			condition	= query.Substring(index);

			// Parameters follow a single CultureStrings.Parameters label and are separated by ";
			// ", for example " @A=1; @B=2".
			for (int i = 0; i < delQuery.Parameters.Count; i++)
			{
				if (i == 0)
				{
					condition += " " + CultureStrings.Parameters;
				}

				QueryParam param = delQuery.Parameters[i];

				condition	+= " @" + param.ParamName + "=" + param.ParamValue.ToString();

				if (i < delQuery.Parameters.Count-1)
					condition	+= "; ";
			}


			return condition.Trim();
		}
	}
}
