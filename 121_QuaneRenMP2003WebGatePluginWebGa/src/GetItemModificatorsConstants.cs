/*
 * Holds the GetItemModificators method name and the key of its item id parameter, ItemId.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class GetItemModificatorsConstants
    {
        public static readonly string MethodName = "GetItemModificators";
        public static readonly string ItemIdParamter = "ItemId";
    }
}
