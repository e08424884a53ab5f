/*
 * Reads cashier link rows into a list of SArea IDs, and separately defines an empty table with
 * cashier ID and SArea ID columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbMappers
{
    public static class SareaCashierMapper
    {
        /// <summary>
        /// Only the SAreaID column is read. Duplicate IDs are kept, order follows the rows, and a
        /// null table fails when Rows is accessed.
        /// </summary>
        public static ICollection<Int32> CreateFromTable(DataTable sareaCashierTable, IPermissionChecker permissionChecker)
        {
            List<Int32> result = new List<Int32>();
            foreach (DataRow r in sareaCashierTable.Rows)
            {
                result.Add(Convert.ToInt32(r[SyncConst.SAreaCashier.SAreaID]));
            }
            return result;
        }
        /// <summary>
        /// Returns a new empty table each call, with the CashierID column first and the SAreaID
        /// column second.
        /// </summary>
        public static DataTable CreateTable()
        {
            DataTable table = new DataTable(SyncConst.SAreaCashier.TableName);
            table.Columns.Add(SyncConst.SAreaCashier.CashierID, typeof(Int32));
            table.Columns.Add(SyncConst.SAreaCashier.SAreaID, typeof(Int32));
            return table;
        }
    }
}
