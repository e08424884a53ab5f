using QuaneRen.Globals.Units;
using System.Windows.Forms;
using QuaneRen.Devices.Printers;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint
{
	/// <summary>
	/// Text marks a non-fiscal printout with no sale or refund amounts.
	/// </summary>
	public enum PrintDocType
	{
		Sale,
		Refund,
		Text,
		TextDocument = Text,
		// names the controllers (091) use
		Sales = Sale,
		Receipt = Sale,
		PrintReceipt = Sale,
		Return = Refund,
		RefundCharge = Refund,
		Payment = 3,
		AccountRefill = 4
	}

	/// <summary>
	/// Вид оплаты
	/// </summary>
	public enum PaymentType
	{
		/// <summary>
		/// None and Processing both have the value 5, so they compare equal. A stored 5 reads back
		/// as whichever name the runtime picks.
		/// </summary>
		None = 5,
		Cash = 0,
		Card = 1,
		Bonus = 2,
		Credit = 3,
		NoFiscal = 4,
		Processing = 5,
		// names the controllers (091) and views (097) use, numbered after the ones above
		NotPayment = 6,
		Giftcard = 7,
		Squalis = 8,
		CashSum = 9,
		Cashless = Card,
		OnlinePayment = 11,
		Combined = 12,
		Cod = 13,
		Undefined = 14,
		Money = Cash,
		PurchaseCard = 15,
		Sberbank = 16,
		CashLessClient = 17,
		MoneyCard = 18,
		CashLessClientCoupon = 19,
		CreditCard = 20,
		CountedCard = 21,
		VoucherPayment = 22
	}
}
