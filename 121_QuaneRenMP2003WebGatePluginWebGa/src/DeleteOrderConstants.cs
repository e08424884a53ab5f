/*
 * Holds the DeleteOrder method name and its parameter keys: the order number key plus the
 * TxtBinId, TxtBinCls and TxtBinKey keys, whose names match the three properties of
 * CancelReasonInfo.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class DeleteOrderConstants
    {
        public static readonly string MethodName = "DeleteOrder";
        public static readonly string OrderNumberParameter = "OderNumber";
        public static readonly string TxtBinIdParameter = "TxtBinId";
        public static readonly string TxtBinClsParameter = "TxtBinCls";
        public static readonly string TxtBinKeyParameter = "TxtBinKey";
    }
}
