/*
 * Declares the cash desk's printing services: receipts through IReceiptPrint, orders, barcodes and
 * text documents, drawer opening, cash in and out, client withdrawal and printer checks.
 */
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.Devices.Printers;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys
{
	public enum PrinterType
	{
		Primary, Secondary, Order, Ticket, Message,
		// names of the processing cash desk (091)
		Main = Primary, Journal = 5, Duplicate = 6
	}

	public interface IPrintManager
	{
		void PrintOrder(PrinterOrderInfo orderInfo);
		void Print(IReceiptPrint receipt);
		void ShowItemInfo(string itemName, Quantity itemCount, Money itemCost, Money recSum);
		IFiscalPrinter PrimaryPrinter { get;}
		PrinterFeatures GetPrinterFeatures(PrinterType printerType);
		void SetCashierName(string cashierName);
		void PrintBarcode(string barcode);
		void PrintTextDoc(string[] document, PrinterType printerType);
		void OpenDrawer();
		void CashOut(Money sum, decimal currencySum = 0, int currencyId = -1);
		void CashIn(Money sum, decimal currencySum = 0, int currencyId = -1);
		void CreateClientWithdraw(Money sum);
		bool CheckPrinterAvailability();
	}
}
