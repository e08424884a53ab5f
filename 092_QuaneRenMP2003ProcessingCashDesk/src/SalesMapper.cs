/*
 * Turns one printed receipt document into rows for the Sales table and its SalesExt companion
 * table, using the layouts defined here. The document overload of CreateTable writes a head row,
 * then one row per payment unless the document is cancelled, then one row per receipt item. Each
 * item row is followed by two SalesExt rows. SetHeaderData fills the fields every row kind shares
 * and numbers the rows consecutively from the caller's maxSalesNum. SetSalesExtHeader copies a
 * sales row's key into an ext row and counts that ext row on the parent.
 */
namespace QuaneRen.MP2003.ProcessingCashDesk.DataMappers {
	using System;
	using System.Data;
	using QuaneRen.MP2003.Globals.CashDesk;
	using QuaneRen.MP2003.Globals;
	using QuaneRen.MP2003.CommonUnits.DataAccess;
	using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;

	/// <summary>
	/// Маппер из объекта в Sales-записи
	/// </summary>
	public static class SalesMapper {

		/// <summary>
		/// Head, payment and product rows all use this one column layout. A column that a row kind
		/// does not set stays DBNull, such as SalesCode on the head row.
		/// </summary>
		public static DataTable CreateTable() {
			DataTable table = new DataTable(SyncConst.Sales.TableName);

			table.Columns.Add(SyncConst.Sales.SalesNum, typeof(Int32));
			table.Columns.Add(SyncConst.Sales.SessID, typeof(Int32));
			table.Columns.Add(SyncConst.Sales.SystemID, typeof(Int32));
			table.Columns.Add(SyncConst.Sales.SAreaID, typeof(Int32));
			table.Columns.Add(SyncConst.Sales.PrcLevelID, typeof(Int32));
			table.Columns.Add(SyncConst.Sales.TxtBinID, typeof(Int32));
			table.Columns.Add(SyncConst.Sales.SalesTag, typeof(Int32));
			table.Columns.Add(SyncConst.Sales.SalesTime, typeof(String));
			table.Columns.Add(SyncConst.Sales.FRecNum, typeof(String));
			table.Columns.Add(SyncConst.Sales.SRecNum, typeof(Int32));
			table.Columns.Add(SyncConst.Sales.SalesBarc, typeof(String));
			table.Columns.Add(SyncConst.Sales.SalesDisc, typeof(Decimal));
			table.Columns.Add(SyncConst.Sales.SalesPrice, typeof(Decimal));
			table.Columns.Add(SyncConst.Sales.SalesSum, typeof(Decimal));
			table.Columns.Add(SyncConst.Sales.BonusSum, typeof(Decimal));
			table.Columns.Add(SyncConst.Sales.SalesCount, typeof(Int32));
			table.Columns.Add(SyncConst.Sales.SalesCode, typeof(Int32));
			table.Columns.Add(SyncConst.Sales.SalesType, typeof(Int32));
			table.Columns.Add(SyncConst.Sales.SalesCanc, typeof(Int32));
			table.Columns.Add(SyncConst.Sales.SalesFlags, typeof(Int32));
			table.Columns.Add(SyncConst.Sales.SalesRefund, typeof(Int32));
			table.Columns.Add(SyncConst.Sales.PackName, typeof(String));
			table.Columns.Add(SyncConst.Sales.PackCount, typeof(Int32));
			table.Columns.Add(SyncConst.Sales.CashierID, typeof(Int32));
			table.Columns.Add(SyncConst.Sales.SalesAttrI, typeof(Int32));
			table.Columns.Add(SyncConst.Sales.SalesAttrS, typeof(String));
			table.Columns.Add(SyncConst.Sales.SalesExtConut, typeof(Int32));
			table.Columns.Add(SyncConst.Sales.ClntId, typeof(Int32));
			table.Columns.Add(SyncConst.Sales.SalesBonus, typeof(Decimal));
			table.Columns.Add(SyncConst.Sales.SystemType, typeof(Int32));
			table.Columns.Add(DataMapperHelper.DelFlag, typeof(Int32));
			table.Columns.Add(DataMapperHelper.UpdateNum, typeof(Int32));

			return table;
		}

