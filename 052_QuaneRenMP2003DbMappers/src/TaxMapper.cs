/*
 * Builds a Tax entity from one DataRow, reading the ID, group, rate and name columns by their
 * SyncConst.TAX keys.
 */
using System.Data;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.DbMappers
{
    public static class TaxMapper
    {
        #region Methods

        public static Tax CreateFromRow(DataRow taxRow)
        {
            // A DBNull ID, group or rate column throws InvalidCastException; a negative rate
            // throws OverflowException from ToUInt32.
            var tax = new Tax(System.Convert.ToInt32(taxRow[SyncConst.TAX.TaxID]))
            {
                TaxGroupID = System.Convert.ToInt32(taxRow[SyncConst.TAX.TaxGrpID]),
                TaxRate = new Percent(System.Convert.ToUInt32(taxRow[SyncConst.TAX.TaxRate])),
                TaxName = System.Convert.ToString(taxRow[SyncConst.TAX.TaxName])
            };

            return tax;
        }

        #endregion Methods
    }
}
