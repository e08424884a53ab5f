/*
 * Builds a Bonus entity from one data row, passing the id to the constructor and copying the
 * remaining columns as strings; the condition, time and date columns are set only when they are
 * not DBNull.
 */
using System;
using System.Data;
using QuaneRen.MP2003.Entities;
using SyncConst = QuaneRen.MP2003.Globals.SyncConst;

namespace QuaneRen.MP2003.DbMappers
{
    public static class BonusMapper
    {
        public static Bonus CreateFromRow(DataRow row)
        {
            Bonus bonus = new Bonus(Convert.ToInt32(row[SyncConst.Bonus.BonusID]));

            // Name and value are not null-checked, so a DBNull in either becomes an empty string
            // through ToString.
            bonus.BonusName = row[SyncConst.Bonus.BonusName].ToString();
            bonus.BonusVal = row[SyncConst.Bonus.BonusVal].ToString();
            if (!Convert.IsDBNull(row[SyncConst.Bonus.BonusCond]))
            {
                bonus.BonusCond = row[SyncConst.Bonus.BonusCond].ToString();
            }
            
            if (!Convert.IsDBNull(row[SyncConst.Bonus.BonusTime]))
            {
                bonus.BonusTime = row[SyncConst.Bonus.BonusTime].ToString();
            }
            
            if (!Convert.IsDBNull(row[SyncConst.Bonus.BonusDate]))
            {
                bonus.BonusDate = row[SyncConst.Bonus.BonusDate].ToString();
            }

            return bonus;
        }
    }
}
