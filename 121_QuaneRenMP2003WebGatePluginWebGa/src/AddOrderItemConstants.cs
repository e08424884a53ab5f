/*
 * Holds the AddOrderItem method name and its Packs parameter key, the same string as
 * PackParameterConstants.PacksElementName.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class AddOrderItemConstants
    {
        public static readonly string MethodName = "AddOrderItem";
        public static readonly string PacksParameter = "Packs";
    }
}
