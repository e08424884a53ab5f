/*
 * Holds only the LoadSAreas module name, as a readonly static string.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants
{
    public static class LoadSAreasConstants
    {
        public readonly static string ModuleName = "LoadSAreas";
    }
}
