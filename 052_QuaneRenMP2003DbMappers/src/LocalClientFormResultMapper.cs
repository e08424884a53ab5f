/*
 * Builds DataTables for a locally stored client form result. The parameterless CreateTable defines
 * the schema: client, form, result, area, system, item count, target system and fill time, plus
 * delete-flag and update-number columns. The overload fills one row from a LocalClientFormResult.
 */
using System;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Entities;
using LocalClntFormResult = QuaneRen.MP2003.Globals.SyncConst.LocalClntFormResult;

namespace QuaneRen.MP2003.DbMappers
{
    public static class LocalClientFormResultMapper
    {
        #region Create Table

        /// <summary>
        /// Each call builds a new, empty table, so callers may add rows without affecting other
        /// tables.
        /// </summary>
        public static DataTable CreateTable()
        {
            DataTable resultTable = new DataTable(LocalClntFormResult.TableName);
            resultTable.Columns.Add(LocalClntFormResult.ClntID, typeof(Int32));
            resultTable.Columns.Add(LocalClntFormResult.ClntFormID, typeof(Int32));
            resultTable.Columns.Add(LocalClntFormResult.ClntFormResultID, typeof(Int32));
            resultTable.Columns.Add(LocalClntFormResult.SAreaID, typeof(Int32));
            resultTable.Columns.Add(LocalClntFormResult.SystemID, typeof(Int32));
            resultTable.Columns.Add(LocalClntFormResult.ItemsCount, typeof(Int32));
            resultTable.Columns.Add(LocalClntFormResult.TargetSystem, typeof(Int32));
            resultTable.Columns.Add(LocalClntFormResult.FillTime, typeof(String));
            resultTable.Columns.Add(DataMapperHelper.DelFlag, typeof(Int32));
            resultTable.Columns.Add(DataMapperHelper.UpdateNum, typeof(Int32));

            return resultTable;
        }

        /// <summary>
        /// Returns a table containing exactly one row built from result.
        /// </summary>
        public static DataTable CreateTable(LocalClientFormResult result)
        {
            DataTable resultTable = CreateTable();
            DataRow row = resultTable.NewRow();

            row[LocalClntFormResult.ClntID] = result.ClientID;
            row[LocalClntFormResult.ClntFormID] = result.ClientFormID;
            row[LocalClntFormResult.ClntFormResultID] = result.ClientFormResultID;
            row[LocalClntFormResult.SAreaID] = result.SAreaID;
            row[LocalClntFormResult.SystemID] = result.SystemID;
            row[LocalClntFormResult.TargetSystem] = result.TargetSystem;
            // Columns are addressed by name, so assigning target system before item count does not
            // matter.
            row[LocalClntFormResult.ItemsCount] = result.ItemsCount;
            // FillTime is stored as a string, converted by ToLogDate to match the String-typed
            // column.
            row[LocalClntFormResult.FillTime] = DateTimeHelper.ToLogDate(result.FillTime);
            // Delete flag and update number are fixed at 0 for every row produced here.
            row[DataMapperHelper.DelFlag] = 0;
            row[DataMapperHelper.UpdateNum] = 0;

            resultTable.Rows.Add(row);

            return resultTable;
        }

        #endregion
    }
}
