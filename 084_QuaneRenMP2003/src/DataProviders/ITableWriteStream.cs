/*
 * Declares writing a DataTable's records, finishing the write, and checking whether the stream is
 * open.
 */
using System.Data;

namespace QuaneRen.MP2003.DataProviders {
	public interface ITableWriteStream {
		int WriteRecords(DataTable tableSource);
		void FinishWriting();
		bool IsWriteStreamOpened();
	}
}