		public static DataTable CreateSalesExtTable() {
			DataTable table = new DataTable(SyncConst.SalesExt.TableName);

			table.Columns.Add(SyncConst.SalesExt.SalesNum, typeof(Int32));
			table.Columns.Add(SyncConst.SalesExt.SessID, typeof(Int32));
			table.Columns.Add(SyncConst.SalesExt.SystemID, typeof(Int32));
			table.Columns.Add(SyncConst.SalesExt.SAreaID, typeof(Int32));
			table.Columns.Add(SyncConst.SalesExt.SalesExtKey, typeof(Int32));
			table.Columns.Add(SyncConst.SalesExt.SalesExtValue, typeof(String));
			table.Columns.Add(DataMapperHelper.DelFlag, typeof(Int32));
			table.Columns.Add(DataMapperHelper.UpdateNum, typeof(Int32));

			return table;
		}

		/// <summary>
		/// Fills the fields shared by every row kind. The row must come from NewRow on the target
		/// table and must not be added yet, because SalesNum is derived from how many rows that
		/// table already holds.
		/// </summary>
		private static void SetHeaderData(ReceiptTag receiptTag, DataRow row, IDocumentForPrint documentForPrint, Int32 maxSalesNum) {
			row[SyncConst.Sales.SalesTag] = (Int32)receiptTag;
			// Rows are numbered in the order they are added: with maxSalesNum 100, the head row
			// gets 101, two payment rows get 102 and 103, and the first product row gets 104. A
			// row filled but never added would share its number with the next row.
			row[SyncConst.Sales.SalesNum] = maxSalesNum + 1 + row.Table.Rows.Count;
			// A cancelled or unprinted document stores "0" instead of a fiscal number. The same
			// condition on the time field below stores the current clock time instead of the print
			// time.
			row[SyncConst.Sales.FRecNum] = documentForPrint.FiscalPrintInfo != null && !documentForPrint.IsCancel ? documentForPrint.FiscalPrintInfo.FiscalNumber : "0";
			row[SyncConst.Sales.SRecNum] = documentForPrint.SystemNumber;

			row[SyncConst.Sales.SessID] = documentForPrint.SessId;
			row[SyncConst.Sales.SystemID] = documentForPrint.SystemId;
			row[SyncConst.Sales.SystemType] = (Int32)documentForPrint.SystemType;
			row[SyncConst.Sales.SalesTime] = (documentForPrint.FiscalPrintInfo != null && !documentForPrint.IsCancel) ?
				QuaneRen.Globals.DateTimeHelper.ToLogDate(documentForPrint.FiscalPrintInfo.TimePrint) : QuaneRen.Globals.DateTimeHelper.ToLogDate(DateTime.Now);


			row[SyncConst.Sales.CashierID] = documentForPrint.CashierId;
			row[SyncConst.Sales.SAreaID] = documentForPrint.SareaId;
			row[SyncConst.Sales.PrcLevelID] = documentForPrint.PriceLevelId;
			row[SyncConst.Sales.SalesRefund] = documentForPrint.Type == PrintDocType.Refund ? 1 : 0;
			// Starts at 0 so SetSalesExtHeader can add to it; its Int32 cast would fail on DBNull.
			row[SyncConst.Sales.SalesExtConut] = 0;
			row[SyncConst.DelFlagField] = 0;
			row[SyncConst.UpdateNumField] = 0;

			// Only refund documents set TxtBinID here, and only on head and product rows. Other
			// rows keep DBNull unless a payment reason fills the field later.
			switch (documentForPrint.Type) {
				case PrintDocType.Refund:
					switch (receiptTag) {
						case ReceiptTag.Head:
						case ReceiptTag.Product:
							row[SyncConst.Sales.TxtBinID] = 0;
							break;
					}
					break;
			}
		}

