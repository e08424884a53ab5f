/*
 * Holds the LoadSteward method name and its StewardPassword parameter key.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class LoadStewardConstants
    {
        public static readonly string MethodName = "LoadSteward";
        public static readonly string StewardPasswordParameter = "StewardPassword";
    }
}
