/*
 * Declares loading index info, foreign key info and the primary key name for a table.
 */
namespace QuaneRen.MP2003.DataProviders {
	public interface ISchemaProvider {
		IndexInfo[] LoadIndexInfo(string tableName);
		IndexInfo[] LoadIndexInfo(string tableName, bool isUnique);
		ForeignKeyInfo[] LoadForeignKeyInfo(string tableName);
		string LoadPKName(string tableName);
	}
}
