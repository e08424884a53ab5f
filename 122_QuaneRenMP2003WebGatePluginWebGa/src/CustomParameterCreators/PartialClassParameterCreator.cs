/*
 * Maps one row field to a Quantity.PartialTypes value for constructor-based mapping: the value it
 * is handed is converted to an int and cast to that enum.
 */
using System;
using System.Data;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreatorse;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.Converters;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.CustomParameterCreators
{
    public class PartialClassParameterCreator : SingleFieldParameterCreator
    {
        public PartialClassParameterCreator(string fieldName) : base(fieldName, DataType.Decimal) { }

        public PartialClassParameterCreator(string fieldName, params CustomConverter[] customConverters)
            : base(fieldName, DataType.Decimal, customConverters) { }
        
        protected override object ConvertCustomParameter(DataRow row, object covertedValue)
        {
            if (covertedValue == null)
            {
                throw new ArgumentNullException("covertedValue");
            }
            // Convert.ToInt32 rounds fractional values to the nearest even integer, so 2.5 becomes
            // 2 and 3.5 becomes 4; the enum cast does not check range, so an integer with no named
            // member still passes through.
            int valueAsInteger = Convert.ToInt32(covertedValue);
            return (Quantity.PartialTypes)valueAsInteger;
        }
    }
}
