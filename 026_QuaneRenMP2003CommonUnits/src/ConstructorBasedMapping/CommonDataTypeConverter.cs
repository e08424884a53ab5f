using System;

namespace QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping
{
    public class CommonDataTypeConverter
    {
        /// <summary>
        /// Converts type to appropriate C#-compatible type.
        /// </summary>
        /// <param name="objectToConvert">
        /// Object of type to convert.
        /// </param>
        /// <param name="targetType">
        /// The desired (output) type.
        /// </param>
        /// <returns>
        /// Converted type.
        /// </returns>
        /// <remarks>
        /// The method is used to help DataMapper to map database data into
        /// object properties due to differences in types used in databases and
        /// C# and .NET in general.
        /// </remarks>
        public object ConvertDbType(object objectToConvert, DataType targetType)
        {
            switch (targetType)
            {
                case DataType.Int32:
                    return Convert.ToInt32(objectToConvert);

                case DataType.String:
                    // This throws NullReferenceException for null, while DBNull becomes an empty
                    // string.
                    return objectToConvert.ToString();

                case DataType.BoolNestedInInteger:
                    // Any value that is not zero maps to true.
                    return (Convert.ToInt32(objectToConvert) != 0);

                case DataType.Bool:
                    // "true"/"false" or a number, as a DataSet's XML gives it
                    bool flag;
                    if (bool.TryParse(Convert.ToString(objectToConvert), out flag))
                        return flag;
                    return (Convert.ToInt32(objectToConvert) != 0);

                case DataType.Decimal:
                    return Convert.ToDecimal(objectToConvert);

                // For an unhandled target type, the value is returned unconverted.
                default:
                    return objectToConvert;
            }
        }

    }
}
