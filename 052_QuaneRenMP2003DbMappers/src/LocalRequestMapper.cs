/*
 * Builds DataTables for local requests in the same pattern as the item mapper. CreateTable defines
 * the columns. Its overload fills one row from a LocalRequest, turns the request time into text
 * through DateTimeHelper.ToLogDate, and sets the delete flag and update number to 0.
 */
using System;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
namespace QuaneRen.MP2003.DbMappers
{
    public static class LocalRequestMapper
    {
        public static DataTable CreateTable()
        {
            DataTable table = new DataTable(SyncConst.LocalRequest.TableName);
            table.Columns.Add(SyncConst.LocalRequest.SAreaID, typeof(Int32));
            table.Columns.Add(SyncConst.LocalRequest.SystemID, typeof(Int32));
            table.Columns.Add(SyncConst.LocalRequest.RequestID, typeof(Int32));
            table.Columns.Add(SyncConst.LocalRequest.TargetSystem, typeof(Int32));
            table.Columns.Add(SyncConst.LocalRequest.RequestType, typeof(Int32));
            // RequestTime is a string column, not a date column, so any value stored in it must
            // already be text.
            table.Columns.Add(SyncConst.LocalRequest.RequestTime, typeof(String));
            table.Columns.Add(SyncConst.LocalRequest.ItemsCount, typeof(Int32));
            table.Columns.Add(DataMapperHelper.DelFlag, typeof(Int32));
            table.Columns.Add(DataMapperHelper.UpdateNum, typeof(Int32));
            return table;
        }

        public static DataTable CreateTable(LocalRequest request)
        {
            DataTable table = CreateTable();
            DataRow row = table.NewRow();
            row[SyncConst.LocalRequest.SAreaID] = request.SareaID;
            row[SyncConst.LocalRequest.SystemID] = request.SystemID;
            row[SyncConst.LocalRequest.RequestID] = request.RequestID;
            row[SyncConst.LocalRequest.TargetSystem] = request.TargetSystem;
            row[SyncConst.LocalRequest.RequestType] = request.RequestType;
            // The time is stored in whatever text form ToLogDate produces, not as a DateTime
            // value.
            row[SyncConst.LocalRequest.RequestTime] = DateTimeHelper.ToLogDate(request.RequestTime);
            // The count is copied from the request's ItemCount as given; nothing here counts the
            // item rows.
            row[SyncConst.LocalRequest.ItemsCount] = request.ItemCount;
            // Written as 0 on every new row.
            row[DataMapperHelper.DelFlag] = 0;
            row[DataMapperHelper.UpdateNum] = 0;
            table.Rows.Add( row );
            return table;
        } 

    }
}
