/*
 * Holds the DeleteCreatedItem method name and the key of its item id parameter.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class DeleteCreatedItemConstants
    {
        public static readonly string MethodName = "DeleteCreatedItem";
        public static readonly string ItemIdParameter = "ItemIdParameter";
    }
}
