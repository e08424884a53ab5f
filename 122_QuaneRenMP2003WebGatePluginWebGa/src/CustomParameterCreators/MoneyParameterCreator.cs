/*
 * Builds a Money constructor argument from one row field registered with DataType.Decimal. The
 * override turns the value it receives into text, parses that text as a decimal with a comma as
 * the decimal separator, and wraps the result in Money.
 */
using System;
using System.Data;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreatorse;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.Converters;
using System.Globalization;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.CustomParameterCreators
{
    public class MoneyParameterCreator : SingleFieldParameterCreator
    {
        public MoneyParameterCreator(string fieldName) : base(fieldName, DataType.Decimal) { }

        public MoneyParameterCreator(string fieldName, params CustomConverter[] customConverters)
            : base(fieldName, DataType.Decimal, customConverters) { }
        
        protected override object ConvertCustomParameter(DataRow row, object covertedValue)
        {
            if (covertedValue == null)
            {
                throw new ArgumentNullException("covertedValue");
            }
            // A fresh NumberFormatInfo is used rather than the current culture, with only the
            // decimal separator changed, so text such as "12,50" parses to 12.50; text that cannot
            // be parsed throws FormatException.
            NumberFormatInfo numberFormat = new NumberFormatInfo();
            numberFormat.NumberDecimalSeparator = ",";
            decimal decimalValue = decimal.Parse(covertedValue.ToString(), numberFormat);
            return new Money(decimalValue);
        }
    }
}
