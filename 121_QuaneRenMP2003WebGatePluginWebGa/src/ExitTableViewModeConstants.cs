/*
 * Holds the ExitTableViewMode method name; no parameter keys are declared for it.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class ExitTableViewModeConstants
    {
        public static readonly string MethodName = "ExitTableViewMode";
    }
}
