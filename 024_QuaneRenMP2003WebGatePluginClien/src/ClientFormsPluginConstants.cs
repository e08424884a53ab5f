/*
 * Two holders of readonly static values: LogOutConstants with the LogOut module name, and
 * GlobalConstants with a fixed GUID string, a cookie name and two result codes, 0 and 7.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants
{
    public static class LogOutConstants
    {
        public static readonly string ModuleName = "LogOut";
    }

    public static class GlobalConstants
    {
        public static readonly string PluginGuid = "548D5D61-0055-4a85-9784-6B2E4544104E";
        public static readonly string GuidCookieName = "UserFormsSessionGuid";
        public static readonly int SuccessCode = 0;
        public static readonly int AuthenticationIsNeeded = 7;
    }
}
