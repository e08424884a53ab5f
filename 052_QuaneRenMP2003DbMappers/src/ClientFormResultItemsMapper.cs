/*
 * Builds DataTables in the client form result item layout, either empty or holding one row copied
 * from a ClientFormResultItems object. The overload gets its schema from the parameterless
 * CreateTable, so the column set is defined in one place.
 */
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbMappers
{
    public static class ClientFormResultItemsMapper
    {
        public static DataTable CreateTable()
        {
            var result = new DataTable(SyncConst.ClntFormResultItems.TableName);
            result.Columns.Add(SyncConst.ClntFormResultItems.ClntFormItemID, typeof(int));
            result.Columns.Add(SyncConst.ClntFormResultItems.ClntFormItemVal, typeof(string));
            result.Columns.Add(SyncConst.ClntFormResultItems.ClntFormResultID, typeof(int));
            result.Columns.Add(SyncConst.ClntFormResultItems.SAreaID, typeof(int));
            result.Columns.Add(SyncConst.ClntFormResultItems.SystemID, typeof(int));
            // The DelFlag and UpdateNum column names come from DataMapperHelper, not from this
            // table's own SyncConst group.
            result.Columns.Add(DataMapperHelper.DelFlag, typeof(int));
            result.Columns.Add(DataMapperHelper.UpdateNum, typeof(int));

            return result;
        }

        public static DataTable CreateTable(ClientFormResultItems resultItem)
        {
            DataTable result = CreateTable();
            DataRow row = result.NewRow();

            row[SyncConst.ClntFormResultItems.ClntFormItemID] = resultItem.ClientFormItemID;
            row[SyncConst.ClntFormResultItems.ClntFormItemVal] = resultItem.ClientFormItemValue;
            row[SyncConst.ClntFormResultItems.ClntFormResultID] = resultItem.ClientFormResultID;
            row[SyncConst.ClntFormResultItems.SAreaID] = resultItem.SAreaID;
            row[SyncConst.ClntFormResultItems.SystemID] = resultItem.SystemID;
            // A deletion flag of zero and an update number of zero are written for the new row, as
            // in the other table builders.
            row[DataMapperHelper.DelFlag] = 0;
            row[DataMapperHelper.UpdateNum] = 0;

            // The row joins the table only here; NewRow alone does not add it.
            result.Rows.Add(row);

            return result;
        }
    }
}
