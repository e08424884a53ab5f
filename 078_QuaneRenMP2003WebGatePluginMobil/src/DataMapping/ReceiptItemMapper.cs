/*
 * Turns each row of the receipt item table into a ReceiptItem, building the item's Quantity from
 * amount, type and mask columns. GetEntities returns null for a null DataSet or a missing table,
 * and an empty array when the table has no rows. ReceiptTotalMapper calls it to fill a total's
 * item list from the same DataSet.
 */
using System;
using System.Data;
using System.Collections.Generic;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.DataMapping
{
    /// <summary>
    /// Представляет класс для маппинга товарных позиций из объекта типа 
    /// <see cref="DataSet"/> в коллекцию объектов типа <see cref="ReceiptItem"/>.
    /// </summary>
    static class ReceiptItemMapper
    {
        /// <summary>
        /// Преобразовывает данные объекта типа <see cref="DataSet"/> в коллекцию
        /// объектов типа <see cref="ReceiptItem"/>. 
        /// </summary>
        /// <param name="dataset">
        /// Объект типа <see cref="DataSet"/>, представляющий коллекцию
        /// товарных позиций.
        /// </param>
        /// <returns>
        /// Массив объектов типа <see cref="ReceiptItem"/>.
        /// </returns>
        public static ReceiptItem[] GetEntities(DataSet dataset)
        {
            if (dataset == null)
            {
                return null;
            }

            if (!dataset.Tables.Contains(ReadReceiptConst.ReceiptItemTableName))
            {
                return null;
            }

            List<ReceiptItem> receiptItems = new List<ReceiptItem>();

            foreach (DataRow row in dataset.Tables[ReadReceiptConst.ReceiptItemTableName].Rows)
            {
                // Code, pack, amount and type are required: a DBNull or non-numeric text there
                // makes Convert.ToInt32 throw.
                int artCode = Convert.ToInt32(row[ReadReceiptConst.ArticleCode]);
                int packID = Convert.ToInt32(row[ReadReceiptConst.PackID]);

                // The amount is an integer. For non-Exact types UnitsHelper.ConvertQuantityValue
                // divides it by 1000, so 1500 with a Fractional type becomes 1.5.
                int quantityAmount = Convert.ToInt32(row[ReadReceiptConst.PosQuantity]);
                int quantityType = Convert.ToInt32(row[ReadReceiptConst.QuantityType]);

                // The mask falls back to 0 for DBNull and also for an empty string, because
                // Convert.ToInt32 on "" throws FormatException.
                int quantityMask = 0;
                if (!Convert.IsDBNull(row[ReadReceiptConst.QuantityMask]) &&
                    row[ReadReceiptConst.QuantityMask].ToString() != string.Empty)
                {
                    quantityMask = Convert.ToInt32(row[ReadReceiptConst.QuantityMask]);
                }

                Quantity quantity = new Quantity(quantityAmount,
                    (Quantity.QuantityTypes)quantityType,
                    (Quantity.PartialTypes)quantityMask);

                ReceiptItem item = new ReceiptItem(artCode, packID, quantity);

                // Each text field keeps ReceiptItem's string.Empty default when its column is
                // DBNull.
                if (!Convert.IsDBNull(row[ReadReceiptConst.ArticleName]))
                {
                    item.ArticleName = row[ReadReceiptConst.ArticleName].ToString();
                }

                if (!Convert.IsDBNull(row[ReadReceiptConst.ArticleShortName]))
                {
                    item.ArticleShortName = row[
                        ReadReceiptConst.ArticleShortName].ToString();
                }

                if (!Convert.IsDBNull(row[ReadReceiptConst.UnitName]))
                {
                    item.UnitName = row[ReadReceiptConst.UnitName].ToString();
                }

                // GetMoneyValue maps both "12.50" and "12,50" to the current culture's separator
                // before parsing. DBNull or unparsable text gives an empty Money instead of an
                // exception.
                item.DiscountSum = UnitsHelper.GetMoneyValue(
                    row[ReadReceiptConst.DiscountSum]);

                item.PositionSum = UnitsHelper.GetMoneyValue(
                    row[ReadReceiptConst.PositionSum]);

                receiptItems.Add(item);
            }

            return receiptItems.ToArray();
        }
    }
}
