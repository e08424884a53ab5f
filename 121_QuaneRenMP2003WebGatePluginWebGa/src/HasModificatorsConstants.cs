/*
 * Holds the HasModificators method name and its ItemId parameter key.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class HasModificatorsConstants
    {
        public static readonly string MethodName = "HasModificators";
        public static readonly string ItemIdParameter = "ItemId";
    }
}
