/*
 * Provides a table layout for order summaries and three ways to add a row to it: from separate
 * values, from a synchronised order data row, or from an Order object. A static constructor builds
 * a ten-column template once, and GetOrderInfoTable hands out copies of it. Each
 * AddOrderInfoRecord overload fills those same ten columns in a table the caller passes, normally
 * one of those copies. The overloads differ in how they obtain the printed flag, the open time and
 * the item count.
 */
using System;
using System.Data;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Globals;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.TableHelpers
{
    class OrderInfoTableHelper
    {
        /// <summary>
        /// Shared, row-less template named by OrderInfoTebleName; every instance of the helper
        /// reads the same object.
        /// </summary>
        static DataTable orderInfoTable;
        static OrderInfoTableHelper()
        {
            orderInfoTable = new DataTable(GetOrderInfoConstants.OrderInfoTebleName);
            DataColumn hallIdColumn = 
                new DataColumn(GetOrderInfoConstants.HallIdField, typeof(int));
            DataColumn tableIdColumn = 
                new DataColumn(GetOrderInfoConstants.TableIdField, typeof(int));
            DataColumn orderNumberColumn = 
                new DataColumn(GetOrderInfoConstants.OrderNumberField, typeof(int));
            DataColumn cashierIdColumn = 
                new DataColumn(GetOrderInfoConstants.CashierIdtField, typeof(int));
            // Money fields are stored in int columns; the overloads write the Amount of a Money
            // value, or the raw sum taken from an order row.
            DataColumn totalCostColumn = 
                new DataColumn(GetOrderInfoConstants.TotalCostField, typeof(int));
            DataColumn discountColumn = 
                new DataColumn(GetOrderInfoConstants.DiscountField, typeof(int));
            DataColumn guestsCountColumn =
                new DataColumn(GetOrderInfoConstants.GuestsCountField, typeof(int));
            DataColumn wasPrintedColumn =
                new DataColumn(GetOrderInfoConstants.WasPrintedField, typeof(int));
            // Open time is held as text; the overloads format DateTime values with
            // DateTimeHelper.ToLogDate before storing them.
            DataColumn openTimeColumn = 
                new DataColumn(GetOrderInfoConstants.OpenTimeField, typeof(string));
            DataColumn itemsCountColumn =
                new DataColumn(GetOrderInfoConstants.ItemsCountField, typeof(int));

            orderInfoTable.Columns.Add(hallIdColumn);
            orderInfoTable.Columns.Add(tableIdColumn);
            orderInfoTable.Columns.Add(orderNumberColumn);
            orderInfoTable.Columns.Add(cashierIdColumn);
            orderInfoTable.Columns.Add(totalCostColumn);
            orderInfoTable.Columns.Add(discountColumn);
            orderInfoTable.Columns.Add(guestsCountColumn);
            orderInfoTable.Columns.Add(wasPrintedColumn);
            orderInfoTable.Columns.Add(openTimeColumn);
            orderInfoTable.Columns.Add(itemsCountColumn);
        }

        public DataTable GetOrderInfoTable()
        {
            // The copy carries the table name and columns but no rows.
            return orderInfoTable.Copy();
        }

        /// <summary>
        /// Stores the given values in a new row and appends it, one row per call.
        /// </summary>
        public void AddOrderInfoRecord(
            DataTable table,
            int hallId,
            int tableId,
            int orderNumber,
            int cashierId,
            Money totalCost,
            Money discount,
            int guestsCount,
            bool wasPrinted,
            DateTime openTime,
            int itemsCount
            )
        {
            DataRow row = table.NewRow();
            row[GetOrderInfoConstants.HallIdField] = hallId;
            row[GetOrderInfoConstants.TableIdField] = tableId;
            row[GetOrderInfoConstants.OrderNumberField] = orderNumber;
            row[GetOrderInfoConstants.CashierIdtField] = cashierId;
            row[GetOrderInfoConstants.TotalCostField] = totalCost.Amount;
            row[GetOrderInfoConstants.DiscountField] = discount.Amount;
            row[GetOrderInfoConstants.GuestsCountField] = guestsCount;
            // The boolean becomes the int column's value: true gives 1, false gives 0.
            row[GetOrderInfoConstants.WasPrintedField] = wasPrinted ? 1 : 0;
            row[GetOrderInfoConstants.OpenTimeField] = DateTimeHelper.ToLogDate(openTime);
            row[GetOrderInfoConstants.ItemsCountField] = itemsCount;

            table.Rows.Add(row);
        }

        public void AddOrderInfoRecord(
            DataTable table,
            DataRow orderRow)
        {
            // Values are taken from the order row by the synchronisation constant names and
            // assigned as they are; this method does no conversion before the int columns receive
            // them.
            DataRow row = table.NewRow();
            row[GetOrderInfoConstants.HallIdField] = 
                orderRow[SyncConst.RSOrder.RSHallId];
            row[GetOrderInfoConstants.TableIdField] =
                orderRow[SyncConst.RSOrder.RSPlaceId];
            row[GetOrderInfoConstants.OrderNumberField] =
                orderRow[SyncConst.RSOrder.RSOrderNum];
            row[GetOrderInfoConstants.CashierIdtField] =
                orderRow[SyncConst.RSOrder.RSOrderCashierId];
            row[GetOrderInfoConstants.TotalCostField] =
                orderRow[SyncConst.RSOrder.RSOrderSum];
            row[GetOrderInfoConstants.DiscountField] =
                orderRow[SyncConst.RSOrder.RSOrderDiscountSum];
            row[GetOrderInfoConstants.GuestsCountField] =
                orderRow[SyncConst.RSOrder.RSOrderGuestCount];
            // The printed column receives the order's status value unchanged here, unlike the
            // bool-to-1/0 mapping of the first overload.
            row[GetOrderInfoConstants.WasPrintedField] =
                orderRow[SyncConst.RSOrder.RSOrderStatus];
            // A date-time open time is formatted with ToLogDate, as in the other overloads; other
            // values are copied as they stand.
            row[GetOrderInfoConstants.OpenTimeField] =
                orderRow[SyncConst.RSOrder.RSOrderOpenTime] is DateTime
                    ? DateTimeHelper.ToLogDate((DateTime)orderRow[SyncConst.RSOrder.RSOrderOpenTime])
                    : orderRow[SyncConst.RSOrder.RSOrderOpenTime];
            row[GetOrderInfoConstants.ItemsCountField] =
                0;  // no this information from orderRow

            table.Rows.Add(row);
        }

        public void AddOrderInfoRecord(
            DataTable table,
            Order order)
        {
            // Fills the row from the Order's properties, with Money values reduced to their
            // Amount.
            DataRow row = table.NewRow();
            row[GetOrderInfoConstants.HallIdField] =
                order.Hall;
            row[GetOrderInfoConstants.TableIdField] =
                order.Place;
            row[GetOrderInfoConstants.OrderNumberField] =
                order.OrderNum;
            row[GetOrderInfoConstants.CashierIdtField] =
                order.CashierId;
            row[GetOrderInfoConstants.TotalCostField] =
                order.OrderSum.Amount;
            row[GetOrderInfoConstants.DiscountField] =
                order.OrderDiscount.Amount;
            row[GetOrderInfoConstants.GuestsCountField] =
                order.GuestCount;
            // PrintOrder is copied directly rather than mapped to 1 or 0 as in the first overload.
            row[GetOrderInfoConstants.WasPrintedField] =
                order.PrintOrder;
            row[GetOrderInfoConstants.OpenTimeField] =
                DateTimeHelper.ToLogDate(order.OpenTime);
            // Item count is the length of the order's OrderData; an order with three entries there
            // gives 3.
            row[GetOrderInfoConstants.ItemsCountField] =
                order.OrderData.Length;

            table.Rows.Add(row);
        }
    }
}
