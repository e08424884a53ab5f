/*
 * Holds one shared MPLogInfo template and turns numeric or enum event codes into DBLogData records
 * of type SysLog. Each enum-typed GetLogInfo overload casts its code to int and forwards to one of
 * the two int overloads. Those overloads copy the template under a static lock, stamp the event
 * code and, optionally, the user ID on the copy, and wrap it. LogParam should be set before
 * records are built, or they carry default template values.
 */
namespace QuaneRen.MP2003.Globals
{
	using System;
	using QuaneRen.MP2003.DataProviders;

	/// <summary>
	/// Holds mp log info and logs native log events
	/// </summary>
	public class MPLogInfoHolder
	{
		static MPLogInfoHolder()
		{
		}

		/// <summary>
		/// The setter takes the same lock as GetLogInfo, so replacing the template cannot happen in
		/// the middle of a copy. The getter reads without locking and returns the shared instance
		/// itself, not a copy.
		/// </summary>
		public static MPLogInfo LogParam
		{
			get 
			{
				return logParam;
			}

			set 
			{
				lock(guard)
				{
					logParam = value;
				}
			}
		}

		public static DBLogData GetLogInfo(LogEventCodes.DataSync errCode)
		{
			return GetLogInfo((int) errCode);
		}

		public static DBLogData GetLogInfo(LogEventCodes.DataSync errCode, int userID)
		{
			return GetLogInfo((int) errCode, userID);
		}

		public static DBLogData GetLogInfo(LogEventCodes.DataPump errCode)
		{
			return GetLogInfo((int) errCode);
		}

		public static DBLogData GetLogInfo(LogEventCodes.DataPump errCode, int userID)
		{
			return GetLogInfo((int) errCode, userID);
		}

		public static DBLogData GetLogInfo(LogEventCodes.DataServer errCode)
		{
			return GetLogInfo((int) errCode);
		}

		public static DBLogData GetLogInfo(LogEventCodes.DataServer errCode, int userID)
		{
			return GetLogInfo((int) errCode, userID);
		}

		public static DBLogData GetLogInfo(LogEventCodes.ScaleManager errCode)
		{
			return GetLogInfo((int) errCode);
		}
        
		public static DBLogData GetLogInfo(LogEventCodes.ScaleManager errCode, int userID)
		{
			return GetLogInfo((int) errCode, userID);
		}

		public static DBLogData GetLogInfo(LogEventCodes.CashDesk errCode)
		{
			return GetLogInfo((int) errCode);
		}

		public static DBLogData GetLogInfo(LogEventCodes.CashDesk errCode, int userID)
		{
			return GetLogInfo((int) errCode, userID);
		}

		public static DBLogData GetLogInfo(LogEventCodes.PDTServer errCode)
		{
			return GetLogInfo((int) errCode);
		}

        public static DBLogData GetLogInfo(LogEventCodes.PDTService errCode)
        {
            return GetLogInfo((int)errCode);
        }

		public static DBLogData GetLogInfo(LogEventCodes.PDTServer errCode, int userID)
		{
			return GetLogInfo((int) errCode, userID);
		}

		public static DBLogData GetLogInfo(LogEventCodes.DocManager errCode)
		{
			return GetLogInfo((int) errCode);
		}

		public static DBLogData GetLogInfo(LogEventCodes.DocManager errCode, int userID)
		{
			return GetLogInfo((int) errCode, userID);
		}

        public static DBLogData GetLogInfo(LogEventCodes.ProcessingServer errCode)
        {
            return GetLogInfo((int)errCode);
        }

        public static DBLogData GetLogInfo(LogEventCodes.ProcessingServer errCode, int userID)
        {
            return GetLogInfo((int)errCode, userID);
        }


		public static DBLogData GetLogInfo(LogEventCodes.TSServer errCode)
		{
			return GetLogInfo((int) errCode);
		}

		public static DBLogData GetLogInfo(LogEventCodes.TSServer errCode, int userID)
		{
			return GetLogInfo((int) errCode, userID);
		}

		public static DBLogData GetLogInfo(LogEventCodes.SAMRequestService errCode)
		{
			return GetLogInfo((int) errCode);
		}

		public static DBLogData GetLogInfo(LogEventCodes.SAMRequestService errCode, int userID)
		{
			return GetLogInfo((int) errCode, userID);
		}

		/// <summary>
		/// The copy is made inside the lock so it comes from a single template, even if another
		/// thread assigns LogParam at the same time. For example, a DataPump code is cast to its
		/// int value and then stored as EventCode on the copy.
		/// </summary>
		public static DBLogData GetLogInfo(int errCode)
		{
			lock(guard)
			{
				MPLogInfo info = logParam.Copy();
				info.EventCode = errCode;
		
				return new DBLogData(DBLogType.SysLog, info);
			}
		}

		/// <summary>
		/// Same as the single-code overload, except userID is also written to the copy's CashierID.
		/// </summary>
		public static DBLogData GetLogInfo(int errCode, int userID)
		{
			lock(guard)
			{
				MPLogInfo info = logParam.Copy();
				info.EventCode = errCode;
				info.CashierID = userID;

				return new DBLogData(DBLogType.SysLog, info);
			}
		}

		/// <summary>
		/// Appends a hash sign, so "42" becomes "42#" and an empty ID becomes "#".
		/// </summary>
		public static string ClientPref(string clientID)
		{
			return clientID + "#";
		}

		private static object guard = new Object();

		/// <summary>
		/// Starts as a default MPLogInfo, so GetLogInfo works before LogParam is ever assigned. If
		/// null is assigned, later calls fail at Copy.
		/// </summary>
		private static MPLogInfo logParam = new MPLogInfo();
	}
}
