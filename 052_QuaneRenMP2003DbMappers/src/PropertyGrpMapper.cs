/*
 * Builds a PropertyGrp from one data row, passing the id to the constructor and copying the name
 * via Convert.ToString, which yields an empty string for DBNull.
 */
using System;
using System.Data;
using QuaneRen.MP2003.Entities;
using SyncConst = QuaneRen.MP2003.Globals.SyncConst;

namespace QuaneRen.MP2003.DbMappers
{
    public static class PropertyGrpMapper
    {
        public static PropertyGrp CreateFromRow(DataRow row)
        {
            PropertyGrp grp = new PropertyGrp(Convert.ToInt32(row[SyncConst.PropertyGrp.PropertyGrpID]));
            grp.Name = Convert.ToString(row[SyncConst.PropertyGrp.PropertyGrpName]);

            return grp;
        }
    }
}
