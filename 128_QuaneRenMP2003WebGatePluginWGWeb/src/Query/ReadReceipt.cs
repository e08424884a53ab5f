/*
 * Returns the open receipt of the caller's session as data. Each receipt item becomes a row of an
 * item table, and a second one-row table carries the receipt's total discount and sum. Iniialize
 * builds both schemas once; ExecuteQuery checks that it ran, resolves the session from the session
 * cookie parameter, then clones the schemas and fills the copies, so the stored templates stay
 * empty. Any exception while reading the receipt turns the whole answer into an InternalError
 * result with no partial rows.
 */
using System;
using System.Text;
using System.Collections.Specialized;
using System.Data;

using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.Wrappers;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Service;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Query
{
    public class ReadReceipt : ReceiptProcessQuery
    {
        #region Fields

        /// <summary>
        /// Item schema template. Money and quantity columns are typed int, and quantity type and
        /// partial type are stored as their integer enum values.
        /// </summary>
        private DataTable receiptItemDataTable;

        /// <summary>
        /// Totals schema template, with one discount column and one receipt sum column.
        /// </summary>
        private DataTable receiptTotalDataTable;

        #endregion Fields

        #region Initialize

        public ReadReceipt()
        {
            this.QueryID = "303FF139-8CA2-402a-B299-912D27B6FD01";
            this.Name = ReadReceiptConst.QueryName;
            this.Description = CultureStrings.ReadReceiptDesc;
        }

        public override void Iniialize()
        {
            base.Iniialize();

            this.receiptItemDataTable = new DataTable(ReadReceiptConst.ReceiptItemTableName);
            this.receiptItemDataTable.Columns.Add(ReadReceiptConst.ArticleCode, typeof(int));
            this.receiptItemDataTable.Columns.Add(ReadReceiptConst.ArticleName, typeof(string));
            this.receiptItemDataTable.Columns.Add(ReadReceiptConst.ArticleShortName, typeof(string));
            this.receiptItemDataTable.Columns.Add(ReadReceiptConst.PackID, typeof(int));
            this.receiptItemDataTable.Columns.Add(ReadReceiptConst.UnitName, typeof(string));
            this.receiptItemDataTable.Columns.Add(ReadReceiptConst.PosQuantity, typeof(int));
            this.receiptItemDataTable.Columns.Add(ReadReceiptConst.QuantityType, typeof(int));
            this.receiptItemDataTable.Columns.Add(ReadReceiptConst.QuantityMask, typeof(int));
            this.receiptItemDataTable.Columns.Add(ReadReceiptConst.DiscountSum, typeof(int));
            this.receiptItemDataTable.Columns.Add(ReadReceiptConst.PositionSum, typeof(int));

            this.receiptTotalDataTable = new DataTable(ReadReceiptConst.ReceiptTotalTableName);
            this.receiptTotalDataTable.Columns.Add(ReadReceiptConst.DiscountSum, typeof(int));
            this.receiptTotalDataTable.Columns.Add(ReadReceiptConst.ReceiptSum, typeof(int));

            this.IsInitialized = true;
        }

        #endregion Initialize

        #region AbstractSimpleQuery

        public override DataSet ExecuteQuery(
            NameValueCollection queryParams,
            DataProvider dataProvider,
            byte[] body,
            Encoding encoding)
        {
            if (!this.IsInitialized)
            {
                throw new MPException(CultureStrings.QueryNotInitialized);
            }
            
            UserSessionImplementation currentSession;

            // A non-null result here is already an error DataSet from the session check and is
            // returned unchanged.
            DataSet result = this.VerifyUserSession(queryParams[PluginConst.SessionGuidCookieName], out currentSession);
            if (result != null || currentSession == null)
            {
                return result;
            }

            // Cloned per request so that rows added below never land in the shared template.
            DataTable receiptTable = this.receiptItemDataTable.Clone();

            DataSet resultDataSet;
            DataTable receiptTotalTable;
            try
            {
                // Items are copied in the order GetReceiptItems returns them. An empty receipt
                // leaves this table without rows.
                foreach (SimpleReceiptItem receiptItem in currentSession.Receipt.GetReceiptItems())
                {
                    DataRow newReceiptRow = receiptTable.NewRow();

                    newReceiptRow[ReadReceiptConst.ArticleCode] = receiptItem.ArticleCode;
                    newReceiptRow[ReadReceiptConst.ArticleName] = receiptItem.ArticleName;
                    newReceiptRow[ReadReceiptConst.ArticleShortName] = receiptItem.ShortArticleName;
                    newReceiptRow[ReadReceiptConst.PackID] = receiptItem.PackID;
                    newReceiptRow[ReadReceiptConst.UnitName] = receiptItem.UnitName;
                    // Discount and position sum take the Amount of each item's totals, not of a
                    // unit price.
                    newReceiptRow[ReadReceiptConst.DiscountSum] = receiptItem.TotalDiscountSum.Amount;
                    newReceiptRow[ReadReceiptConst.PositionSum] = receiptItem.TotalCost.Amount;

                    // The quantity is split into three columns (type, partial type and amount) so
                    // the client can rebuild it.
                    newReceiptRow[ReadReceiptConst.QuantityType] = (int)receiptItem.Quantity.Type;
                    newReceiptRow[ReadReceiptConst.QuantityMask] = (int)receiptItem.Quantity.PartialType;
                    newReceiptRow[ReadReceiptConst.PosQuantity] = receiptItem.Quantity.Amount; 

                    receiptTable.Rows.Add(newReceiptRow);
                }

                receiptTotalTable = this.GetReceiptTotalTable(currentSession.Receipt);
            }
            catch (Exception excp)
            {
                Log.Write(excp.Message, Log.MessageType.Error);
                return this.GetResultDataSet(ResultCode.InternalError, excp.Message);
            }

            // The totals table is added in every successful answer, and it comes before the items.
            resultDataSet = this.GetResultDataSet(ResultCode.Ok);
            resultDataSet.Tables.Add(receiptTotalTable);
            // The item table is left out when the receipt has no items, so an empty receipt
            // answers with the result section and the totals row only.
            if (receiptTable.Rows.Count > 0)
            {
                resultDataSet.Tables.Add(receiptTable);
            }

            return resultDataSet;
        }

        #endregion AbstractSimpleQuery

        #region Other

        private DataTable GetReceiptTotalTable(SimpleReceipt receipt)
        {
            // One row holding the receipt-wide discount and sum amounts. These are read straight
            // from the receipt rather than summed from the item rows.
            DataTable result = this.receiptTotalDataTable.Clone();

            DataRow resultRow = result.NewRow();
            resultRow[ReadReceiptConst.DiscountSum] = receipt.TotalDiscount.Amount;
            resultRow[ReadReceiptConst.ReceiptSum] = receipt.ReceiptSum.Amount;
            result.Rows.Add(resultRow);

            return result;
        }

        #endregion Other
    }
}
