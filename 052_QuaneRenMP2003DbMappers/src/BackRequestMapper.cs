/*
 * Builds DataTables in the back-request layout, either as an empty schema or as that schema with
 * one row describing a BackRequest. The request's time is stored as the string produced by
 * DateTimeHelper.ToLogDate, which matches the string-typed RequestTime column.
 */
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbMappers
{
    public static class BackRequestMapper
    {
        public static DataTable CreateTable()
        {
            var result = new DataTable(SyncConst.BackRequest.TableName);
            result.Columns.Add(SyncConst.BackRequest.SAreaID, typeof(int));
            result.Columns.Add(SyncConst.BackRequest.SystemID, typeof(int));
            result.Columns.Add(SyncConst.BackRequest.RequestID, typeof(int));
            result.Columns.Add(SyncConst.BackRequest.RequestType, typeof(int));
            result.Columns.Add(SyncConst.BackRequest.RequestTime, typeof(string));
            result.Columns.Add(SyncConst.BackRequest.ItemsCount, typeof(int));
            result.Columns.Add(DataMapperHelper.DelFlag, typeof (int));
            result.Columns.Add(DataMapperHelper.UpdateNum, typeof (int));
            return result;
        }

        public static DataTable CreateTable(BackRequest request)
        {
            var result = CreateTable();
            var row = result.NewRow();
            // Every field is read through a cast to RequestBase, so the values come from the
            // members that RequestBase declares.
            row[SyncConst.BackRequest.SAreaID] = ((RequestBase)request).SareaID;
            row[SyncConst.BackRequest.SystemID] = ((RequestBase)request).SystemID;
            row[SyncConst.BackRequest.RequestID] = ((RequestBase)request).RequestID;
            row[SyncConst.BackRequest.RequestType] = ((RequestBase)request).RequestType;
            row[SyncConst.BackRequest.RequestTime] = DateTimeHelper.ToLogDate(((RequestBase)request).RequestTime);
            row[SyncConst.BackRequest.ItemsCount] = ((RequestBase)request).ItemCount;
            // The deletion flag and the update number start at zero for every row built here.
            row[DataMapperHelper.DelFlag] = 0;
            row[DataMapperHelper.UpdateNum] = 0;
            result.Rows.Add(row);
            return result;
        }
    }
}
