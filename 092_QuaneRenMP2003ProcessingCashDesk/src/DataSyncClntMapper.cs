/*
 * Reads string key/value pairs from a data sync client table, either as the value of a single row
 * or as a whole dictionary, and builds that table's empty two-column string schema.
 */
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using static QuaneRen.MP2003.Globals.SyncConst;

namespace QuaneRen.MP2003.ProcessingCashDesk.DataMappers
{
    public static class DataSyncClntMapper
    {
        #region CreateFromRow

        public static string CreateFromRow(DataRow row)
        {
            string result = null;
            // A DBNull value becomes null instead of failing the string cast.
            if (!row.IsNull(DataSyncClients.Value))
            {
                result = (string)row[DataSyncClients.Value];
            }

            return result;
        }

        public static Dictionary<string, string> CreateFromTable(DataTable table)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();

            foreach (DataRow row in table.Rows)
            {
                string value = null;
                if (!row.IsNull(DataSyncClients.Value))
                {
                    value = (string)row[DataSyncClients.Value];
                }

                // The key has no null check: a DBNull key makes the cast throw, and a repeated key
                // makes Add throw ArgumentException.
                string key = (string)row[DataSyncClients.Key];
                values.Add(key, value);
            }

            return values;
        }
        #endregion
        #region CreateTable

        public static DataTable CreateTable()
        {
            // Both columns are string, matching the casts used when reading.
            DataTable table = new DataTable(DataSyncClients.TableName);

            table.Columns.Add(DataSyncClients.Key, typeof(string));
            table.Columns.Add(DataSyncClients.Value, typeof(string));

            return table;
        }
        #endregion
    }
}
