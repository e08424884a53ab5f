/*
 * Adds three ways to open a read stream, by table name and conditions or by PrepQuery.
 */
using System.Data;

namespace QuaneRen.MP2003.DataProviders {
	public interface IMPDataBaseReadStream : ITableReadStream, ITableReader {
		DataTable OpenReadStream(string dirName, string condWhere, string condOrder,
			string saleAreaID, bool markRecordsAsRead);
		DataTable OpenReadStream(PrepQuery prepQuery);
		void OpenReadStream(PrepQuery prepQuery, DataTable schema);
	}
}
