/*
 * Exception raised when a settings value cannot be converted. It carries the integer key of the
 * offending row and, when one exists, the underlying conversion error.
 */
using System;

namespace QuaneRen.MP2003.CommonUnits.SettingsMapping
{
    public class MappingConvertException : Exception
    {
        #region Fields

        int keyValue;

        #endregion

        #region Ctor

        /// <summary>
        /// Used when a value is invalid but no underlying exception exists, such as unrecognised
        /// boolean text; the default message applies.
        /// </summary>
        public MappingConvertException(int keyValue)
        {
            this.keyValue = keyValue;
        }

        public MappingConvertException(int keyValue, Exception innerException)
            : base(string.Empty, innerException)
        {
            this.keyValue = keyValue;
        }

        #endregion

        #region Public Properties

        public int KeyValue
        {
            get { return keyValue; }
        }

        #endregion
    }
}
