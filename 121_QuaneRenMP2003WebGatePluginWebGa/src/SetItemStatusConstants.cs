/*
 * Holds the SetItemStatus method name and its ItemId and State parameter keys.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class SetItemStatusConstants
    {
        public static readonly string MethodName = "SetItemStatus";
        public static readonly string ItemIdParameter = "ItemId";
        public static readonly string StateParameter = "State";
    }
}
