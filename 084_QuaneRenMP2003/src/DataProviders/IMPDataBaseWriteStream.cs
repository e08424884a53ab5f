/*
 * Adds opening a write stream from a schema DataTable, plus WriteRecords overloads taking a
 * fieldsToIgnore Hashtable.
 */
using System.Data;
using System.Collections;

namespace QuaneRen.MP2003.DataProviders {
	public interface IMPDataBaseWriteStream : ITableWriteStream {
		void OpenWriteStream(DataTable tableSchema);
		int WriteRecords(DataTable tableSource, Hashtable fieldsToIgnore);
		int WriteRecords(DataTable tableSource, Hashtable fieldsToIgnore, bool proceedDelflag);
	}
}
