/*
 * Builds a Disc entity from one data row. The id is passed to the constructor and name and value
 * are copied as strings, while condition, time, date and the manual-input flag are set only when
 * their columns are not DBNull.
 */
using System;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.Entities;
using SyncConst = QuaneRen.MP2003.Globals.SyncConst;

namespace QuaneRen.MP2003.DbMappers
{
    public static class DiscMapper
    {
        public static Disc CreateFromRow(DataRow row)
        {
            Disc disc = new Disc(Convert.ToInt32(row[SyncConst.Disc.DiscID]));

            disc.DiscName = row[SyncConst.Disc.DiscName].ToString();
            disc.DiscVal = row[SyncConst.Disc.DiscVal].ToString();
            if (!Convert.IsDBNull(row[SyncConst.Disc.DiscCond]))
            {
                disc.DiscCond = row[SyncConst.Disc.DiscCond].ToString();
            }
            if (!Convert.IsDBNull(row[SyncConst.Disc.DiscTime]))
            {
                disc.DiscTime = row[SyncConst.Disc.DiscTime].ToString();
            }
            if (!Convert.IsDBNull(row[SyncConst.Disc.DiscDate]))
            {
                disc.DiscDate = row[SyncConst.Disc.DiscDate].ToString();
            }
            if (!Convert.IsDBNull(row[SyncConst.Disc.DiscManualInp]))
            {
                // The manual-input column is turned into a bool by DbDataToBool, the same helper
                // ClientMapper uses for the locked flag.
                disc.DiscManualInp = DataMapperHelper.DbDataToBool(row[SyncConst.Disc.DiscManualInp]);
            }

            return disc;
        }
    }
}
