/*
 * Builds DataTables for local request items. The parameterless CreateTable defines the schema. The
 * overload uses that schema to return a table holding exactly one row taken from a RequestItem,
 * with the delete flag and update number set to 0.
 */
using System;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbMappers
{
    public static class LocalRequestItemMapper
    {
        /// <summary>
        /// Each call returns a new empty table; the last two column names come from
        /// DataMapperHelper, the rest from SyncConst.
        /// </summary>
        public static DataTable CreateTable()
        {
            DataTable table = new DataTable(SyncConst.LocalRequestItems.TableName);
            table.Columns.Add(SyncConst.LocalRequestItems.SAreaID, typeof(Int32));
            table.Columns.Add(SyncConst.LocalRequestItems.SystemID, typeof(Int32));
            table.Columns.Add(SyncConst.LocalRequestItems.RequestID, typeof(Int32));
            table.Columns.Add(SyncConst.LocalRequestItems.RequestKey, typeof(Int32));
            table.Columns.Add(SyncConst.LocalRequestItems.RequestVal, typeof(String));
            table.Columns.Add(DataMapperHelper.DelFlag, typeof(Int32));
            table.Columns.Add(DataMapperHelper.UpdateNum, typeof(Int32));
            return table;
        }

        /// <summary>
        /// Has no null check, so a null requestItem fails on the first property read.
        /// </summary>
        public static DataTable CreateTable(RequestItem requestItem)
        {
            DataTable table = LocalRequestItemMapper.CreateTable();
            DataRow row = table.NewRow();
            row[SyncConst.LocalRequestItems.SAreaID] = requestItem.SareaID;
            row[SyncConst.LocalRequestItems.SystemID] = requestItem.SystemID;
            row[SyncConst.LocalRequestItems.RequestID] = requestItem.RequestID;
            row[SyncConst.LocalRequestItems.RequestKey] = requestItem.RequestKey;
            row[SyncConst.LocalRequestItems.RequestVal] = requestItem.RequestValue;
            // A new row always starts with delete flag 0 and update number 0.
            row[DataMapperHelper.DelFlag] = 0;
            row[DataMapperHelper.UpdateNum] = 0;
            table.Rows.Add(row);
            return table;
        }
    }
}
