using QuaneRen.Devices.Printers;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys
{
	/// <summary>
	/// Менеджер печати для хостов без GUI (104 Wrappers): передаёт каждый вызов менеджеру печати
	/// DeviceManager, которому DeviceManager.Init отдал принтеры профиля.
	/// </summary>
	public class PrintManager : IPrintManager
	{
		private DeviceManager.MPPrintManager Printers
		{
			get { return DeviceManager.GetUniqueInstance().PrintManager; }
		}

		public void PrintOrder(PrinterOrderInfo orderInfo)
		{
			Printers.PrintOrder(orderInfo);
		}

		public void Print(IReceiptPrint receipt)
		{
			Printers.Print(receipt);
		}

		public void ShowItemInfo(string itemName, Quantity itemCount, Money itemCost, Money recSum)
		{
			Printers.ShowItemInfo(itemName, itemCount, itemCost, recSum);
		}

		public IFiscalPrinter PrimaryPrinter
		{
			get { return Printers.PrimaryPrinter; }
		}

		public PrinterFeatures GetPrinterFeatures(PrinterType printerType)
		{
			return Printers.GetPrinterFeatures(printerType);
		}

		public void SetCashierName(string cashierName)
		{
			Printers.SetCashierName(cashierName);
		}

		public void PrintBarcode(string barcode)
		{
			Printers.PrintBarcode(barcode);
		}

		public void PrintTextDoc(string[] document, PrinterType printerType)
		{
			Printers.PrintTextDoc(document, printerType);
		}

		public void OpenDrawer()
		{
			Printers.OpenDrawer();
		}

		public void CashOut(Money sum, decimal currencySum = 0, int currencyId = -1)
		{
			Printers.CashOut(sum, currencySum, currencyId);
		}

		public void CashIn(Money sum, decimal currencySum = 0, int currencyId = -1)
		{
			Printers.CashIn(sum, currencySum, currencyId);
		}

		public void CreateClientWithdraw(Money sum)
		{
			Printers.CreateClientWithdraw(sum);
		}

		public bool CheckPrinterAvailability()
		{
			return Printers.CheckPrinterAvailability();
		}
	}
}
