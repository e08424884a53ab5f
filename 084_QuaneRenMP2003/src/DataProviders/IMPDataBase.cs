/*
 * Declares a database connection contract: Open takes a Hashtable of connection parameters plus
 * optional pool and system-log flags, Close ends it, and BeginTransaction pairs with
 * EndTransaction. Reads return DataTable objects, writes take a DataTable or a Hashtable of field
 * values, updates and deletes return an int, and log entries go through SaveToSysLog and
 * SaveToDataSyncLog.
 */
using System.Data;
using System.Collections;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DataProviders {
	public interface IMPDataBase {

		//open/close
		void Open(Hashtable conParam);
		void Open(Hashtable conParam, bool usePool);
		void Open(Hashtable conParam, bool usePool, bool useSysLog);
		void Close();
		Hashtable DBParam{ get; }

		//transaction
		void BeginTransaction();
		void BeginTransaction(System.Data.IsolationLevel isolationLevel);
		void EndTransaction(bool commit);

		// data manipulation 
		int UpdateDir(DataTable tableSource);
		int UpdateDir(DataTable tableSource, Hashtable fieldsToIgnore);
		/// <summary>
		/// Fullest string-based read, taking a table name, WHERE and ORDER text, a sale area id as
		/// a string and a markRecordsAsRead flag.
		/// </summary>
		DataTable GetDir(string dirName, string condWhere, string condOrder,
			string saleAreaID, bool markRecordsAsRead);
		DataTable GetDir(string dirName);
		DataTable GetDir(string dirName, int topCount);
		DataTable GetDir(string dirName, int topCount, string condWhere, string condOrder);
		DataTable GetDir(PrepQuery prepQuery, bool needSchema);
		DataTable GetDir(PrepQuery prepQuery, int topCount);
		DataTable GetDir(PrepQuery prepQuery, bool needSchema, int topCount);
		DataTable GetDirSchema(string dirName);

		int ModifyDir(string dirName, Hashtable dirFields, string cond);
		bool HasDir(string dirName);
		/// <summary>
		/// Rows are chosen by a deleteAll flag, by a WHERE string, or by a given DataTable with a
		/// delMarked flag.
		/// </summary>
		int ClearDir(string dirName, bool deleteAll);
		int ClearDir(string dirName, string condWhere);
		int ClearDir(DataTable dirToDel, bool delMarked);

		// database properties
		bool InTransaction();
		bool SupportsStreamIO();
		bool IsOpened();
		void SetTimeout(int timeout);
		int GetTimeout();
		string GetRDMSName();
		string GetRDMSVersion();
		QuaneRen.MP2003.Globals.DBType GetEngineType();	

		// log and sync data
		void SaveToSysLog(
			int systemID, 
			int sAreaID, 
			int cashierID, 
			int eventCode, 
			string eventData
			);
		void SaveToDataSyncLog(
			int systemID, 
			int eventCode, 
			string eventData
			);

		ISchemaProvider CreateSchemaProvider();
	}
}
