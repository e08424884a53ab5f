/*
 * Holds the LoadHalls method name; no parameter keys are declared for it.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class LoadHallsConstants
    {
        public static string MethodName = "LoadHalls";
    }
}
