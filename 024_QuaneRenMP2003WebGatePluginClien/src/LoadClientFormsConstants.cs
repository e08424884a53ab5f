/*
 * Readonly static strings: the LoadClientForms module name and an SAreaId key.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants
{
    public static class LoadClientFormsConstants
    {
        public static readonly string ModuleName = "LoadClientForms";
        public static readonly string SAreaId = "SAreaId";
    }


}
