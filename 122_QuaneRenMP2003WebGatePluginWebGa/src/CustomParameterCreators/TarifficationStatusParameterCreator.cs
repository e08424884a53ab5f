/*
 * Maps one row field to a SimpleReceiptItem.ReceiptItemTarifficationStatus value. The constructors
 * register the field with DataType.Decimal, and the override converts the value it receives to an
 * int and casts it to that nested enum.
 */
using System;
using System.Data;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreatorse;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.Converters;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.CustomParameterCreators
{
    public class TarifficationStatusParameterCreator : SingleFieldParameterCreator
    {
        public TarifficationStatusParameterCreator(string fieldName) : base(fieldName, DataType.Decimal) { }

        public TarifficationStatusParameterCreator(string fieldName, params CustomConverter[] customConverters)
            : base(fieldName, DataType.Decimal, customConverters) { }
        
        protected override object ConvertCustomParameter(DataRow row, object covertedValue)
        {
            if (covertedValue == null)
            {
                throw new ArgumentNullException("covertedValue");
            }
            // A fractional value is rounded half to even, so 0.5 becomes 0, and an integer outside
            // the enum's named members is still cast without error.
            int valueAsInteger = Convert.ToInt32(covertedValue);
            return (MP2003.Wrappers.SimpleReceiptItem.ReceiptItemTarifficationStatus)valueAsInteger;
           
        }
    }
}
