/*
 * Holds the GetOrderInfo method name, the OrderInfo table name and the field keys for an order's
 * hall, table, number, cashier, cost, discount, guests, print flag, open time and item count.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public static class GetOrderInfoConstants
    {
        public static readonly string MethodName = "GetOrderInfo";
        /// <summary>
        /// Unlike the Field members below, this string names the table itself rather than a column
        /// of it.
        /// </summary>
        public static readonly string OrderInfoTebleName = "OrderInfo";
        public static readonly string HallIdField = "HallId";
        public static readonly string TableIdField = "TableId";
        public static readonly string OrderNumberField = "OrderNumber";
        public static readonly string CashierIdtField = "CashierId";
        public static readonly string TotalCostField = "TotalCost";
        public static readonly string DiscountField = "Discount";
        public static readonly string GuestsCountField = "GuestsCount";
        public static readonly string WasPrintedField = "WasPrinted";
        public static readonly string OpenTimeField = "OpenTime";
        public static readonly string ItemsCountField = "ItemsCount";
    }
}
