/*
 * Maps one row field to a Quantity.QuantityTypes enum value for constructor-based mapping, after
 * rejecting null.
 */
using System;
using System.Data;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreatorse;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.Converters;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.CustomParameterCreators
{
    public class QuntityTypeParameterCreator : SingleFieldParameterCreator
    {
        public QuntityTypeParameterCreator(string fieldName) : base(fieldName, DataType.Decimal) { }

        public QuntityTypeParameterCreator(string fieldName, params CustomConverter[] customConverters)
            : base(fieldName, DataType.Decimal, customConverters) { }
        
        protected override object ConvertCustomParameter(DataRow row, object covertedValue)
        {
            if (covertedValue == null)
            {
                throw new ArgumentNullException("covertedValue");
            }
            // Convert.ToInt32 rounds half to even, so 1.5 becomes 2; the cast that follows accepts
            // any integer, whether or not the enum has a member with that value.
            int valueAsInteger = Convert.ToInt32(covertedValue);
            return (Quantity.QuantityTypes)valueAsInteger;
        }
    }
}
