/*
 * Holds the LoadOrderItems method name; no parameter keys are declared for it.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class LoadOrderItemsConstants
    {
        public static readonly string MethodName = "LoadOrderItems";
    }
}
