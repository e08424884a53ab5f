/*
 * Converts a cash profile's integer settings between a CashPvg-to-int dictionary and a DataTable
 * with one row per setting. CreateFromTable reads each row's key and value columns as ints.
 * CreateTable(profilePvg, cashProfileId) fills the empty schema from the parameterless
 * CreateTable, giving every row the same profile id.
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
    public static class CashProfilePvgMapper
    {
        #region CreateFromTable

        public static Dictionary<CashPvg, int> CreateFromTable(DataTable profilePvgTable, IPermissionChecker permissionChecker)
        {
            Dictionary<CashPvg, int> posPvg = new Dictionary<CashPvg, int>();

            foreach (DataRow row in profilePvgTable.Rows)
            {
                // The key is cast to CashPvg without checking that the member is defined. A DBNull
                // key or value makes Convert.ToInt32 throw, and a repeated key makes Add throw, so
                // the table must hold each key exactly once.
                posPvg.Add((CashPvg)
                                        Convert.ToInt32(row[CashProfilePvg.CashProfilePvgKey]),
                                        Convert.ToInt32(row[CashProfilePvg.CashProfilePvgValue]));
            }

            return posPvg;
        }
        #endregion

        #region CreateTable

        public static DataTable CreateTable(Dictionary<CashPvg, int> profilePvg, int cashProfileId)
        {
            DataTable profilePvgTable = CreateTable();
            // One row is added per dictionary key, in enumeration order. An empty dictionary
            // yields an empty table that still has the schema.
            foreach (CashPvg currentPvg in profilePvg.Keys)
            {
                DataRow newRow = profilePvgTable.NewRow();
                newRow[CashProfilePvg.CashProfileId] = cashProfileId;
                newRow[CashProfilePvg.CashProfilePvgKey] = (int)currentPvg;
                newRow[CashProfilePvg.CashProfilePvgValue] = profilePvg[currentPvg];

                profilePvgTable.Rows.Add(newRow);
            }
            return profilePvgTable;
        }

        public static DataTable CreateTable()
        {
            // All three columns are int. The enum key is stored as its underlying number for
            // CreateFromTable to cast back.
            DataTable table = new DataTable(CashProfilePvg.TableName);

            table.Columns.Add(CashProfilePvg.CashProfileId, typeof(int));
            table.Columns.Add(CashProfilePvg.CashProfilePvgKey, typeof(int));
            table.Columns.Add(CashProfilePvg.CashProfilePvgValue, typeof(int));

            return table;
        }
        #endregion
    }
}
