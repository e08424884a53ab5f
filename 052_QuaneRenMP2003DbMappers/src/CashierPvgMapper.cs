/*
 * Turns a cashier privilege table into a dictionary that maps CashierPermissions to bool. It also
 * defines the empty privilege table schema, with group ID, key and value columns.
 */
using System;
using System.Data;
using System.Collections.Generic;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.DbMappers
{
    public static class CashierPvgMapper
    {
        public static Dictionary<CashierPermissions, bool> CreateFromTable(DataTable cashierPvgTable,
                                                                           IPermissionChecker permissionChecker)
        {
            Dictionary<CashierPermissions, bool> result = new Dictionary<CashierPermissions, bool>();
            foreach (DataRow cashierPvgRow in cashierPvgTable.Rows)
            {
                // Each key integer is cast to the CashierPermissions enum without a range check.
                // Dictionary.Add throws ArgumentException if two rows carry the same key, so the
                // table must hold each permission only once.
                result.Add((CashierPermissions) Convert.ToInt32(cashierPvgRow[SyncConst.CashierPvg.CashierPvgKey]),
                           DataMapperHelper.DbDataToBool(cashierPvgRow[SyncConst.CashierPvg.CashierPvgValue]));
            }
            // An empty table gives an empty dictionary.
            return result;
        }

        public static DataTable CreateTable()
        {
            var result = new DataTable(SyncConst.CashierPvg.TableName);
            result.Columns.Add(SyncConst.CashierPvg.CashierGrpId, typeof(int));
            result.Columns.Add(SyncConst.CashierPvg.CashierPvgKey, typeof(int));
            result.Columns.Add(SyncConst.CashierPvg.CashierPvgValue, typeof(short));
            return result;
        }
    }
}
