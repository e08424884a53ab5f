/*
 * Turns one row field into a date for constructor-based mapping. The constructors register
 * fieldName with DataType.Decimal on SingleFieldParameterCreator. The override renders the value
 * it is handed with ToString and passes that text to DateTimeHelper.LogToDate, whose result
 * becomes the constructor argument.
 */
using System;
using System.Data;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreatorse;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.Converters;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.CustomParameterCreators
{
    public class DateTimeParameterCreator : SingleFieldParameterCreator
    {
        public DateTimeParameterCreator(string fieldName) : base(fieldName, DataType.Decimal) { }

        public DateTimeParameterCreator(string fieldName, params CustomConverter[] customConverters)
            : base(fieldName, DataType.Decimal, customConverters) { }
        
        protected override object ConvertCustomParameter(DataRow row, object covertedValue)
        {
            // A null value stops the mapping with ArgumentNullException before any text is built.
            if (covertedValue == null)
            {
                throw new ArgumentNullException("covertedValue");
            }
            return DateTimeHelper.LogToDate(covertedValue.ToString());
        }
    }
}
