/*
 * Integer codes for kinds of records; CashInCashOut and Refund are aliases for values 1 and 2, and
 * None is 0.
 */
namespace QuaneRen.MP2003.Entities {
	using QuaneRen.Globals;

	public enum TxtBinCls : int {

		CashIO = 1,
		ReceiptRefund = 2,
		CancelOrder = 3,
		CancelOrderReturn = 4,
		PaymentReceipt = 5,
		ReceiptNulabel = 6,
		CashDeskSettings = 7,
		CashInCashOut = CashIO,
		Refund = ReceiptRefund,
		PaymentNoFiscal = 8,
		None = 0,
	}
}
