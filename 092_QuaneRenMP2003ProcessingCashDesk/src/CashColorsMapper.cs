/*
 * Converts a cash profile's user colour settings between a dictionary and a DataTable with one row
 * per colour. CreateFromTable reads each row's key column as an int cast to UserColors, and its
 * value column as a packed ARGB int passed to Color.FromArgb. CreateTable(colors, cashProfileId)
 * does the reverse: it starts from the empty three-column schema built by the parameterless
 * CreateTable and stamps every row with the same profile id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Globals.CashDesk;
using static QuaneRen.MP2003.Globals.SyncConst;
using System.Drawing;

namespace QuaneRen.MP2003.ProcessingCashDesk.DataMappers
{
    public static class CashColorsMapper
    {
        #region CreateFromTable

        public static Dictionary<UserColors, Color> CreateFromTable(DataTable cashColorsTable, IPermissionChecker permissionChecker)
        {
            Dictionary<UserColors, Color> cashColors = new Dictionary<UserColors, Color>();

            foreach (DataRow row in cashColorsTable.Rows)
            {
                // Convert.ToInt32 throws on a DBNull cell, and Add throws ArgumentException on a
                // repeated key, so such a table fails instead of keeping one entry. For example, a
                // value of -65536 (0xFFFF0000) becomes opaque red.
                cashColors.Add((UserColors)Convert.ToInt32(row[CashProfileColor.CashProfileColorKey]), System.Drawing.Color.FromArgb(Convert.ToInt32(row[CashProfileColor.CashProfileColorValue])));
            }

            return cashColors;
        }
        #endregion

        #region CreateTable

        public static DataTable CreateTable(Dictionary<UserColors, Color> colors, int cashProfileId)
        {
            DataTable table = CreateTable();

            foreach (UserColors currentColorsKey in colors.Keys)
            {
                DataRow newRow = table.NewRow();
                newRow[CashProfileColor.CashProfileId] = cashProfileId;
                newRow[CashProfileColor.CashProfileColorKey] = (int)currentColorsKey;
                // ToArgb packs alpha, red, green and blue into the single int that FromArgb
                // unpacks in CreateFromTable, so the components survive a round trip.
                newRow[CashProfileColor.CashProfileColorValue] = colors[currentColorsKey].ToArgb();
                table.Rows.Add(newRow);
            }
            return table;
        }

        public static DataTable CreateTable()
        {
            // Columns are named by the same CashProfileColor constants that both mapping methods
            // index, which keeps the schema and the row access in step.
            DataTable table = new DataTable(CashProfileColor.TableName);

            table.Columns.Add(CashProfileColor.CashProfileId, typeof(int));
            table.Columns.Add(CashProfileColor.CashProfileColorKey, typeof(int));
            table.Columns.Add(CashProfileColor.CashProfileColorValue, typeof(int));

            return table;
        }
        #endregion
    }
}
