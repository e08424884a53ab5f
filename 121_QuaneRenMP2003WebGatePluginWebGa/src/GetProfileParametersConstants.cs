/*
 * Holds the GetProfileParameters method name; no parameter keys are declared for it.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class GetProfileParametersConstants
    {
        public static readonly string MethodName = "GetProfileParameters";
    }
}
