/*
 * Turns a database null (DBNull.Value) into a plain null reference. For any other value it returns
 * false and leaves convertedValue untouched.
 */
using System;

namespace QuaneRen.MP2003.CommonUnits.ConstructorBasedMapping.Converters
{
    public class DbNullToNullConverter : CustomConverter
    {
        #region Constructors

        public DbNullToNullConverter()
            : base()
        {
        }

        public DbNullToNullConverter(
            bool needToContinueAfterFiring,
            bool needToThrowExceptionInCaseOfFail)
            : base(needToContinueAfterFiring, needToThrowExceptionInCaseOfFail)
        {
        }
        #endregion

        #region CustomConverter Members

        /// <summary>
        /// Returns true only when it fired. The two flags from the constructor are held by the base
        /// class and are not consulted here.
        /// </summary>
        public override bool Convert(object dbValue, ref object convertedValue)
        {
            if (dbValue == DBNull.Value)
            {
                convertedValue = null;
                return true;
            }
            return false;
        } 
        #endregion
    }
}
