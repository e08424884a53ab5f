/*
 * Holds plugin-wide strings: a fixed GUID literal identifying the plugin and the name of the
 * session cookie.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class GlobalConstants
    {
        public static readonly string PluginGUID = "5D7E079B-3656-4698-93FF-133946545B88";
        public static readonly string SessionCookieName = "MPCashDeskPluginUserSessionGuid";
    }
}
