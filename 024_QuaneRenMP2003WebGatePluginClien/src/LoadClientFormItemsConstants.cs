/*
 * Readonly static strings: the LoadClientFormItems module name and its ClientFormId key.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants
{
    public static class LoadClientFormItemsConstants
    {
        public static readonly string ModuleName = "LoadClientFormItems";
        public static readonly string ClientFormIdParameterName = "ClientFormId";
    }
}
