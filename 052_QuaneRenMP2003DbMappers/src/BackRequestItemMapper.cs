/*
 * Builds DataTables in the back-request item layout, either empty or holding one row filled from a
 * RequestItem. The parameterless CreateTable defines the schema, and the overload reuses it, so
 * both share the same column names and types.
 */
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbMappers
{
    public static class BackRequestItemMapper
    {
        public static DataTable CreateTable()
        {
            var result = new DataTable(SyncConst.BackRequestItems.TableName);
            result.Columns.Add(SyncConst.BackRequestItems.SAreaID, typeof(int));
            result.Columns.Add(SyncConst.BackRequestItems.SystemID, typeof(int));
            result.Columns.Add(SyncConst.BackRequestItems.RequestID, typeof(int));
            result.Columns.Add(SyncConst.BackRequestItems.RequestKey, typeof(int));
            result.Columns.Add(SyncConst.BackRequestItems.RequestVal, typeof(string));
            result.Columns.Add(DataMapperHelper.DelFlag, typeof(int));
            result.Columns.Add(DataMapperHelper.UpdateNum, typeof(int));
            return result;
        }

        public static DataTable CreateTable(RequestItem requestItem)
        {
            var result = CreateTable();
            // NewRow gives a row with the table's schema, but the row is not part of the table
            // until Rows.Add below.
            var row = result.NewRow();
            row[SyncConst.BackRequestItems.SAreaID] = requestItem.SareaID;
            row[SyncConst.BackRequestItems.SystemID] = requestItem.SystemID;
            row[SyncConst.BackRequestItems.RequestID] = requestItem.RequestID;
            row[SyncConst.BackRequestItems.RequestKey] = requestItem.RequestKey;
            row[SyncConst.BackRequestItems.RequestVal] = requestItem.RequestValue;
            // The new row is written with both the deletion flag and the update number at zero.
            row[DataMapperHelper.DelFlag] = 0;
            row[DataMapperHelper.UpdateNum] = 0;
            result.Rows.Add(row);
            return result;
        }
    }
}
