/*
 * Converts a cash profile's text settings between a CashSPvg-to-string dictionary and a DataTable
 * with one row per setting. CreateFromTable keeps every row, mapping a cell that does not hold a
 * string to a null value. CreateTable(profileSPvg, cashProfileId) fills the schema from the
 * parameterless CreateTable and gives every row the same profile id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Globals.CashDesk;
using static QuaneRen.MP2003.Globals.SyncConst;

namespace QuaneRen.MP2003.ProcessingCashDesk.DataMappers
{
    public static class CashProfileSPvgMapper
    {
        #region CreateFromTable

        public static Dictionary<CashSPvg, string> CreateFromTable(DataTable profileSPvgTable, IPermissionChecker permissionChecker)
        {
            Dictionary<CashSPvg, string> profileSPvg = new Dictionary<CashSPvg, string>();

            foreach (DataRow row in profileSPvgTable.Rows)
            {
                // The value starts as null, so a DBNull cell, or any cell that is not a string,
                // still yields an entry with a null value.
                string value = null;
                if(row[CashProfileSPvg.CashProfileSPvgValue] is string)
                    value = (string)row[CashProfileSPvg.CashProfileSPvgValue];

                // Unlike the value, the key must be convertible: DBNull throws in Convert.ToInt32.
                // A repeated key makes Add throw.
                profileSPvg.Add((CashSPvg) Convert.ToInt32(row[CashProfileSPvg.CashProfileSPvgKey]), value);
            }

            return profileSPvg;
        }
        #endregion

        #region CreateTable

        public static DataTable CreateTable(Dictionary<CashSPvg, string> profileSPvg, int cashProfileId)
        {
            DataTable profileSPvgTable = CreateTable();
            foreach (CashSPvg currentSPvg in profileSPvg.Keys)
            {
                DataRow newRow = profileSPvgTable.NewRow();
                newRow[CashProfileSPvg.CashProfileId] = cashProfileId;
                newRow[CashProfileSPvg.CashProfileSPvgKey] = (int)currentSPvg;
                // The string goes into the cell as is.
                newRow[CashProfileSPvg.CashProfileSPvgValue] = profileSPvg[currentSPvg];

                profileSPvgTable.Rows.Add(newRow);
            }
            return profileSPvgTable;
        }

        public static DataTable CreateTable()
        {
            DataTable table = new DataTable(CashProfileSPvg.TableName);

            table.Columns.Add(CashProfileSPvg.CashProfileId, typeof(int));
            table.Columns.Add(CashProfileSPvg.CashProfileSPvgKey, typeof(int));
            // The value column is string, so strings read back through the type test in
            // CreateFromTable.
            table.Columns.Add(CashProfileSPvg.CashProfileSPvgValue, typeof(string));

            return table;
        }
        #endregion
    }
}
