/*
 * Creates a SAreaPrc from a row by pairing its SArea ID with its price level ID; both are required
 * int columns.
 */
using System;
using System.Data;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbMappers
{
    public static class SAreaPrcMapper
    {

        public static SAreaPrc CreateFromRow(DataRow row)
        {
            SAreaPrc result = new SAreaPrc
                (Convert.ToInt32(row[SyncConst.SAreaPrc.SAreaID]), Convert.ToInt32(row[SyncConst.SAreaPrc.PrcLevelID]) ) ;
            return result;
        }
    }

     

}
