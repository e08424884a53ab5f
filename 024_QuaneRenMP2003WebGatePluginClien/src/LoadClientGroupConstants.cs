/*
 * Static strings: the LoadClientGroup module name and its "GroupId" key.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants
{
    public static class LoadClientGroupConstants
    {
        public static string ModuleName = "LoadClientGroup";
        public static string GroupIdParameterName = "GroupId";
    }
}
