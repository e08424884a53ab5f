/*
 * Contract for running prepared queries as tables (optionally row-limited), scalars or commands,
 * saving a DataTable back, and checking table schemas and existence.
 */
using System.Data;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.CommonUnits.DataAccess
{
	public interface ISqlExecutor
	{
		DataTable ExecSql(PrepQuery prepQuery, int topCount);
		DataTable ExecSql(PrepQuery prepQuery);
		void UpdateDir(DataTable dir);
		void ExecNonQuery(PrepQuery prepQuery);
		object GetScalar(PrepQuery prepQuery);

		DataTable GetDirSchema(string dirName);

		bool TableExists(string tableName);
	}
}
