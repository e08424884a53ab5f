/*
 * Builds DataTables in the client form result layout, either as an empty schema from CreateTable()
 * or as that schema with one row filled from a ClientFormResult. The fill time is stored as the
 * string from DateTimeHelper.ToLogDate, which matches the string-typed FillTime column. The
 * deletion flag and the update number are written as zero.
 */
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;

namespace QuaneRen.MP2003.DbMappers
{
    public static class ClientFormResultMapper
    {
        public static DataTable CreateTable()
        {
            var result = new DataTable(SyncConst.ClntFormResult.TableName);
            result.Columns.Add(SyncConst.ClntFormResult.ClntID, typeof(int));
            result.Columns.Add(SyncConst.ClntFormResult.ClntFormID, typeof(int));
            result.Columns.Add(SyncConst.ClntFormResult.ClntFormResultID, typeof(int));
            result.Columns.Add(SyncConst.ClntFormResult.SAreaID, typeof(int));
            result.Columns.Add(SyncConst.ClntFormResult.SystemID, typeof(int));
            // ItemsCount is copied from the result object as given; nothing here checks it against
            // the number of result item rows.
            result.Columns.Add(SyncConst.ClntFormResult.ItemsCount, typeof(int));
            result.Columns.Add(SyncConst.ClntFormResult.FillTime, typeof(string));
            result.Columns.Add(DataMapperHelper.DelFlag, typeof(int));
            result.Columns.Add(DataMapperHelper.UpdateNum, typeof(int));

            return result;
        }

        public static DataTable CreateTable(ClientFormResult result)
        {
            var table = CreateTable();
            // The row is built against the schema from CreateTable and attached with Rows.Add
            // before the method returns, giving a one-row table.
            DataRow row = table.NewRow();

            row[SyncConst.ClntFormResult.ClntID] = result.ClientID;
            row[SyncConst.ClntFormResult.ClntFormID] = result.ClientFormID;
            row[SyncConst.ClntFormResult.ClntFormResultID] = result.ClientFormResultID;
            row[SyncConst.ClntFormResult.SAreaID] = result.SAreaID;
            row[SyncConst.ClntFormResult.SystemID] = result.SystemID;
            row[SyncConst.ClntFormResult.ItemsCount] = result.ItemsCount;
            row[SyncConst.ClntFormResult.FillTime] = DateTimeHelper.ToLogDate(result.FillTime);
            row[DataMapperHelper.DelFlag] = 0;
            row[DataMapperHelper.UpdateNum] = 0;

            table.Rows.Add(row);

            return table;
        }    
    }
}
