/*
 * Holds the Logout method name; no parameter keys are declared for it.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class LogoutConstants
    {
        public static readonly string MethodName = "Logout";
    }
}
