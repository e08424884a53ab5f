/*
 * Maps cashier group rows to CashierGroup entities and defines the matching empty table schema.
 * CreateFromRow takes a ready-made permissions dictionary from the caller and hands it to the
 * CashierGroup constructor. CashierPvgMapper.CreateFromTable can build such a dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.DbMappers
{
    public static class CashierGrpMapper
    {
        public static CashierGroup CreateFromRow(DataRow cashierGrpRow,
                                                 Dictionary<CashierPermissions, bool> permissions,
                                                 IPermissionChecker permissionChecker)
        {
            int cashierGrpId = Convert.ToInt32(cashierGrpRow[SyncConst.CashierGrp.CashierGrpId]);

            // This is a direct string cast, so a DBNull name throws InvalidCastException instead
            // of becoming an empty string.
            string cashierGrpName = (string)cashierGrpRow[SyncConst.CashierGrp.CashierGrpName];

            bool disabled = DataMapperHelper.DbDataToBool(cashierGrpRow[SyncConst.CashierGrp.CashierGrpDisabled]);

            return new CashierGroup(cashierGrpId, cashierGrpName, disabled, permissions);
        }

        public static DataTable CreateTable()
        {
            var result = new DataTable(SyncConst.CashierGrp.TableName);
            result.Columns.Add(SyncConst.CashierGrp.CashierGrpId, typeof(int));
            result.Columns.Add(SyncConst.CashierGrp.CashierGrpName, typeof(string));
            // The disabled flag is stored in a short column, and CreateFromRow reads it through
            // DataMapperHelper.DbDataToBool.
            result.Columns.Add(SyncConst.CashierGrp.CashierGrpDisabled, typeof(short));
            return result;
        }
    }
}
