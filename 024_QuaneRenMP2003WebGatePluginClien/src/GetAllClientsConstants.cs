/*
 * Holds only the GetAllClients module name, as a static string.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants
{
    public static class GetAllClientsConstants
    {
        public static string ModuleName = "GetAllClients";
    }
}
