/*
 * Holds the LoadTableOrderInfo method name and the field keys TableId, HallId, OrderNumber and
 * ItemsCount. All four strings equal the matching GetOrderInfoConstants field keys.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class LoadTableOrderInfoConstants
    {
        public static readonly string MethodName = "LoadTableOrderInfo";
        public static readonly string TableIdField = "TableId";
        public static readonly string HallIdField = "HallId";
        public static readonly string OrderNumberField = "OrderNumber";
        public static readonly string OrderItemsCountField = "ItemsCount";
    }
}
