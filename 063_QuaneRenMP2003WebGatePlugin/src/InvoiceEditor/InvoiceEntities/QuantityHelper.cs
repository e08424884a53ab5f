/*
 * Maps an article pack's quantity type to unit labels and builds or formats Quantity values for
 * it. Packs of type SINGLE get kilogram labels and any other type gets piece labels.
 * TrySetQunatity builds a SINGLE or COMPOSITE quantity from the pack's own type, and a COMPLEX one
 * with the pack's PartialType for every other type. Each quantity it builds is tagged with the
 * short label.
 */
using System;
using Gl = QuaneRen.Globals;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceEntities
{
    public static class QuantityHelper
    {
        public static string GetShortUnitName(ArticlePack pack)
        {
            if (pack.QuantityType == Gl.Units.Quantity.QuantityTypes.SINGLE)
            {
                return "кг.";
            }
            return "шт.";
        }

        public static string GetUnitName(ArticlePack pack)
        {
            if (pack.QuantityType == Gl.Units.Quantity.QuantityTypes.SINGLE)
            {
                return "килограмм";
            }
            return "штук";
        }

        public static bool TrySetQunatity(ArticlePack pack, decimal quantityValue, out Gl.Units.Quantity quantity)
        {
            // This branch has no try block, so an exception from the Quantity constructor reaches
            // the caller instead of producing false.
            if (pack.QuantityType == Gl.Units.Quantity.QuantityTypes.SINGLE)
            {
                quantity = new Gl.Units.Quantity(quantityValue, pack.QuantityType);
                quantity.UnitName = QuantityHelper.GetShortUnitName(pack);
                return true;
            }

            if (pack.QuantityType == Gl.Units.Quantity.QuantityTypes.COMPOSITE)
            {
                try
                {
                    quantity = new Gl.Units.Quantity(
                        quantityValue, pack.QuantityType);
                    quantity.UnitName = QuantityHelper.GetShortUnitName(pack);
                    return true;
                }
                catch (Exception)
                {
                    // The out parameter must still be assigned on failure, so a default quantity
                    // is returned alongside false.
                    quantity = new Gl.Units.Quantity();
                    return false;
                }
            }
            
            try
            {
                quantity = new Gl.Units.Quantity(
                quantityValue, Gl.Units.Quantity.QuantityTypes.COMPLEX, pack.PartialType);
                quantity.UnitName = QuantityHelper.GetShortUnitName(pack);
                return true;
            }
            catch (Exception)
            {
                quantity = new Gl.Units.Quantity();
                return false;
            }
        }

        public static string GetQuantityValue(Gl.Units.Quantity quantity)
        {
            if (quantity.Type == Gl.Units.Quantity.QuantityTypes.COMPOSITE)
            {
                return quantity.ToString();
            }
            // Non-composite amounts are divided by 1000 and formatted with the current culture: an
            // Amount of 2500 gives 2.5.
            decimal quantityValue = (decimal)quantity.Amount;
            return (quantityValue / 1000).ToString();
        }
    }
}
