/*
 * Holds the kiosk parameter array; each new instance starts from a freshly built default array.
 */
using System;
using QuaneRen.Globals;

namespace DranoRo
{
    #region Settings
    internal partial class Settings
    {
        private Parameter[] _parameters = DefaultParameters;

        public Parameter[] Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }

        public static Parameter[] DefaultParameters
        {
            get
            {
                // One slot per KioskParameterKeys value, each left at its default value; every
                // read builds a new array.
                Parameter[] parameters = new Parameter[Enum.GetValues(typeof(KioskParameterKeys)).GetLength(0)];
                return parameters;
            }
        }

    }
    #endregion
}
