/*
 * Declares batch reads, returning a DataTable per call with an out isEof flag.
 */
using System.Data;

namespace QuaneRen.MP2003.DataProviders {
	public interface ITableReader {
		DataTable ReadRecords(int maxRecCount, out bool isEof);
	}
}
