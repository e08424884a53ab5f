/*
 * Holds the integer result codes. 0 means success, and nonzero values mark failures or the two
 * boolean outcomes: 16 for true and 17 for false. Because the fields are static readonly and not
 * const, they cannot be used as switch case labels or attribute arguments and must be compared at
 * run time.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class ResultCodesConstants
    {
        public static readonly int SuccessCode = 0;

        public static readonly int MandatoryParameterAbsence = 1;

        public static readonly int ParameterParsingError = 1;

        public static readonly int AuthenticationIsNeeded = 7;

        public static readonly int IncorrectPassword = 11;

        public static readonly int UserAlreadyAuthenticated = 12;

        public static readonly int PluginInvalidState = 13;

        public static readonly int RestaurantServiceInteractionError = 14;

        public static readonly int OperationFailed = 15;

        public static readonly int BooleanTrueResult = 16;

        public static readonly int BooleanFalseResult = 17;

        public static readonly int PrintingFailed = 18;
    }
}
