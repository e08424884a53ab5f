/*
 * Builds a ReceiptTotal from the first row of a table named by the caller, then attaches the
 * receipt items that ReceiptItemMapper reads from the same DataSet. Each field is set only if its
 * column exists, and ID and barcode fields also need a non-DBNull value. This lets one method
 * serve tables carrying ReadReceiptConst, ExecutePaymentConst or PutAsideReceiptConst columns. A
 * null DataSet, a null or empty name, a missing table or zero rows all give null.
 */
using System;
using System.Data;
using System.Collections.Generic;

using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Support;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.DataMapping
{
    /// <summary>
    /// Представляет класс для маппинга итога чека из объекта типа
    /// <see cref="DataSet"/> в объект типа <see cref="ReceiptTotal"/>.
    /// </summary>
    static class ReceiptTotalMapper
    {
        /// <summary>
        /// sourceTableName names the table holding the totals row; items always come from the
        /// receipt item table.
        /// </summary>
        public static ReceiptTotal GetEntity(DataSet dataset, string sourceTableName)
        {
            if (dataset == null || String.IsNullOrEmpty(sourceTableName))
            {
                return null;
            }

            if (!dataset.Tables.Contains(sourceTableName))
            {
                return null;
            }

            ReceiptTotal total = null;

            DataTable source = dataset.Tables[sourceTableName];
            // Only the first row is read and any others are ignored. With zero rows no total is
            // built and items are not read either.
            if (source.Rows.Count > 0)
            {
                DataRow row = source.Rows[0];

                total = new ReceiptTotal();

                // The sums need only the column check, since GetMoneyValue already turns DBNull
                // into an empty Money.
                if (source.Columns.Contains(ReadReceiptConst.DiscountSum))
                {
                    total.DiscountSum = UnitsHelper.GetMoneyValue(
                        row[ReadReceiptConst.DiscountSum]);
                }

                if (source.Columns.Contains(ReadReceiptConst.ReceiptSum))
                {
                    total.ReceiptSum = UnitsHelper.GetMoneyValue(
                        row[ReadReceiptConst.ReceiptSum]);
                }

                // Integer fields need both checks, because Convert.ToInt32 throws on DBNull; a
                // skipped field keeps ReceiptTotal's default.
                if (source.Columns.Contains(ExecutePaymentConst.SystemNumber) &&
                    !Convert.IsDBNull(row[ExecutePaymentConst.SystemNumber]))
                {
                    total.SystemNumber = Convert.ToInt32(
                        row[ExecutePaymentConst.SystemNumber]);
                }

                if (source.Columns.Contains(ExecutePaymentConst.SAreaID) &&
                    !Convert.IsDBNull(row[ExecutePaymentConst.SAreaID]))
                {
                    total.SAreaID = Convert.ToInt32(
                        row[ExecutePaymentConst.SAreaID]);
                }

                if (source.Columns.Contains(ExecutePaymentConst.SystemID) &&
                    !Convert.IsDBNull(row[ExecutePaymentConst.SystemID]))
                {
                    total.SystemID = Convert.ToInt32(
                        row[ExecutePaymentConst.SystemID]);
                }
                if (source.Columns.Contains(ExecutePaymentConst.SessionID) &&
                    !Convert.IsDBNull(row[ExecutePaymentConst.SessionID]))
                {
                    total.SessionID = Convert.ToInt32(
                        row[ExecutePaymentConst.SessionID]);
                }

                if (source.Columns.Contains(PutAsideReceiptConst.ReceiptBarcode) &&
                    !Convert.IsDBNull(row[PutAsideReceiptConst.ReceiptBarcode]))
                {
                    total.Barcode = row[PutAsideReceiptConst.ReceiptBarcode].ToString();
                }

                // Items come from a separate table, so a missing item table yields null here and
                // leaves Items as constructed, while the total itself is still returned.
                IEnumerable<ReceiptItem> itemList =
                    ReceiptItemMapper.GetEntities(dataset);

                if (itemList != null)
                {
                    total.Items.AddRange(itemList);
                }
            }

            // Null unless the source table had at least one row.
            return total;
        }
    }
}