		/// <summary>
		/// Both tables are new on each call: the Sales rows are returned and the SalesExt rows come
		/// back through salesExtTable. SalesNum values start at maxSalesNum + 1.
		/// </summary>
		public static DataTable CreateTable(IDocumentForPrint documentForPrint, Int32 maxSalesNum, out DataTable salesExtTable) {
			DataTable salesTable = CreateTable();
			salesExtTable = CreateSalesExtTable();

			DataRow row = salesTable.NewRow();
			SetHeaderData(ReceiptTag.Head, row, documentForPrint, maxSalesNum);
			row[SyncConst.Sales.SalesCanc] = documentForPrint.IsCancel ? 1 : 0;
			row[SyncConst.Sales.SalesDisc] = documentForPrint.ReceiptDiscountSum.DecimalAmount;
			row[SyncConst.Sales.SalesBonus] = documentForPrint.BonusPaymentSum.DecimalAmount;
			row[SyncConst.Sales.SalesFlags] = 0;
			row[SyncConst.Sales.SalesBarc] = documentForPrint.CardId != null ? documentForPrint.CardId.Value.ToString() : String.Empty;
			if (documentForPrint.ClientId != null) {
				row[SyncConst.Sales.ClntId] = documentForPrint.ClientId.Value;
			}
			// A cancelled receipt keeps its discount and bonus payment figures but records a zero
			// sum and a zero bonus sum.
			row[SyncConst.Sales.SalesSum] = documentForPrint.IsCancel ? new QuaneRen.Globals.Units.Money(0).DecimalAmount : documentForPrint.ReceiptSum.DecimalAmount;
			row[SyncConst.Sales.BonusSum] = documentForPrint.IsCancel ? new QuaneRen.Globals.Units.Money(0).DecimalAmount : documentForPrint.ReceiptBonusSum.DecimalAmount;
			row[SyncConst.Sales.SalesCount] = documentForPrint.ReceiptItems.Length;
			row[SyncConst.Sales.PackName] = documentForPrint.FiscalPrintInfo != null ? documentForPrint.FiscalPrintInfo.PrinterSerialNumber : String.Empty;
			// For a refund with a known original receipt, seven colon-separated fields of that
			// receipt are appended to CashDescExtId. With id A, SalesNum 40, SRecNum 12, FRecNum
			// 7, SessId 3, SystemId 1 and SareaId 2, the value becomes A:40:12:7:3:1:2, then a
			// colon and the formatted sales time.
			String additionalInfo = documentForPrint.CashDescExtId;
			if (documentForPrint.Type == PrintDocType.Refund && documentForPrint.RefundReceiptReason != null) {
				additionalInfo += String.Format(":{0}:{1}:{2}:{3}:{4}:{5}:{6}",
					documentForPrint.RefundReceiptReason.SalesNum,
					documentForPrint.RefundReceiptReason.SRecNum,
					documentForPrint.RefundReceiptReason.FRecNum,
					documentForPrint.RefundReceiptReason.SessId,
					documentForPrint.RefundReceiptReason.SystemId,
					documentForPrint.RefundReceiptReason.SareaId,
					QuaneRen.Globals.DateTimeHelper.ToLogDate(documentForPrint.RefundReceiptReason.SalesTime)
				);
				if (documentForPrint.RefundReceiptReason.ClientId != null) {
					row[SyncConst.Sales.ClntId] = documentForPrint.RefundReceiptReason.ClientId.Value;
				}
			}
			row[SyncConst.Sales.SalesAttrS] = additionalInfo;
			if (documentForPrint.DiscId != null) {
				row[SyncConst.Sales.SalesAttrI] = documentForPrint.DiscId.Value;
			}

			salesTable.Rows.Add(row);

			// A cancelled document writes no payment rows, so the product rows follow the head row
			// directly.
			if (!documentForPrint.IsCancel) {
				foreach (PaymentInfo pi in documentForPrint.Payments) {
					row = salesTable.NewRow();
					SetHeaderData(ReceiptTag.Payment, row, documentForPrint, maxSalesNum);

					row[SyncConst.Sales.SalesCanc] = 0;
					row[SyncConst.Sales.SalesFlags] = 0;
					row[SyncConst.Sales.SalesCount] = documentForPrint.Payments.Length;
					row[SyncConst.Sales.SalesSum] = pi.Summa.DecimalAmount;
					row[SyncConst.Sales.SalesType] = (int)pi.PaymentType;
					row[SyncConst.Sales.PackName] = documentForPrint.FiscalPrintInfo != null ? documentForPrint.FiscalPrintInfo.PrinterSerialNumber : String.Empty;

					additionalInfo = documentForPrint.CashDescExtId;
					if (documentForPrint.Type == PrintDocType.Refund && documentForPrint.RefundReceiptReason != null) {
						// Refund payment rows append only the original receipt's SRecNum and
						// FRecNum, not the seven fields used on the head row.
						additionalInfo += String.Format(":{0}:{1}", documentForPrint.RefundReceiptReason.SRecNum, documentForPrint.RefundReceiptReason.FRecNum);
					}
					row[SyncConst.Sales.SalesAttrS] = additionalInfo;
					if (pi.PaymentParameters != null) {
						// The card number and ACode are joined by a colon in the barcode field.
						// Without payment parameters the field stays DBNull.
						row[SyncConst.Sales.SalesBarc] = String.Format("{0}:{1}", pi.PaymentParameters.CardNumber, pi.PaymentParameters.ACode);
					}

					// Refund payment rows are not zeroed by SetHeaderData, so without a reason
					// TxtBinID stays DBNull.
					if (pi.Reason != null) {
						row[SyncConst.Sales.TxtBinID] = pi.Reason.TxtBinID;
					}
					salesTable.Rows.Add(row);
				}
			}

			foreach (ReceiptItem rItem in documentForPrint.ReceiptItems) {
				row = salesTable.NewRow();
				SetHeaderData(ReceiptTag.Product, row, documentForPrint, maxSalesNum);

				row[SyncConst.Sales.SalesCanc] = rItem.IsCancel || documentForPrint.IsCancel ? 1 : 0;
				row[SyncConst.Sales.SalesCode] = rItem.ArticleCode;
				row[SyncConst.Sales.SalesBarc] = rItem.BarCode;
				row[SyncConst.Sales.SalesPrice] = rItem.Price.DecimalAmount;
				// Items without a quantity are written with count 0, while SalesType still records
				// the kind from Count.Type.
				row[SyncConst.Sales.SalesCount] = rItem.IsNoQuantity ? 0 : rItem.Count.Amount;
				row[SyncConst.Sales.SalesType] = (Int32)rItem.Count.Type;

				row[SyncConst.Sales.PackCount] = rItem.PackQuant;

				row[SyncConst.Sales.SalesFlags] = 0;
				row[SyncConst.Sales.SalesSum] = rItem.TotalCost.DecimalAmount;
				row[SyncConst.Sales.BonusSum] = rItem.TotalBonusSum.DecimalAmount;
				row[SyncConst.Sales.SalesDisc] = rItem.TotalDiscountSum.DecimalAmount;
				row[SyncConst.Sales.SalesBonus] = rItem.BonusPaymentSum.DecimalAmount;
				// On product rows, PackName carries the PackId as text, SalesAttrS carries the
				// numeric tax code as text and SalesAttrI carries the offer id, unlike their use
				// on the head row.
				row[SyncConst.Sales.PackName] = rItem.PackId.ToString();
				row[SyncConst.Sales.SalesAttrS] = ((int)rItem.Tax).ToString();
				row[SyncConst.Sales.SalesAttrI] = rItem.OfferId;
				salesTable.Rows.Add(row);

								// The product row is already in the table, and each of its two ext
								// rows takes its key from that row. Key 15 holds PrintedPrimary
								// and key 16 holds PrintedSecondary, each as "1" or "0", so the
								// row's SalesExtConut ends at 2.
								DataRow salesExtRow = salesExtTable.NewRow();
								SetSalesExtHeader(row, salesExtRow);
								salesExtRow[SyncConst.SalesExt.SalesExtKey] = 15;
								salesExtRow[SyncConst.SalesExt.SalesExtValue] = rItem.PrintedPrimary ? "1" : "0";
								salesExtTable.Rows.Add(salesExtRow);

								salesExtRow = salesExtTable.NewRow();
								SetSalesExtHeader(row, salesExtRow);
								salesExtRow[SyncConst.SalesExt.SalesExtKey] = 16;
								salesExtRow[SyncConst.SalesExt.SalesExtValue] = rItem.PrintedSecondary ? "1" : "0";
								salesExtTable.Rows.Add(salesExtRow);

			}

			return salesTable;
		}

		/// <summary>
		/// Copies the parent row's key fields into the ext row and raises the parent's ext counter
		/// by one. It does not add the ext row to its table; the caller must do that.
		/// </summary>
		private static void SetSalesExtHeader(DataRow row, DataRow extRow) {
			extRow[SyncConst.SalesExt.SalesNum] = row[SyncConst.Sales.SalesNum];
			extRow[SyncConst.SalesExt.SessID] = row[SyncConst.Sales.SessID];
			extRow[SyncConst.SalesExt.SystemID] = row[SyncConst.Sales.SystemID];
			extRow[SyncConst.SalesExt.SAreaID] = row[SyncConst.Sales.SAreaID];
			extRow[SyncConst.DelFlagField] = 0;
			extRow[SyncConst.UpdateNumField] = 0;
			row[SyncConst.Sales.SalesExtConut] = (Int32)row[SyncConst.Sales.SalesExtConut] + 1;
		}
	}
}
