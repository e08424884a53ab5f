/*
 * Builds a TaxGroup: the ID goes to the constructor, and the rate, type and name are always read
 * from the row.
 */
using System;
using System.Data;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.DbMappers
{
    public static class TaxGroupMapper
    {
        public static TaxGroup CreateFromRow(DataRow taxGroupRow)
        {
            TaxGroup taxGroup = new TaxGroup(Convert.ToInt32(taxGroupRow[SyncConst.TaxGrp.TaxGrpID]));
            // Convert.ToUInt32 throws on negative rates and rounds fractions to even, so a stored
            // 18.5 becomes 18 and 20 stays 20.
            taxGroup.TaxGroupRate = new Percent(Convert.ToUInt32(taxGroupRow[SyncConst.TaxGrp.TaxGrpRate]));
            taxGroup.TaxGroupType = Convert.ToInt32(taxGroupRow[SyncConst.TaxGrp.TaxGrpType]);
            taxGroup.TaxGroupName = Convert.ToString(taxGroupRow[SyncConst.TaxGrp.TaxGrpName]);
            return taxGroup;
        }
    }
}
