/*
 * Defines the column layout for a table of receipt items in a restaurant order and fills rows from
 * SimpleReceiptItem objects. The static constructor builds one template table with 28 typed
 * columns. CreateOrderItemsTable hands out copies of that template, and AddItem appends one row
 * per item to such a copy. Money and quantity objects are flattened to their integer Amount, and
 * quantity and status enums are stored as their int values, so a reader must combine the amount,
 * partial-type and type columns to rebuild a quantity.
 */
using System;

using System.Data;

using QuaneRen.MP2003.Wrappers;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.TableHelpers {
    internal class OrderItemTableHelper {
        /// <summary>
        /// The template is built once per AppDomain. It is public and static, so any change to it
        /// affects every table created afterwards.
        /// </summary>
        public static DataTable orderItemsTable;
            
        /// <summary>
        /// Runs once before the type is first used, so every copy gets the same schema without
        /// rebuilding it.
        /// </summary>
        static OrderItemTableHelper() {
            orderItemsTable = new DataTable();
            // Only the bar code, the two article names and the unit name are strings; every other
            // column, including the flag columns, is typed int.
            DataColumn barCodeField = new DataColumn(OrderedItemsConstants.BarCode, typeof(string));
            DataColumn articleCodeField = new DataColumn(OrderedItemsConstants.ArticleCode, typeof(int));
            DataColumn packIdField = new DataColumn(OrderedItemsConstants.PackID, typeof(int));
            DataColumn articleNameField = new DataColumn(OrderedItemsConstants.ArticleName, typeof(string));
            DataColumn shortArticleNameField = new DataColumn(OrderedItemsConstants.ShortArticleName, typeof(string));
            // The price, discount and cost columns hold only the Amount of the item's value
            // objects.
            DataColumn priceField = new DataColumn(OrderedItemsConstants.Price, typeof(int));
            DataColumn unitNameField = new DataColumn(OrderedItemsConstants.UnitName, typeof(string));
            DataColumn totalDiscountSumField = new DataColumn(OrderedItemsConstants.TotalDiscountSum, typeof(int));
            DataColumn totalCostField = new DataColumn(OrderedItemsConstants.TotalCost, typeof(int));
            DataColumn countField = new DataColumn(OrderedItemsConstants.Count, typeof(int));
            DataColumn isCanceledField = new DataColumn(OrderedItemsConstants.IsCanceled, typeof(int));
            DataColumn isModificatorField = new DataColumn(OrderedItemsConstants.IsModificator, typeof(int));
            DataColumn isTarifficationField = new DataColumn(OrderedItemsConstants.IsTariffication, typeof(int));
            DataColumn isParentModificatorField = new DataColumn(OrderedItemsConstants.IsParentModificator, typeof(int));
            DataColumn itemWasServedUpField = new DataColumn(OrderedItemsConstants.ItemWasServedUp, typeof(int));
            DataColumn itemIDField = new DataColumn(OrderedItemsConstants.ItemID, typeof(int));
            // A quantity is split across Count plus these two columns (its amount, partial type
            // and type), each stored as an int.
            DataColumn quantityPartialTypeField = new DataColumn(OrderedItemsConstants.QuantityPartialTypeField, typeof(int));
            DataColumn quantityTypeField = new DataColumn(OrderedItemsConstants.QuantityTypeField, typeof(int));
            DataColumn isSavedField = new DataColumn(OrderedItemsConstants.IsSaved, typeof(int));
            DataColumn isFirstSavedField = new DataColumn(OrderedItemsConstants.IsFirstSaved, typeof(int));
            DataColumn parentItemIdField = new DataColumn(OrderedItemsConstants.ParentItemId, typeof(int));
            DataColumn viewCountAmountField = new DataColumn(OrderedItemsConstants.ViewCountAmountField, typeof(int));
            DataColumn viewCountQuantityPartialTypeField = new DataColumn(OrderedItemsConstants.ViewCountQuantityPartialTypeField, typeof(int));
            DataColumn viewCountQuantityTypeField = new DataColumn(OrderedItemsConstants.ViewCountQuantityTypeField, typeof(int));
            DataColumn tarifficationStatus = new DataColumn(OrderedItemsConstants.TarifficationStatus, typeof(int));
            DataColumn restCountAmountField = new DataColumn(OrderedItemsConstants.RestCountAmountField, typeof(int));
            DataColumn restCountQuantityPartialTypeField = new DataColumn(OrderedItemsConstants.RestCountQuantityPartialTypeField, typeof(int));
            DataColumn restCountQuantityTypeField = new DataColumn(OrderedItemsConstants.RestCountQuantityTypeField, typeof(int));

            // Columns are added in declaration order, so positional readers see bar code first and
            // the rest count type last.
            orderItemsTable.Columns.Add(barCodeField);
            orderItemsTable.Columns.Add(articleCodeField);
            orderItemsTable.Columns.Add(packIdField);
            orderItemsTable.Columns.Add(articleNameField);
            orderItemsTable.Columns.Add(shortArticleNameField);
            orderItemsTable.Columns.Add(priceField);
            orderItemsTable.Columns.Add(unitNameField);
            orderItemsTable.Columns.Add(totalDiscountSumField);
            orderItemsTable.Columns.Add(totalCostField);
            orderItemsTable.Columns.Add(countField);
            orderItemsTable.Columns.Add(isCanceledField);
            orderItemsTable.Columns.Add(isModificatorField);
            orderItemsTable.Columns.Add(isTarifficationField);
            orderItemsTable.Columns.Add(isParentModificatorField);
            orderItemsTable.Columns.Add(itemWasServedUpField);
            orderItemsTable.Columns.Add(itemIDField);
            orderItemsTable.Columns.Add(quantityPartialTypeField);
            orderItemsTable.Columns.Add(quantityTypeField);
            orderItemsTable.Columns.Add(isSavedField);
            orderItemsTable.Columns.Add(isFirstSavedField);
            orderItemsTable.Columns.Add(parentItemIdField);
            orderItemsTable.Columns.Add(viewCountAmountField);
            orderItemsTable.Columns.Add(viewCountQuantityPartialTypeField);
            orderItemsTable.Columns.Add(viewCountQuantityTypeField);
            orderItemsTable.Columns.Add(tarifficationStatus);
            orderItemsTable.Columns.Add(restCountAmountField);
            orderItemsTable.Columns.Add(restCountQuantityPartialTypeField);
            orderItemsTable.Columns.Add(restCountQuantityTypeField);
        }

        /// <summary>
        /// Copy returns a new DataTable with the template's schema and rows, so callers can add
        /// rows without touching the shared template.
        /// </summary>
        public DataTable CreateOrderItemsTable() {
            return orderItemsTable.Copy();
        }

        /// <summary>
        /// Both arguments must be non-null. The row is filled completely before Rows.Add, so a
        /// failure while filling it leaves the table unchanged.
        /// </summary>
        public void AddItem(DataTable table, SimpleReceiptItem item) {
            if(table == null) {
                throw new ArgumentNullException("table");
            }

            if(item == null) {
                throw new ArgumentNullException("item");
            }

            // NewRow gives a detached row with this table's schema, so every column name set below
            // must exist in table, as it does in a copy from CreateOrderItemsTable.
            DataRow newItem = table.NewRow();

            newItem[OrderedItemsConstants.BarCode] = item.BarCode;
            newItem[OrderedItemsConstants.ArticleCode] = item.ArticleCode;
            newItem[OrderedItemsConstants.PackID] = item.PackID;
            newItem[OrderedItemsConstants.ArticleName] = item.ArticleName;
            newItem[OrderedItemsConstants.ShortArticleName] = item.ShortArticleName;
            newItem[OrderedItemsConstants.Price] = item.Price.Amount;
            newItem[OrderedItemsConstants.UnitName] = item.UnitName;
            newItem[OrderedItemsConstants.TotalDiscountSum] = item.TotalDiscountSum.Amount;
            newItem[OrderedItemsConstants.TotalCost] = item.TotalCost.Amount;
            // Count takes Quantity.Amount, while its partial type and type go to the two quantity
            // columns further down.
            newItem[OrderedItemsConstants.Count] = item.Quantity.Amount;
            newItem[OrderedItemsConstants.IsCanceled] = item.IsCanceled;
            newItem[OrderedItemsConstants.IsModificator] = item.IsModificator;
            newItem[OrderedItemsConstants.IsTariffication] = item.IsTariffication;
            newItem[OrderedItemsConstants.IsParentModificator] = item.IsParentModificator;
            newItem[OrderedItemsConstants.ItemWasServedUp] = item.ItemWasServedUp;
            newItem[OrderedItemsConstants.ItemID] = item.ItemID;
            // Enum values are cast to int to match the column type; for example, a Type whose
            // underlying value is 2 is stored as 2.
            newItem[OrderedItemsConstants.QuantityPartialTypeField] = (int)item.Quantity.PartialType;
            newItem[OrderedItemsConstants.QuantityTypeField] = (int)item.Quantity.Type;
            newItem[OrderedItemsConstants.IsSaved] = item.IsSaved;
            newItem[OrderedItemsConstants.IsFirstSaved] = item.IsFirstSaved;

            // A null ParentItemID is written as DBNull.Value, the DataRow marker for a missing
            // value; a non-null value is stored as given.
            if(item.ParentItemID != null) {
                newItem[OrderedItemsConstants.ParentItemId] = item.ParentItemID;
            } else {
                newItem[OrderedItemsConstants.ParentItemId] = DBNull.Value;
            }

            // CountView is stored as its own amount, partial type and type triple, alongside
            // Quantity.
            newItem[OrderedItemsConstants.ViewCountAmountField] = item.CountView.Amount;
            newItem[OrderedItemsConstants.ViewCountQuantityPartialTypeField] = (int)item.CountView.PartialType;
            newItem[OrderedItemsConstants.ViewCountQuantityTypeField] = (int)item.CountView.Type;
            // Stored as the int value of the item's tariffication status enum.
            newItem[OrderedItemsConstants.TarifficationStatus] = (int)item.TarifficationStatus;

            // RestForCanceledItemCount fills the last three columns in the same amount, partial
            // type and type form.
            newItem[OrderedItemsConstants.RestCountAmountField] = item.RestForCanceledItemCount.Amount;
            newItem[OrderedItemsConstants.RestCountQuantityPartialTypeField] = (int)item.RestForCanceledItemCount.PartialType;
            newItem[OrderedItemsConstants.RestCountQuantityTypeField] = (int)item.RestForCanceledItemCount.Type;

            // The row joins the table only here, after every column is set.
            table.Rows.Add(newItem);
        }
    }
}
