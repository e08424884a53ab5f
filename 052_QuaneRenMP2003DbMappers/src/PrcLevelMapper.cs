/*
 * Builds a PrcLevel: the ID goes to the constructor, the name is read as text, and the key is set
 * only when it is not DBNull.
 */
using System;
using System.Data;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbMappers
{
    public static class PrcLevelMapper
    {

        public static PrcLevel CreateFromRow(DataRow row)
        {
            PrcLevel result = new PrcLevel(Convert.ToInt32(row[SyncConst.PrcLevel.PrcLevelID]));
            // Convert.ToString turns a DBNull name into an empty string, so the name is never null
            // here.
            result.PrcLevelName = Convert.ToString(row[SyncConst.PrcLevel.PrcLevelName]);
            if (!Convert.IsDBNull(row[SyncConst.PrcLevel.PrcLevelKey]))
            {
                result.PrcLevelKey = Convert.ToInt32(row[SyncConst.PrcLevel.PrcLevelKey]);
            }
            return result;
        }
    }

     

}
