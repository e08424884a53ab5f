/*
 * Converts a cash profile's fast-key assignments between a FastKeys-to-int dictionary and a
 * DataTable with one row per key. CreateFromTable turns each row's key and value columns into a
 * dictionary entry. CreateTable(profilePvg, cashProfileId) fills the empty schema from the
 * parameterless CreateTable, adding one row per dictionary key and giving every row the same
 * profile id.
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
    public static class CashFastKeysMapper
    {
        #region CreateFromTable

        public static Dictionary<FastKeys, int> CreateFromTable(DataTable fastKeysTable, IPermissionChecker permissionChecker)
        {
            Dictionary<FastKeys, int> fastKeys = new Dictionary<FastKeys, int>();

            foreach (DataRow row in fastKeysTable.Rows)
            {
                // The int is cast to FastKeys without checking it is a defined member, so unknown
                // numbers pass through unchanged. A repeated key makes Add throw, and a DBNull key
                // or value makes Convert.ToInt32 throw.
                fastKeys.Add((FastKeys)
                                        Convert.ToInt32(row[CashProfileKey.CashProfileKeyKey]),
                                        Convert.ToInt32(row[CashProfileKey.CashProfileKeyValue]));
            }

            return fastKeys;
        }
        #endregion
        #region CreateTable

        public static DataTable CreateTable(Dictionary<FastKeys, int> profilePvg, int cashProfileId)
        {
            DataTable profilePvgTable = CreateTable();
            // Rows come out in the dictionary's enumeration order. Each value is looked up again
            // by its key.
            foreach (FastKeys currentPvg in profilePvg.Keys)
            {
                DataRow newRow = profilePvgTable.NewRow();
                newRow[CashProfileKey.CashProfileId] = cashProfileId;
                newRow[CashProfileKey.CashProfileKeyKey] = (int)currentPvg;
                newRow[CashProfileKey.CashProfileKeyValue] = profilePvg[currentPvg];

                profilePvgTable.Rows.Add(newRow);
            }
            return profilePvgTable;
        }

        public static DataTable CreateTable()
        {
            // All three columns are int. The enum key is stored as its underlying number, which is
            // what CreateFromTable casts back.
            DataTable table = new DataTable(CashProfileKey.TableName);

            table.Columns.Add(CashProfileKey.CashProfileId, typeof(int));
            table.Columns.Add(CashProfileKey.CashProfileKeyKey, typeof(int));
            table.Columns.Add(CashProfileKey.CashProfileKeyValue, typeof(int));

            return table;
        }
        #endregion
    }
}
