/*
 * Holds the SetOrderItemsQuantity method name, its Packs key, which equals
 * PackParameterConstants.PacksElementName, and the same three TxtBin keys as DeleteOrder.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class SetOrderItemsQuantityConstants
    {
        public static readonly string MethodName = "SetOrderItemsQuantity";
        public static readonly string PacksParameter = "Packs";
        public static readonly string TxtBinIdParameter = "TxtBinId";
        public static readonly string TxtBinClsParameter = "TxtBinCls";
        public static readonly string TxtBinKeyParameter = "TxtBinKey";
    }
}
