/*
 * Pairs a DBLogType with an untyped payload object. Both are set once in the constructor and
 * exposed read-only, so callers must cast LogData themselves.
 */
namespace QuaneRen.MP2003.DataProviders
{
	/// <summary>
	/// Summary description for DBLogData.
	/// </summary>
	public class DBLogData
	{
		private QuaneRen.MP2003.Globals.DBLogType logType;
        private object logData;

        public DBLogData(QuaneRen.MP2003.Globals.DBLogType logType, object logData)
        {
            this.logType = logType;
            this.logData = logData;
        }

        public QuaneRen.MP2003.Globals.DBLogType LogType { get { return logType; } }
        public object LogData { get { return logData; } }
	}
}
