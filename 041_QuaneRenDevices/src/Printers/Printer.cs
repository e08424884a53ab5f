using QuaneRen.Globals;
using QuaneRen.Globals.Units;

namespace QuaneRen.Devices.Printers
{
	/// <summary>
	/// Values are implicit ordinals in declaration order.
	/// </summary>
	public enum ReceiptType
	{
		Sales, 
		Refund,
		Copy,
		Text, // non fiscal text
		NoFiscalSales,
		NoFiscalRefund,
		Nulabel,
		CheckServiceIn,
		Sale = Sales,
		SALE = Sales,
		CheckSale = Sales,
		REFUND = Refund,
		CheckRefund = Refund,
		DUPLICATE = Copy,
		TextDoc = Text,
		TEXTDOCUMENT = Text,
		CheckNotFiscal = Text,
		NoFiscalSale = NoFiscalSales,
		SALE_NOT_FISCAL = NoFiscalSales,
		REFUND_NOT_FISCAL = NoFiscalRefund,
		Payment = Sales,
		Receipt = Sales,
		RefundReceipt = Refund,
		NoFiscalReceipt = NoFiscalSales,
		NoFiscalRefundReceipt = NoFiscalRefund,
		NulaLabelReceipt = Nulabel
	}

	public enum PaymentType
	{
		Cash,
		Card,
		Check,
		Credit,
		Ext1,
		Ext2,
		Ext3,
		ConsumedCard,
		GiftCard,
		Prepaid1,
		Prepaid2,
		Prepaid3,
		CashCurrency,
		NonDepreciableMaterial,
		Coupon,
		Bonus,
		CASH = Cash,
		Money = Cash,
		CashPayment = Cash,
		CARD = Card,
		Cashless = Card,
		CASHLESS = Card,
		NONCASH = Card,
		BankCard = Card,
		Cheque = Check,
		Certificate = GiftCard,
		Additional1 = Ext1,
		Additional2 = Ext2,
		Card1 = Card,
		NonCash = Card
	}

	public enum DisplayLineType
	{
		/// <summary>
		/// Both values are explicit, so the order of members cannot shift them.
		/// </summary>
		Top = 0,
		Bootom = 1,
		OneLineAndAutoScroll = 2,
		Extended = 3,
		Bottom = Bootom,
		DISP1 = Top,
		DISP2 = Bootom
	}

	public enum ReportType
	{
		XReport,        // гашение без обнуления
		ZReport,        // гашение с обнулением
		ArtReport,      // гашение с деталицазией по наименованиям
		SavedSales,
		X = XReport,
		X_REPORT = XReport,
		Z = ZReport,
		Z_REPORT = ZReport,
		GoodSold = ArtReport,
		ARTICLE_REPORT = ArtReport,
		SAVED_SALES_REPORT = SavedSales,
		SavedSalesReport = SavedSales,
		SessReport = SavedSales,
		XReportByArticle = ArtReport
	}

	/// <summary>
	/// TaxFree is written last but its value is 0, so it is the default of the type.
	/// </summary>
	public enum TaxGrp
	{
		TaxA = 1,
		TaxB = 2,
		TaxC = 3,
		TaxD = 4,
		TaxE = 5,
		TaxFree = 0,
		Tax1 = TaxA, Tax2 = TaxB, Tax3 = TaxC, Tax4 = TaxD, Tax5 = TaxE,
		TaxGrp1 = TaxA, TaxGrp2 = TaxB, TaxGrp3 = TaxC, TaxGrp4 = TaxD, TaxGrp5 = TaxE,
		TaxGrp_A = TaxA, TaxGrp_B = TaxB, TaxGrp_C = TaxC, TaxGrp_D = TaxD,
		A = TaxA, B = TaxB, C = TaxC, D = TaxD, E = TaxE,
		NoTax = TaxFree,
		None = TaxFree,
		ZeroTax = TaxFree
	}
}
