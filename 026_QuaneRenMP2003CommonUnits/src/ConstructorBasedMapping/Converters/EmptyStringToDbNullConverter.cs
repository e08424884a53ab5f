/*
 * Turns an empty string read from or written to the database into DBNull.Value. Every other value
 * is declined with false.
 */
using System;

namespace QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.Converters
{
    public class EmptyStringToDbNullConverter : CustomConverter
    {
        #region Constructors
        public EmptyStringToDbNullConverter()
            : base()
        {
        }
        public EmptyStringToDbNullConverter(
            bool needToContinueAfterFiring,
            bool needToThrowExceptionInCaseOfFail)
            : base(needToContinueAfterFiring, needToThrowExceptionInCaseOfFail)
        {
        }
        #endregion

        #region CustomConverter Members

        public override bool Convert(object dbValue, ref object convertedValue)
        {
            // Only the exact empty string matches. A whitespace string, a null, or any non-string
            // value returns false, and convertedValue is left as it was.
            if (dbValue is string && (string)dbValue == string.Empty)
            {
                convertedValue = DBNull.Value;
                return true;
            }
            return false;
        }
        #endregion
    }
}
