/*
 * Holds the SetTarifficationItemStatus method name and its ItemId and Status keys; the item key
 * member has no Parameter suffix.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class SetTarifficationItemStatusConstants
    {
        public static readonly string MethodName = "SetTarifficationItemStatus";
        public static readonly string ItemId = "ItemId";
        public static readonly string StatusParameter = "Status";
    }
}
