/*
 * Builds result tables for order information. The schema, with int columns for table id, hall id,
 * order number and order item count, is made once in the static constructor. Callers get an empty
 * copy and fill it with rows taken from either an Order object or an order data row.
 */
using System;
using System.Data;

using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.ServiceInterfaces;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.TableHelpers
{
  internal class TableOrderHelper
  {
    #region Static Fields

    private static readonly DataTable resultTable;

    #endregion Static Fields


    #region Constructors

    static TableOrderHelper()
    {
      resultTable = new DataTable();

      DataColumn tableIdColumn = new DataColumn(LoadTableOrderInfoConstants.TableIdField, typeof(int));
      DataColumn hallIdColumn = new DataColumn(LoadTableOrderInfoConstants.HallIdField, typeof(int));
      DataColumn orderNumberColumn = new DataColumn(LoadTableOrderInfoConstants.OrderNumberField, typeof(int));
      DataColumn orderItemsCountColumn = new DataColumn(LoadTableOrderInfoConstants.OrderItemsCountField, typeof(int));

      resultTable.Columns.Add(tableIdColumn);
      resultTable.Columns.Add(hallIdColumn);
      resultTable.Columns.Add(orderNumberColumn);
      resultTable.Columns.Add(orderItemsCountColumn);
    }

    #endregion Constructors


    #region Methods

    public TableOrderHelper()
    {
    }

    /// <summary>
    /// DataTable.Copy duplicates both schema and rows. The static table never receives rows, so
    /// each call gets its own empty table that no other caller shares.
    /// </summary>
    public DataTable CreateResultTable() => resultTable.Copy();

    public void AddOrderRow(DataTable table, Order order)
    {
      if (table == null)
        throw new ArgumentNullException(nameof(table));
      if (order == null)
        throw new ArgumentNullException(nameof(order));

      DataRow row = table.NewRow();

      row[LoadTableOrderInfoConstants.TableIdField] = order.Place;
      row[LoadTableOrderInfoConstants.HallIdField] = order.Hall;
      row[LoadTableOrderInfoConstants.OrderNumberField] = order.OrderNum;
      // The item count is the length of OrderData, so an order with three entries there gets 3.
      row[LoadTableOrderInfoConstants.OrderItemsCountField] = order.OrderData.Length;

      table.Rows.Add(row);
    }

    public void AddOrderRow(DataTable table, DataRow orderRow)
    {
      if (table == null)
        throw new ArgumentNullException(nameof(table));
      if (orderRow == null)
        throw new ArgumentNullException(nameof(orderRow));

      // The target table must have the result columns made by CreateResultTable, or setting a
      // field by name throws. This overload does not set the item count column, which stays
      // DBNull.
      DataRow row = table.NewRow();

      row[LoadTableOrderInfoConstants.TableIdField] = orderRow[SyncConst.RSOrder.RSPlaceId];
      row[LoadTableOrderInfoConstants.HallIdField] = orderRow[SyncConst.RSOrder.RSHallId];
      row[LoadTableOrderInfoConstants.OrderNumberField] = orderRow[SyncConst.RSOrder.RSOrderNum];

      table.Rows.Add(row);
    }

    #endregion Methods
  }
}
