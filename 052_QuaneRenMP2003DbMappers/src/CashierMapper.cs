/*
 * Maps cashier rows to Cashier entities and defines the empty cashier table schema. Both
 * CreateFromRow overloads read the same six columns in the same way. They differ only in how they
 * link the cashier to its group. The first passes a loaded CashierGroup and a sareas collection to
 * the Cashier constructor. The second passes only the group ID taken from the row. CreateTable
 * declares the same six columns and stores the flags as short.
 */
using System;
using System.Data;
using System.Collections.Generic;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.DbMappers
{
    public static class CashierMapper
    {
        public static Cashier CreateFromRow(DataRow cashierRow, 
                                            CashierGroup cashierGroup,
                                            ICollection<int> sareas,
                                            IPermissionChecker permissionChecker)
        {
            int cashierId = Convert.ToInt32(cashierRow[SyncConst.Cashier.CashierID]);
            int cashierGrpId = Convert.ToInt32(cashierRow[SyncConst.Cashier.CashierGrpId]);
            // The name and key use direct string casts, so a DBNull in either column throws
            // InvalidCastException.
            string cashierName = (string)cashierRow[SyncConst.Cashier.CashierName];
            bool cashierDisabled = DataMapperHelper.DbDataToBool(cashierRow[SyncConst.Cashier.CashierDisabled]);
            bool cashierSareaControl = DataMapperHelper.DbDataToBool(cashierRow[SyncConst.Cashier.CashierSareaControl]);
            string cashierKey = (string)cashierRow[SyncConst.Cashier.CashierKey];

            // The Cashier receives the caller's CashierGroup object and sareas collection instead
            // of the group ID from the row.
            return new Cashier(cashierId, cashierName, cashierDisabled, cashierSareaControl, cashierKey, sareas, cashierGroup);
        }

        public static Cashier CreateFromRow(DataRow cashierRow,
                                            IPermissionChecker permissionChecker)
        {
            int cashierId = Convert.ToInt32(cashierRow[SyncConst.Cashier.CashierID]);
            int cashierGrpId = Convert.ToInt32(cashierRow[SyncConst.Cashier.CashierGrpId]);
            string cashierName = (string)cashierRow[SyncConst.Cashier.CashierName];
            bool cashierDisabled = DataMapperHelper.DbDataToBool(cashierRow[SyncConst.Cashier.CashierDisabled]);
            bool cashierSareaControl = DataMapperHelper.DbDataToBool(cashierRow[SyncConst.Cashier.CashierSareaControl]);
            string cashierKey = (string)cashierRow[SyncConst.Cashier.CashierKey];

            // Here the only link to the group is the ID taken from the row; no group object or
            // sareas collection is supplied.
            return new Cashier(cashierId, cashierName, cashierDisabled, cashierSareaControl, cashierKey, cashierGrpId);
        }

        public static DataTable CreateTable()
        {
            var result = new DataTable(SyncConst.Cashier.TableName);
            result.Columns.Add(SyncConst.Cashier.CashierID, typeof(int));
            result.Columns.Add(SyncConst.Cashier.CashierGrpId, typeof(int));
            result.Columns.Add(SyncConst.Cashier.CashierName, typeof(string));
            // CashierDisabled and CashierSareaControl are short columns, and CreateFromRow turns
            // them into bools with DataMapperHelper.DbDataToBool.
            result.Columns.Add(SyncConst.Cashier.CashierDisabled, typeof(short));
            result.Columns.Add(SyncConst.Cashier.CashierKey, typeof(string));
            result.Columns.Add(SyncConst.Cashier.CashierSareaControl, typeof(short));
            return result;
        }
    }
}
