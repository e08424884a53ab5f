/*
 * Parses a table cell's text as a decimal using a comma as the decimal separator and wraps it in
 * Money, so "12,50" gives 12.50.
 */
using QuaneRen.Globals.Units;
using System.Globalization;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.DataAccess
{
    static class  MoneyHelper
    {
        public static Money GetMoney(object tableValue)
        {
            var numberFormat = new NumberFormatInfo { NumberDecimalSeparator = "," };
            decimal price = decimal.Parse(tableValue.ToString(), numberFormat);

            return new Money(price);
        }      
   }
}
