/*
 * Holds the Login method name and its three parameter keys for the password, the SArea id and the
 * profile id.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class LoginConstants
    {
        public static readonly string MethodName = "Login";
        public static readonly string PasswordParameterName = "Password";
        public static readonly string SAreaIdParameter = "SAraeId";
        public static readonly string ProfileIdParameter = "ProfileId";
    }
}
