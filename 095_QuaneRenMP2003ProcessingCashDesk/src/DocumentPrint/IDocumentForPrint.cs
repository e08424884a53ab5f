using QuaneRen.Globals.Units;
using QuaneRen.Devices.Printers;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint
{
	/// <summary>
	/// The read-only view of a document that the printing code uses. It also carries the message
	/// callbacks from IShowPaymentMessage. Only FiscalPrintInfo can be written, so the printing
	/// side can record the fiscal result back on the document.
	/// </summary>
	public interface IDocumentForPrint : IShowPaymentMessage
	{
		PrintDocType Type
		{
			get;
		}
		Money ReceiptSum
		{
			get;
		}
		PrinterPayment PrinterPayment
		{
			get;
		}
		bool PrintToControlType
		{
			get;
		}
		string[] TextDocData
		{
			get;
		}
		bool IsFiscal
		{
			get;
		}
		int CashDeskId
		{
			get;
		}
		int SystemNumber
		{
			get;
		}
		string Comment
		{
			get;
		}
		string RefundReasonReceipt
		{
			get;
		}
		Money ReceiptDiscountSum
		{
			get;
		}
		string[] BottomReceiptComment
		{
			get;
		}
		string ReceiptBarcode
		{
			get;
		}
		ReceiptItem[] ReceiptItems
		{
			get;
		}
		int SessId
		{
			get;
		}
		bool IsCancel
		{
			get;
		}
		FiscalPrintInfo FiscalPrintInfo
		{
			get;
			set;
		}
		int SystemId
		{
			get;
		}
		SystemType SystemType
		{
			get;
		}
        /// <summary>
		/// Id кассира, пробившего чек. Доступен только для чтения.
		/// </summary>
		int CashierId
		{
			get;
		}
		/// <summary>
		/// Id склада, на котором пробит чек. Доступен только для чтения.
		/// </summary>
		int SareaId
		{
			get;
		}
		/// <summary>
		/// Id уровня цен, применяемого на чеке. Доступен только для чтения.
		/// </summary>
		int PriceLevelId
		{
			get;
		}
		Money BonusPaymentSum
		{
			get;
		}
		Money ReceiptBonusSum
		{
			get;
		}
		int? ClientId
		{
			get;
		}
		/// <summary>
		/// Nullable ids are null when no client, card or discount is attached.
		/// </summary>
		int? CardId
		{
			get;
		}
		int? DiscId
		{
			get;
		}
		string CashDescExtId
		{
			get;
		}
		RefundReceiptReason RefundReceiptReason
		{
			get;
		}
		PaymentInfo[] Payments
		{
			get;
		}
	}
}
