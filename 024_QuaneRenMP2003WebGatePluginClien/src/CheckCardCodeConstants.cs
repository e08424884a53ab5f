/*
 * Static values naming the CardCode module and its "CardCode" key, plus CardExists set to 1.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants
{
    public static class CheckCardCodeConstants
    {
        public static string ModuleName = "CheckCardCode";
        public static string CardCode = "CardCode";
        public static int CardExists = 1;
    }
}
