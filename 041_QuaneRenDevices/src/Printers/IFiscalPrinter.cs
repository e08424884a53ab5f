using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.Globals.TemplatePrintInfo;

namespace QuaneRen.Devices.Printers
{
	/// <summary>
	/// Options handed to IFiscalPrinter.Init; each driver reads the flags it knows.
	/// </summary>
	[Flags]
	public enum PrinterOptions
	{
		None = 0,
		PrintArticleNum = 1,
		PrintArtCode = PrintArticleNum,
		PrintDiscountEachPosition = 1 << 1,
		PrintDiscFoEachPos = PrintDiscountEachPosition,
		DivideByTaxGroup = 1 << 2,
		DontDisplayRecSum = 1 << 3,
		OnlineMode = 1 << 4,
		PrintShtInCheck = 1 << 5,
		PrintGoodBarCode = 1 << 6,
		PrintFullGoodName = 1 << 7,
		PrintPackageNameForNewLine = 1 << 8,
		PrintPackageNameAfterArticleName = 1 << 9,
		PrintTotalCostItemFromDiscount = 1 << 10,
		OnlyFirstWordOfOfferName = 1 << 11,
		PrintBarcodeInHeader = 1 << 12,
		CutFilter = 1 << 13,
		DiscountForReceiptType9 = 1 << 14,
		DiscountForReceiptType10 = 1 << 15,
		AnnuliateForNegativeSale = 1 << 16,
		PrintMarkingCodes = 1 << 17,
		PrintInOrderPrinter = 1 << 18,
		PrintInOrderPrinterPrimary = 1 << 19,
		PrintMessageInReceiptPrinterFromDataService = 1 << 20,
		PrintExtMarkingCodes = 1 << 21,
		PrintWarningMarkingArticleMembers = 1 << 22,
		PrintWarningMarkingArticleMembersForced = 1 << 23,
		PrintMarkingArticleMembersInfo = 1 << 24,
		UseToControlTable = 1 << 25,
		SuppressPrintingClientInfoOnAddDisplay = 1 << 26
	}

	/// <summary>
	/// Fiscal printer driver: receipts, reports, cash in/out, the customer display and the counters.
	/// </summary>
	public interface IFiscalPrinter : IDevice
	{
		void Open(Port port, string deviceVersion);
		void Reset(bool reconnect);
		void Init(string[] header, string[] footer, string[] firstHeader, string[] endFooter,
			string recNumberForNoFiscalReceipt, string recNumberForNoFiscalRefundReceipt, PrinterOptions options);
		void OpenWorkDay();

		void BeginReceipt(ReceiptType type, int cashNum, int systemRecNum, string comment, string recNum);
		/// <summary>
		/// unc: the receipt's unique code for the fiscal memory.
		/// </summary>
		void BeginReceipt(ReceiptType type, int cashNum, int systemRecNum, string comment, string recNum, string unc);
		void BeginTextDoc();
		void PrintReceiptItem(int artCode, string artName, Money unitPrice, Quantity count, string unitName, Money cost,
			string offerName, Money discount, Money recDiscount, TaxGrp taxGrp, int artNum, bool cancelled,
			string barCode, string packName, bool isService = false);
		void PrintRecDiscount(Money sum, string discountName);
		void PrintTextLine(string line);
		void PrintBottomComment(string[] comments);
		void PrintClientInfo(string clientName);
		void PrintBarcode(string barcode);
		void PrintTemplate(ITemplatePrintInfo template);
		void EndReceipt();
		void EndReceipt(bool printToControlType);
		void EndReceipt(Money receiptSum, PrinterPayment payment);
		/// <summary>
		/// Closes the receipt with its payments; returns the receipt's fiscal uid and gives its number.
		/// </summary>
		string EndReceipt(Money receiptSum, PrinterPayment payment, out string recNumber);
		void CancelReceipt();
		void PrintNullRec();
		void PrintRecCopy(int? number);
		string ReadRecCopy(int? number);

		void PrintReport(ReportType reportType);
		void PrintReport(ReportType reportType, int beginNum, int endNum);
		void PrintReport(ReportType reportType, DateTime beginDate, DateTime endDate);
		void PrintExtReport(int reportId, object parameters);

		void CashIn(Money sum, decimal currencySum = 0, int currencyId = -1);
		void CashOut(Money sum, decimal currencySum = 0, int currencyId = -1);
		decimal GetCashSum(int currencyId);
		Money CashSum { get; }
		Money SalesSum { get; }
		Money RefundSum { get; }
		string SalesSumByTax { get; }
		string RefundSumByTax { get; }

		void OpenDrawer();
		void Feed();
		void SetLogo(Bitmap bmp);
		void SetPaymentTypes(Dictionary<PaymentType, string> paymentTypes);
		void SetAdditionalPayment(Dictionary<PaymentType, bool> paymentsAdditional);

		void ShowItemInfo(string itemName, Quantity itemCount, Money itemCost, Money recSum);
		void ShowPaymentInfo(Money recSum, string recSumHint, Money changeSum, string changeSumHint);
		void ShowDisplayLine(string line, DisplayLineType displayLineType);
		void ClearDisplay();

		string CashierName { get; set; }
		Hashtable Taxes { get; set; }
		List<PrinterCurrency> Currencies { get; set; }
		Money MinMoney { get; set; }
		byte DecimalPlaceMoney { get; set; }
		DateTime PrinterTime { get; set; }
		PrinterFeatures Features { get; }
		bool FiscalMode { get; }
		bool DemoMode { get; }
		bool SessionOpened { get; }
		bool IsSknoConnectServer { get; }
		string SerialNum { get; }
		string NextZRepNum { get; }
		string LastZRepNum { get; }
		string NextRecNum { get; }
		string LastRecNum { get; }
		string NextRefRecNum { get; }
		string LastRefRecNum { get; }

		void PrintReceiptItem(PrinterReceiptItem item);
		void SetOrder(PrinterOrderInfo orderInfo);
		void BillOrder(int orderNum);
		void CreateClientWithdraw(Money sum);
		/// <summary>
		/// Looks for a receipt of the given type printed with the given barcode; returns its uid and,
		/// when found, its fiscal number (empty when the printer has no such receipt).
		/// </summary>
		string FindReceipt(ReceiptType type, string receiptBarcode, out string fiscalNumber);
		/// <summary>
		/// False when a receipt with this many packs, units and marking codes does not fit the printer.
		/// </summary>
		bool CheckSizeReceipt(int packs, int units, int si);
	}

	/// <summary>
	/// Fiscal printer that takes a block of text lines inside a receipt at once.
	/// </summary>
	public interface IPcsFiscalPrinter : IFiscalPrinter
	{
		void AddTextInReceipt(string[] lines);
	}
}
