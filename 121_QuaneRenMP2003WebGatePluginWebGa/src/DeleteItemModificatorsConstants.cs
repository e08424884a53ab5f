/*
 * Holds the DeleteItemModificators method name and its ItemId parameter key.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class DeleteItemModificatorsConstants
    {
        public static readonly string MethodName = "DeleteItemModificators";
        public static readonly string ItemIdParameter = "ItemId";
    }
}
