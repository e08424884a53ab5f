/*
 * Holds only the GetCards module name, as a static string.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants
{
    public static class GetCardsConstants
    {
        public static string ModuleName = "GetCards";
    }
}
