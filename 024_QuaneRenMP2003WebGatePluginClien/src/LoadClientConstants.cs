/*
 * Holds only the LoadClient module name, as a static string.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants
{
    public static class LoadClientConstants
    {
        public static string ModuleName = "LoadClient";
    }
}
