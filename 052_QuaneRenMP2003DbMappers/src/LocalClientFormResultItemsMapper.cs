/*
 * Builds DataTables for client form result items. The parameterless CreateTable defines the
 * schema: the item columns plus the delete-flag and update-number columns named by
 * DataMapperHelper. The overload fills one row from a ClientFormResultItems, so every call yields
 * a fresh table with its own schema.
 */
using System;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Entities;
using SyncConst = QuaneRen.MP2003.Globals.SyncConst;

namespace QuaneRen.MP2003.DbMappers
{
    public static class LocalClientFormResultItemsMapper
    {
        #region Create Table

        /// <summary>
        /// Creates a new empty table on every call instead of copying a shared template.
        /// </summary>
        public static DataTable CreateTable()
        {
            DataTable resultTable = new DataTable(SyncConst.LocalClntFormResultItems.TableName);
            resultTable.Columns.Add(SyncConst.LocalClntFormResultItems.ClntFormItemID, typeof(Int32));
            resultTable.Columns.Add(SyncConst.LocalClntFormResultItems.ClntFormItemVal, typeof(String));
            resultTable.Columns.Add(SyncConst.LocalClntFormResultItems.ClntFormResultID, typeof(Int32));
            resultTable.Columns.Add(SyncConst.LocalClntFormResultItems.SAreaID, typeof(Int32));
            resultTable.Columns.Add(SyncConst.LocalClntFormResultItems.SystemID, typeof(Int32));
            resultTable.Columns.Add(DataMapperHelper.DelFlag, typeof(Int32));
            resultTable.Columns.Add(DataMapperHelper.UpdateNum, typeof(Int32));

            return resultTable;
        }

        /// <summary>
        /// Returns a table with exactly one row built from resultItem.
        /// </summary>
        public static DataTable CreateTable(ClientFormResultItems resultItem)
        {
            DataTable resultTable = CreateTable();
            DataRow row = resultTable.NewRow();

            row[SyncConst.LocalClntFormResultItems.ClntFormItemID] = resultItem.ClientFormItemID;
            // The item value goes into the String-typed value column as given.
            row[SyncConst.LocalClntFormResultItems.ClntFormItemVal] = resultItem.ClientFormItemValue;
            row[SyncConst.LocalClntFormResultItems.ClntFormResultID] = resultItem.ClientFormResultID;
            row[SyncConst.LocalClntFormResultItems.SAreaID] = resultItem.SAreaID;
            row[SyncConst.LocalClntFormResultItems.SystemID] = resultItem.SystemID;
            // Rows built here are always written with delete flag 0 and update number 0, whatever
            // values the entity holds.
            row[DataMapperHelper.DelFlag] = 0;
            row[DataMapperHelper.UpdateNum] = 0;

            resultTable.Rows.Add(row);

            return resultTable;
        }

        #endregion
    }
}
