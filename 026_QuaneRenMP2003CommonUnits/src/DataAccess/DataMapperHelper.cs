using System;

namespace QuaneRen.MP2003.CommonUnits.DataAccess
{
    public static class DataMapperHelper
    {
        #region Helper Data Manager Methods
        /// <summary>
        /// Converts bool into short.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <returns> Returns 1 if convertible value == true, 0 if it == false</returns>
        public static short BoolToDbData(this bool value)
        {
            return (short)(value ? 1 : 0);
        }
        /// <summary>
        /// Converts short into bool.
        /// </summary>
        /// <param name="value">Value to convert.</param>
        /// <returns> Returns false if convertible value is 0, true if it is not</returns>
        public static bool DbDataToBool(short value)
        {
            // Any value that is not zero counts as true, for example 2 becomes true.
            return !(value == (short)0);
        }
        public static bool DbDataToBool(object value)
        {
            // Convert.ToInt16 throws if the value is DBNull or falls outside the short range.
            return DbDataToBool(Convert.ToInt16(value));
        }
        #endregion

        #region Service Columns Names
        /// <summary>
        /// Service column name
        /// </summary>
        public static readonly string DelFlag = "DELFLAG";
        /// <summary>
        /// Service column name.
        /// </summary>
        public static readonly string UpdateNum = "UPDATENUM";
        #endregion
    }
}
