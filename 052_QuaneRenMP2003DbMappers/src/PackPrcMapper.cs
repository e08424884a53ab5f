/*
 * Builds a PackPrc keyed by pack ID and price level ID. The three base prices are always read and
 * wrapped in Money. The tariff scheme and the extended minimum price are read only when their
 * columns are not DBNull.
 */
using System;
using System.Data;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Globals.Units;

namespace QuaneRen.MP2003.DbMappers
{
    public static class PackPrcMapper
    {

        public static PackPrc CreateFromRow(DataRow row)
        {
            PackPrc result = new PackPrc
                (Convert.ToInt32(row[SyncConst.PackPrc.PackID]), Convert.ToInt32(row[SyncConst.PackPrc.PrcLevelID]));
            if (!Convert.IsDBNull( row[SyncConst.PackPrc.TrfSchemeID]))
            {
                result.TrfSchemeID = Convert.ToInt32(row[SyncConst.PackPrc.TrfSchemeID]);
            }
            // These three price columns are required, since Convert.ToDecimal throws on DBNull.
            result.PackPrice = new Money(Convert.ToDecimal(row[SyncConst.PackPrc.PackPrice]));
            result.PackMinPrice = new Money (Convert.ToDecimal(row[SyncConst.PackPrc.PackMinPrice]));
            result.PackBonusMinPrice = new Money(Convert.ToDecimal(row[SyncConst.PackPrc.PackBonusMinPrice]));
            // When this column is absent, PackExtMinPrice keeps the value set by the constructor.
            if (!Convert.IsDBNull(row[SyncConst.PackPrc.PackExtMinPrice]))
            {
                result.PackExtMinPrice = new Money(Convert.ToDecimal(row[SyncConst.PackPrc.PackExtMinPrice]));
            }
            return result;
        }
    }

     

}
