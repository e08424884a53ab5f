/*
 * Holds the EnterOrderEditState method name, its OrderNumber parameter key and a
 * NeedToExitToHallViewState key.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class EnterOrderEditStateConstants
    {
        public static readonly string MethodName = "EnterOrderEditState";
        public static readonly string OrderNumberParameter = "OrderNumber";
        public static readonly string NeedToExitToHallViewState = "NeedToExitToHallViewState";
    }
}
