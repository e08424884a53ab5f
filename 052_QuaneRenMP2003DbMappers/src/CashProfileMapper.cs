/*
 * Builds a CashProfile from a database row. The ID and name go to the constructor, and the syslog
 * profile ID is set only when that column holds a value.
 */
using System;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbMappers
{
    public static class CashProfileMapper
    {
        public static CashProfile CreateFromRow(DataRow cashProfileRow)
        {
            int cashProfileID = Convert.ToInt32(cashProfileRow[SyncConst.CashProfile.CashProfileId]);
            CashProfile result = new CashProfile(cashProfileID, (string)cashProfileRow[SyncConst.CashProfile.CashProfileName]);

            object slp = cashProfileRow[SyncConst.CashProfile.SysLogProfileId];
            // A null or a DBNull leaves SyslogProfileID at whatever value the constructor set.
            if (slp != null && !(slp is DBNull))
                result.SyslogProfileID = Convert.ToInt32(slp);

            return result;
        }
    }
}
