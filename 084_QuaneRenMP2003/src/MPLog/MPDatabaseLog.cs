using System;
using System.Reflection;
using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.MPLog
{
	/// <summary>
	/// Log writer to the database event log: a message whose extra info is a DBLogData of the
	/// system log (MPLogInfo) is written to SYSLOG through the database's SaveToSysLog; other
	/// messages are not its own.
	/// </summary>
	public class MPDatabaseLog : ILogWriter
	{
		private IMPDataBase dataBase;

		public MPDatabaseLog(IMPDataBase dataBase)
		{
			this.dataBase = dataBase;
		}

		public void Write(Log.MessageType inputLogLevel, string methodName, string fileName, int lineNumber, string message, Assembly asmCalledFrom, object extInfo)
		{
			DBLogData logData = extInfo as DBLogData;
			if (dataBase == null || logData == null || logData.LogType != DBLogType.SysLog)
			{
				return;
			}
			MPLogInfo info = (MPLogInfo)logData.LogData;
			dataBase.SaveToSysLog(info.SystemID, info.SAreaID, info.CashierID, info.EventCode, message);
		}

		public void Close()
		{
		}

		public void SplitLog()
		{
		}
	}
}
