/*
 * Holds the LoadCancelReasons method name; no parameter keys are declared for it.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class LoadCancelReasonsConstants
    {
        public static readonly string MethodName = "LoadCancelReasons";
    }
}
