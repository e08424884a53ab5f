/*
 * Holds the ExitOrderEditState method name; no parameter keys are declared for it.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class ExitOrderEditStateConstants
    {
        public static readonly string MethodName = "ExitOrderEditState";
    }
}
