/*
 * Holds the CancelOrderChanges method name; no parameter keys are declared for it.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class CancelOrderChangesConstants
    {
        public static readonly string MethodName = "CancelOrderChanges";
    }
}
