/*
 * Builds DataTables for sales extension values. CreateTable defines the columns. Its overload
 * returns a table with one row copied from a SalesExt, with the delete flag and update number set
 * to 0.
 */
using System;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.Globals;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;


namespace QuaneRen.MP2003.DbMappers
{
    public static class SalesExtMapper
    {
        /// <summary>
        /// Each call returns a new empty table. The key is an int and the value is a string column.
        /// </summary>
        public static DataTable CreateTable()
        {
            DataTable table = new DataTable(SyncConst.SalesExt.TableName);
            table.Columns.Add(SyncConst.SalesExt.SAreaID, typeof(Int32));
            table.Columns.Add(SyncConst.SalesExt.SystemID, typeof(Int32));
            table.Columns.Add(SyncConst.SalesExt.SessID, typeof(Int32));
            table.Columns.Add(SyncConst.SalesExt.SalesNum, typeof(Int32));
            table.Columns.Add(SyncConst.SalesExt.SalesExtKey, typeof(Int32));
            table.Columns.Add(SyncConst.SalesExt.SalesExtValue, typeof(String));
            table.Columns.Add(DataMapperHelper.DelFlag, typeof(Int32));
            table.Columns.Add(DataMapperHelper.UpdateNum, typeof(Int32));
            return table;
        }
        /// <summary>
        /// Has no null check, so a null salesExt fails on the first property read. The key and
        /// value are copied as they are.
        /// </summary>
        public static DataTable CreateTable(SalesExt salesExt)
        {
            DataTable table = SalesExtMapper.CreateTable();
            DataRow row = table.NewRow();
            row[SyncConst.SalesExt.SAreaID] = salesExt.SAreaID;
            row[SyncConst.SalesExt.SystemID] = salesExt.SystemID;
            row[SyncConst.SalesExt.SessID] = salesExt.SessID;
            row[SyncConst.SalesExt.SalesNum] = salesExt.SalesNum;
            row[SyncConst.SalesExt.SalesExtKey] = salesExt.SalesExtKey;
            row[SyncConst.SalesExt.SalesExtValue] = salesExt.SalesExtValue;
            // Written as 0 on every new row.
            row[DataMapperHelper.DelFlag] = 0;
            row[DataMapperHelper.UpdateNum] = 0;
            table.Rows.Add(row);
            return table;
        }
    }
}
