/*
 * Builds a Quantity constructor argument from three columns of the same DataRow. The main field,
 * registered with DataType.Decimal, supplies the amount, while the two extra column names given at
 * construction locate the quantity type and the pack type. ConvertCustomParameter reads those two
 * columns itself, casts each integer to its enum, and combines them with the amount. Both
 * constructors apply the same validation and differ only in whether custom converters are passed
 * to the base class.
 */
using System;
using System.Data;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.ParameterCreatorse;
using QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.Converters;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.CustomParameterCreators
{
    public class QuantityParameterCreator : SingleFieldParameterCreator
    {
        /// <summary>
        /// Column names read directly from the row in ConvertCustomParameter; both are set once in
        /// a constructor and are never null.
        /// </summary>
        string quantutyTypeFieldName;
        string quantityPackTypeFieldName;
        public QuantityParameterCreator(string fieldName, string quantutyTypeFieldName, string quantityPackTypeFieldName):base(fieldName,DataType.Decimal)
        {
            if (quantutyTypeFieldName == null)
            {
                throw new ArgumentNullException("quantutyTypeFieldName");
            }
            if (quantityPackTypeFieldName == null)
            {
                throw new ArgumentNullException("quantityPackTypeFieldName");
            }
            this.quantityPackTypeFieldName = quantityPackTypeFieldName;
            this.quantutyTypeFieldName = quantutyTypeFieldName;
        }

        public QuantityParameterCreator(string fieldName, string quantutyTypeFieldName, string quantityPackTypeFieldName, params CustomConverter[] customConverters):base(fieldName,DataType.Decimal,customConverters)
        {
            if (quantutyTypeFieldName == null)
            {
                throw new ArgumentNullException("quantutyTypeFieldName");
            }
            if (quantityPackTypeFieldName == null)
            {
                throw new ArgumentNullException("quantityPackTypeFieldName");
            }
            this.quantityPackTypeFieldName = quantityPackTypeFieldName;
            this.quantutyTypeFieldName = quantutyTypeFieldName;
        }

        protected override object ConvertCustomParameter(DataRow row, object covertedValue)
        {
            if (covertedValue == null)
            {
                throw new ArgumentNullException("covertedValue");
            }
            // Indexing the row by a column name it lacks throws ArgumentException, so every table
            // mapped with this creator needs both type columns alongside the amount column.
            int quantityTypeValueAsInteger = Convert.ToInt32(row[quantutyTypeFieldName]);
            Quantity.QuantityTypes quantityType =  (Quantity.QuantityTypes)quantityTypeValueAsInteger;
            int quantityPackTypeValueAsInteger = Convert.ToInt32(row[quantityPackTypeFieldName]);
            Quantity.PartialTypes quantityPartialType =  (Quantity.PartialTypes)quantityPackTypeValueAsInteger;
            // The amount becomes an int, with halves rounded to even: a field value of 2.5 gives
            // 2, and 3.7 gives 4.
            int quantityValueAsInteger = Convert.ToInt32(covertedValue);
            return new Quantity(quantityValueAsInteger,quantityType,quantityPartialType);
        }
    }
}
