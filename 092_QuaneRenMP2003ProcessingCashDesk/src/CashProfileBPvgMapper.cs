/*
 * Converts a cash profile's binary settings between a CashBPvg-to-byte-array dictionary and a
 * DataTable with one row per key. CreateFromTable reads each row's int key and its byte[] value.
 * CreateTable(profileBPvg, cashProfileId) fills the parameterless CreateTable's schema, giving
 * every row the same profile id.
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
    public static class CashProfileBPvgMapper
    {
        #region CreateFromTable

        public static Dictionary<CashBPvg, byte[]> CreateFromTable(DataTable profileBPvgTable, IPermissionChecker permissionChecker)
        {
            Dictionary<CashBPvg, byte[]> profilePvgBin = new Dictionary<CashBPvg, byte[]>();

            foreach (DataRow row in profileBPvgTable.Rows)
            {
                // Rows whose value is DBNull are skipped, so the dictionary has no entry for that
                // key rather than a null entry. The SPvg mapper keeps such keys with null instead.
                if(!(row[CashProfileBPvg.CashProfileBPvgValue] is System.DBNull))
                    profilePvgBin.Add((CashBPvg)Convert.ToInt32(row[CashProfileBPvg.CashProfileBPvgKey]), (byte[])row[CashProfileBPvg.CashProfileBPvgValue]);
            }
            return profilePvgBin;
        }
        #endregion
        #region CreateTable

        public static DataTable CreateTable(Dictionary<CashBPvg, byte[]> profileBPvg, int cashProfileId)
        {
            DataTable profileBPvgTable = CreateTable();
            foreach (CashBPvg currentBPvg in profileBPvg.Keys)
            {
                DataRow newRow = profileBPvgTable.NewRow();
                newRow[CashProfileBPvg.CashProfileId] = cashProfileId;
                newRow[CashProfileBPvg.CashProfileBPvgKey] = (int)currentBPvg;
                // The array is stored by reference in the cell.
                newRow[CashProfileBPvg.CashProfileBPvgValue] = profileBPvg[currentBPvg];

                profileBPvgTable.Rows.Add(newRow);
            }
            return profileBPvgTable;
        }

        public static DataTable CreateTable()
        {
            DataTable table = new DataTable(CashProfileBPvg.TableName);

            table.Columns.Add(CashProfileBPvg.CashProfileId, typeof(int));
            table.Columns.Add(CashProfileBPvg.CashProfileBPvgKey, typeof(int));
            // The value column holds raw byte arrays, which is what the byte[] cast in
            // CreateFromTable expects.
            table.Columns.Add(CashProfileBPvg.CashProfileBPvgValue, typeof(System.Byte[]));

            return table;
        }
        #endregion
    }
}
