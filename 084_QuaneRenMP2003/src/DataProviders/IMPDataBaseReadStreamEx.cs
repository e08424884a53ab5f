using System;
using System.Data;

namespace QuaneRen.MP2003.DataProviders
{
    public interface IMPDataBaseReadStreamEx : IMPDataBaseReadStream, ITableReadStream, ITableReader
    {
        /// <summary>
        /// Returns a table of records and reports through isEof alongside it.
        /// </summary>
        DataTable GetLastRecords(out Boolean isEof);
    }
}
