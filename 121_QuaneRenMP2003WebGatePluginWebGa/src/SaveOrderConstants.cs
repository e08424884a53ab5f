/*
 * Holds the SaveOrder method name; no parameter keys are declared for it.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class SaveOrderConstants
    {
        public static readonly string MethodName = "SaveOrder";
    }
}
