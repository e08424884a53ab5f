/*
 * Holds the kiosk's editable texts and the promo display time as an array of Parameter objects
 * keyed by KioskParameterKeys. A new instance starts from DefaultParameters. The typed properties
 * find their entry by key through GetParameter and read or write its string or integer value. The
 * client reads these values when it initialises the device.
 */
using System;

using QuaneRen.Globals;


namespace QuaneRen.Devices.Kiosks.iCheck
{
    class Settings
    {
        /// <summary>
        /// Each instance gets its own array, because DefaultParameters builds a new one on every
        /// read.
        /// </summary>
        private Parameter[] parameters = DefaultParameters;

        /// <summary>
        /// Replaces the whole array without checks. If the new array lacks a key, the matching
        /// typed property throws.
        /// </summary>
        public Parameter[] Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }

        public static Parameter[] DefaultParameters
        {
            get
            {
                // The array is indexed by each key's integer value, so the KioskParameterKeys
                // values must run from zero without gaps. The numbers 100 and 40 passed below
                // equal the text length limits in CreatePromo and CreateCustomerText.
                Parameter[] result = new Parameter[Enum.GetValues(typeof(KioskParameterKeys)).GetLength(0)];

                result[(int)KioskParameterKeys.PromoText] = new Parameter(
                    (int)KioskParameterKeys.PromoText,
                    PromoTextDefault, 0, 100, CultureStrings.PromoTextParamLabel);

                result[(int)KioskParameterKeys.TimeoutText] = new Parameter(
                    (int)KioskParameterKeys.TimeoutText,
                    TimeoutTextDefault, 0, 40, CultureStrings.TimeoutTextParamLabel);

                result[(int)KioskParameterKeys.WaitLabelText] = new Parameter(
                    (int)KioskParameterKeys.WaitLabelText,
                    WaitLabelTextDefault, 0, 40, CultureStrings.WaitLabelTextParamLabel);

                // The Int16 default is widened to int here. The client passes this value to
                // CreatePromo, which turns the default 10 into 0x10.
                result[(int)KioskParameterKeys.PromoShowTimeout] = new Parameter(
                    (int)KioskParameterKeys.PromoShowTimeout,
                    (int)PromoShowTimeoutDefault, 1, 30, CultureStrings.PromoShowTimeoutParamLabel);

                return result;
            }
        }

        public static string PromoTextDefault
        {
            get { return CultureStrings.DefaultPromoText; }
        }

        public static string WaitLabelTextDefault
        {
            get { return CultureStrings.DefaultWaitLabelText; }
        }

        public static string TimeoutTextDefault
        {
            get { return CultureStrings.DefaultTimeoutText; }
        }

        public static Int16 PromoShowTimeoutDefault
        {
            get { return 10; }
        }

        #region Низкоуровневые методы

        /// <summary>
        /// A linear search by key that throws ParameterException when no entry matches.
        /// </summary>
        private Parameter GetParameter(KioskParameterKeys key)
        {
            foreach (Parameter p in parameters)
            {
                if ((int)key == p.Key) return p;
            }

            throw new ParameterException(
                String.Format(CultureStrings.ParameterNotFound, key.ToString()));
        }

        #endregion

        #region Высокоуровневые методы

        public string PromoText
        {
            get { return GetParameter(KioskParameterKeys.PromoText).StringValue; }
            set { GetParameter(KioskParameterKeys.PromoText).StringValue = value; }
        }

        public string WaitLabelText
        {
            get { return GetParameter(KioskParameterKeys.WaitLabelText).StringValue; }
            set { GetParameter(KioskParameterKeys.WaitLabelText).StringValue = value; }
        }

        public string TimeoutText
        {
            get { return GetParameter(KioskParameterKeys.TimeoutText).StringValue; }
            set { GetParameter(KioskParameterKeys.TimeoutText).StringValue = value; }
        }

        public Int16 PromoShowTimeout
        {
            get { return (Int16)GetParameter(KioskParameterKeys.PromoShowTimeout).IntValue; }
            set { GetParameter(KioskParameterKeys.PromoShowTimeout).IntValue = value; }
        }
        #endregion
    }
}
