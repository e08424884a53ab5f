/*
 * Holds the method name for deleting an order item, the key of its item id, and the same three
 * TxtBin keys as DeleteOrder and SetOrderItemsQuantity.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class DeleteOrderItemConstants
    {
        public static readonly string MethodName = "DeleteOrederItem";
        public static readonly string ItemIdParameter = "ItemIdParameter";
        public static readonly string TxtBinIdParameter = "TxtBinId";
        public static readonly string TxtBinClsParameter = "TxtBinCls";
        public static readonly string TxtBinKeyParameter = "TxtBinKey";
    }
}
