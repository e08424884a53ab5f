using System.Globalization;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.DataAccess
{
    /// <summary>
    /// Contains shared code for <see cref="Money"/> object creation from 
    /// object returned by DataRow["xxxx"] call.
    /// </summary>
    static internal class MoneyHelper
    {
        static public Money GetMoney(object tableValue)
        {
            // A comma is the only decimal separator accepted, so "12,50" parses as 12.50. A
            // dot-separated value throws, and so does DBNull, which becomes an empty string.
            NumberFormatInfo numberFormat = new NumberFormatInfo();
            numberFormat.NumberDecimalSeparator = ",";
            decimal price = decimal.Parse(tableValue.ToString(), numberFormat);
            return new Money(price);
        }
    }
}
