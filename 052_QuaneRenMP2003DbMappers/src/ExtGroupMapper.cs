/*
 * Builds an ExtGroup from one data row, reading id, area id and name, and setting the parent id
 * only when it is not DBNull.
 */
using System;
using System.Data;
using QuaneRen.MP2003.Entities;
using ExtGrp = QuaneRen.MP2003.Globals.SyncConst.ExtGrp;

namespace QuaneRen.MP2003.DbMappers
{
    public static class ExtGroupMapper
    {
        public static ExtGroup CreateFromRow(DataRow row)
        {
            ExtGroup grp = new ExtGroup(Convert.ToInt32(row[ExtGrp.ExtGrpID]));
            grp.SAreaID = Convert.ToInt32(row[ExtGrp.SAreaID]);
            grp.ExtGrpName = Convert.ToString(row[ExtGrp.ExtGrpName]);
            if (!Convert.IsDBNull(row[ExtGrp.ParentExtGrpID]))
            {
                grp.ParentExtGrpID = Convert.ToInt32(row[ExtGrp.ParentExtGrpID]);
            }
            // The picture column is assigned as the raw object, so a NULL picture arrives as
            // DBNull.Value.
            grp.ExtGrpPicture = row[ExtGrp.ExtGrpPicture];

            return grp;
        }
    }
}
