/*
 * Declares running SQL strings or PrepQuery objects four ways: into a DataTable, as a read stream,
 * as one scalar object, or as a non-query returning an int.
 */
using System.Data;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DataProviders {
	public interface IMPDbCommandExecuter {
		void AddAndPrepare(PrepQuery prepQuery);
		DataTable GetDir(string query);
		DataTable GetDir(PrepQuery prepQuery, bool needSchema);
		DataTable GetDir(PrepQuery prepQuery, int topCount);
		/// <summary>
		/// The overloads with an out parameter also return the schema as a DataTable.
		/// </summary>
		IMPDataBaseReadStream GetReadStream(string query, out DataTable tableSchema);
		IMPDataBaseReadStream GetReadStream(string query);
		IMPDataBaseReadStream GetReadStream(PrepQuery prepQuery);
		IMPDataBaseReadStream GetReadStream(PrepQuery prepQuery, out DataTable tableSchema);
		object GetScalar(string query);
		object GetScalar(PrepQuery prepQuery);
		int ExecuteNonQuery(string query);
		int ExecuteNonQuery(PrepQuery prepQuery);
		void SetQueryCodePage(DBConst.CodePages codePage);
	}
}
