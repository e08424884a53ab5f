/*
 * Maps one request setting, identified by sales area, system and string key, to a one-row
 * DataTable with an int value. CreateFromRow reads back only the value.
 */
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using static QuaneRen.MP2003.Globals.SyncConst;

namespace QuaneRen.MP2003.ProcessingCashDesk.DataMappers
{
    public static class CashReqMapper
    {
        #region CreateFromRow

        public static int CreateFromRow(DataRow row)
        {
            // This is a direct unboxing cast, so the cell must hold a boxed int. DBNull, or any
            // other numeric type such as long, throws InvalidCastException, unlike the
            // Convert.ToInt32 calls used by the other mappers.
            return (int) row[CashReq.ReqValue];
        }
        #endregion

        #region CreateTable

        public static DataTable CreateTable(int sareaId, int systemId, string key, int value)
        {
            // The table always has exactly one row.
            DataTable table = CreateTable();
            DataRow row = table.NewRow();
            row[CashReq.SareaId] = sareaId;
            row[CashReq.SystemId] = systemId;
            row[CashReq.ReqKey] = key;
            row[CashReq.ReqValue] = value;

            table.Rows.Add(row);
            return table;
        }

        public static DataTable CreateTable()
        {
            DataTable table = new DataTable(CashReq.TableName);
            
            table.Columns.Add(CashReq.SareaId, typeof(int));
            table.Columns.Add(CashReq.SystemId, typeof(int));
            table.Columns.Add(CashReq.ReqKey, typeof(string));
            table.Columns.Add(CashReq.ReqValue, typeof(int));

            return table;
        }
        #endregion
    }
}
