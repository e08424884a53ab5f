/*
 * Holds only the LoadAccounts module name, as a readonly static string.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants
{
    public static class LoadAccountsConstants
    {
        public static readonly string ModuleName = "LoadAccounts";
    }
}
