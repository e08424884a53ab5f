/*
 * Static values for the LogIn module: its name, the card code and PIN keys, and LoginFailedCode
 * set to 13.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants
{
    public static class LogInConstants
    {
        public static string ModuleName = "LogIn";
        public static string CardCodeParameterName = "CardCode";
        public static string CardPinParameterName = "CardPin";
        public static int LoginFailedCode = 13;
    }
}
