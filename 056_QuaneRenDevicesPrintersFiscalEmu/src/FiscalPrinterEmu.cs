/*
 * Stands in for a fiscal printer with no hardware behind it. It accepts every printer call and
 * prints nothing. Open and Close only toggle a flag. Most operations, and the counter and status
 * properties, throw FiscalPrinterException with the localized DeveceNotOpen text until Open has
 * been called. The only state kept is that flag, the cashier name, a normalized currency list and
 * the number from the last BeginReceipt. Receipt numbers, report numbers and money totals are
 * derived from that number or fixed.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using QuaneRen.Devices;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using System.Drawing;

namespace QuaneRen.Devices.Printers.FiscalEmu
{
	public class FiscalPrinterEmu : IFiscalPrinter, IDevice
	{
		private string cashierName;
		/// <summary>
		/// Set by Open and cleared by Close. It is read through IsOpened, which is the guard at the
		/// top of nearly every operation.
		/// </summary>
		private bool isOpen;
		/// <summary>
		/// Holds the systemRecNum passed to the last BeginReceipt. It stays 0 until the first
		/// receipt, and all four receipt-number properties derive from it.
		/// </summary>
		private int recNumber;

		public FiscalPrinterEmu()
		{
		}

		public PortType[] PortTypes
		{
			// The list is empty, so IsPortSupported never finds a match.
			get { return new PortType[] { }; }
		}

		public Port DefaultPort
		{
			// Open ignores its port, so this value only tells callers what to offer by default.
			get { return new Port(PortType.Com, 1); }
		}

		public Parameter[] Parameters
		{
			get
			{
				Parameter[] parameters = new Parameter[] { };
				return parameters;
			}
			set
			{
			}
		}

		public void PrintRecCopy(int? number)
		{
			// Every guarded member repeats this check as its first step. A call on a closed
			// emulator fails before any state changes.
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}
		public string ReadRecCopy(int? number) {
			if(!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
			// No copies are kept, so the text is always empty once the emulator is open.
			return "";
		}
		public void PrintNullRec()
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}

		public bool FiscalMode
		{
			get
			{
				if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
				return false;
			}
		}

		public void Feed()
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}

		public bool IsSknoConnectServer
		{
			get
			{
				return true;
			}
		}

		public string CashierName
		{
			set
			{
				cashierName = value;
			}
			get
			{
				return cashierName;
			}
		}
		#region IFiscalPrinter Members

		public Money MinMoney
		{
			get
			{
				// Assignments to the setter are discarded, so this reads as zero whatever a caller
				// sets.
				return new Money(0);
			}
			set { }
		}

		public byte DecimalPlaceMoney
		{
			set { }
			get { return (byte)2; }
		}

		/// <summary>
		/// The getter hands out this same list, not a copy. Each assignment to Currencies rebuilds
		/// it in place, so a reference read earlier sees the new contents.
		/// </summary>
		private readonly List<PrinterCurrency> _currencies = new List<PrinterCurrency>();

		public List<PrinterCurrency> Currencies
		{
			set
			{
				// Emptying first keeps entries from an earlier assignment out of the result.
				_currencies.Clear();

				// Find takes the first match in input order. Further currencies flagged as base or
				// adding are dropped, because the loop below also skips flagged ones.
				PrinterCurrency baseCurrency = value.Find(o => o.IsBaseCurrency);
				PrinterCurrency addingCurrency = value.Find(o => o.IsAddingCurrency);

				// The base currency comes first and is added only when its Id is above zero. Its
				// DecimalPlace is 0 when Money.DoNotShowCoins is set and 2 otherwise. Its
				// MinBanknote is Money.RoundSumma divided by 100, so a RoundSumma of 500 gives 5.
				if (baseCurrency.Id > 0)
					_currencies.Add(new PrinterCurrency
					{
						Id = baseCurrency.Id,
						Code = baseCurrency.Code,
						Name = baseCurrency.Name,
						Rate = baseCurrency.Rate,
						IsBaseCurrency = baseCurrency.IsBaseCurrency,
						IsAddingCurrency = baseCurrency.IsAddingCurrency,
						DecimalPlace = Money.DoNotShowCoins ? (byte)0 : (byte)2,
						MinBanknote = Money.RoundSumma / 100,
					});

				// The adding currency goes second, with 2 decimals and no minimum banknote. A
				// single currency flagged both base and adding is found by both searches and added
				// twice.
				if (addingCurrency.Id > 0)
					_currencies.Add(new PrinterCurrency
					{
						Id = addingCurrency.Id,
						Code = addingCurrency.Code,
						Name = addingCurrency.Name,
						Rate = addingCurrency.Rate,
						IsBaseCurrency = addingCurrency.IsBaseCurrency,
						IsAddingCurrency = addingCurrency.IsAddingCurrency,
						DecimalPlace = 2,
						MinBanknote = 0,
					});

				foreach (PrinterCurrency printerCurrency in value)
				{
					// All remaining currencies keep their input order and get 2 decimals and a
					// zero MinBanknote.
					if (!printerCurrency.IsAddingCurrency && !printerCurrency.IsBaseCurrency)
						_currencies.Add(new PrinterCurrency
						{
							Id = printerCurrency.Id,
							Code = printerCurrency.Code,
							Name = printerCurrency.Name,
							Rate = printerCurrency.Rate,
							IsBaseCurrency = printerCurrency.IsBaseCurrency,
							IsAddingCurrency = printerCurrency.IsAddingCurrency,
							DecimalPlace = 2,
							MinBanknote = 0,
						});
				}
			}
			get { return _currencies; }
		}

		public void OpenDrawer()
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}

		public Hashtable Taxes
		{
			set { }
			get
			{
				if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
				return new Hashtable();
			}
		}

		public void PrintBottomComment(string[] comments)
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}

		public void PrintClientInfo(string clientName)
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}

		
		public string DeviceName
		{
			get { return "BDA1C227-3FE0-4156-8929-00B5AF8CC025"; }
		}

		public string DeviceFriendlyName
		{
			get { return FiscalEmuStrings.GetString((int)Message.FiscalPrinterEmuFriendlyName); }
		}

		public void Open(Port port)
		{
			// The port is not used. Opening again while already open changes nothing.
			isOpen = true;
		}

		public bool IsOpened
		{
			get { return isOpen; }
		}

		public DateTime PrinterTime
		{
			get
			{
				if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
				// The emulator has no clock of its own, so it reports the machine's local time.
				// The setter discards its value.
				return DateTime.Now;
			}
			set
			{
			}
		}

		public void ShowItemInfo(string itemName, Quantity itemCount, Money itemCost, Money recSum)
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}

		public bool DemoMode
		{
			get { return false; }
		}

		public void Close()
		{
			// No guard here, so closing an emulator that is already closed is allowed.
			isOpen = false;
		}

		public PrinterFeatures Features
		{
			get
			{
				// A fresh object is built on each read, so changes a caller makes to it do not
				// carry over.
				PrinterFeatures printerFeatures = new PrinterFeatures();
				printerFeatures.ArtRegistration = false;
				printerFeatures.OnlineMode = true;
				printerFeatures.MaxRecItemCount = 500;
				printerFeatures.TextDocLineLength = 40;
				printerFeatures.SeparateRecCounters = false;
				printerFeatures.CashBoxControl = false;
				printerFeatures.PrintNonFiscalDoc = true;
				printerFeatures.PrintCheckCopy = true;
				printerFeatures.PrintCommentsInCheck = true;
				printerFeatures.PaymentSumControl = false;
				printerFeatures.RefundCashless = true;
				printerFeatures.SetTaxes = false;
				printerFeatures.IsReadRecCopy = false;
				printerFeatures.IsMultyCurrency = true;

				return printerFeatures;
			}
		}

		public Money SalesSum
		{
			get
			{
				return new Money(0);
			}
		}

		public Money RefundSum
		{
			get
			{
				return new Money(0);
			}
		}

		public string SerialNum
		{
			get { return "Эмулятор"; }
		}

		public void PrintTextLine(string line)
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}

		#endregion

		#region IFiscalPrinter Members

		/// <summary>
		/// This overload and the one below are explicit interface implementations. They are
		/// reachable only through an IFiscalPrinter reference.
		/// </summary>
		void IFiscalPrinter.PrintReport(ReportType reportType, int beginNum, int endNum)
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}

		#endregion

		#region IFiscalPrinter Members

		void IFiscalPrinter.PrintReport(ReportType reportType)
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}

		public void CashOut(Money sum, decimal currencySum = 0, int currencyId = -1)
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}

		public decimal GetCashSum(int currencyId)
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
			// The currency id is not checked, so any id gives zero.
			return 0;
		}

		public Money CashSum
		{
			get
			{
				if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
				return new Money(0);
			}
		}

		public void Init(string[] header, string[] footer, string[] firstHeader, string[] endFooter, string recNumberForNoFiscalReceipt, string recNumberForNoFiscalRefundReceipt, PrinterOptions options)
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}

		public void CashIn(Money sum, decimal currencySum = 0, int currencyId = -1)
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}

		public void PrintRecDiscount(Money sum, string discountName)
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}

		public void CancelReceipt()
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}

		public void EndReceipt()
		{
			// The parameterless form passes true. Either way it only runs the open check.
			EndReceipt(true);
		}

		public void EndReceipt(bool printToControlType)
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}

		public void ShowPaymentInfo(Money recSum, string recSumHint, Money changeSum, string changeSumHint)
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}

		public void ShowDisplayLine(string line, DisplayLineType displayLineType)
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}

		public void BeginTextDoc()
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}

		public void BeginReceipt(ReceiptType type, int cashNum, int systemRecNum, string comment, string recNum)
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
			// This is the only place the receipt counter changes. Cancelling a receipt or ending
			// one leaves it as set here.
			recNumber = systemRecNum;
		}

		void IFiscalPrinter.Open(Port port, string deviceVersion)
		{
			// The device version is ignored. Opening through the interface is the same as
			// Open(port).
			this.Open(port);
		}

		public void Reset(bool reconnect)
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}

		public void PrintReceiptItem(int artCode, string artName, Money unitPrice, Quantity count, string unitName, Money cost, string offerName, Money discount, Money recDiscount, TaxGrp taxGrp, int artNum, bool cancelled, string barCode, string packName, bool isService = false)
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}

		public void PrintReport(ReportType reportType, System.DateTime beginDate, System.DateTime endDate)
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}

		void IFiscalPrinter.EndReceipt(Money receiptSum, PrinterPayment payment)
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}

		public bool SessionOpened
		{
			get
			{
				if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
				return false;
			}
		}

		public string NextZRepNum
		{
			get
			{
				if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
				return "0";
			}
		}

		public string LastZRepNum
		{
			get
			{
				if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
				return "0";
			}
		}

		public string NextRecNum
		{
			get
			{
				if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
				// If BeginReceipt was given 41, this returns "42" and LastRecNum returns "41".
				// Before any receipt they return "1" and "0".
				return (recNumber + 1).ToString();
			}
		}

		public string LastRecNum
		{
			get
			{
				if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
				return recNumber.ToString();
			}
		}

		public string NextRefRecNum
		{
			get
			{
				if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
				// Refund numbers share the sale counter, so they always equal NextRecNum and
				// LastRecNum.
				return (recNumber + 1).ToString();
			}
		}

		public string LastRefRecNum
		{
			get
			{
				if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
				return recNumber.ToString();
			}
		}

		public void ClearDisplay()
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}

		public string RefundSumByTax
		{
			get { return ""; }
		}

		public string SalesSumByTax
		{
			get { return ""; }
		}

		#endregion

		#region IFiscalPrinter Members


		public void PrintTemplate(QuaneRen.Globals.TemplatePrintInfo.ITemplatePrintInfo template)
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}

		/// <summary>
		/// This method and the empty ones below have no open check, so they do nothing even on a
		/// closed emulator.
		/// </summary>
		public void PrintBarcode(string barcode)
		{}

		public void SetLogo(Bitmap bmp)
		{}

		public void PrintExtReport(int reportId, object parameters)
		{ }

		public void SetPaymentTypes(Dictionary<PaymentType, string> paymentTypes)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public void SetAdditionalPayment(Dictionary<PaymentType, bool> paymentsAdditional)
		{

		}

		public void OpenWorkDay()
		{ }
		#endregion

		#region IDeviceBase Members


		public Parameter[] GetParameters(PortType portType)
		{
			// The parameter set is the same empty array for every port type. GetDefaultParameters
			// returns the same.
			return Parameters;
		}

		public Parameter[] GetDefaultParameters(PortType portType)
		{
			return GetParameters(portType);
		}

		public bool IsPortSupported(PortType portType)
		{
			// PortTypes is empty, so this returns false for every port type.
			foreach (PortType type in PortTypes)
			{
				if (type == portType) return true;
			}

			return false;
		}

		#endregion

		#region IFiscalPrinter Members

		public void PrintReceiptItem(PrinterReceiptItem item)
		{
			// The item is unpacked into the long overload, and a Service item type becomes the
			// isService flag. The guard there throws if the emulator is closed.
			PrintReceiptItem(item.ArtCode, item.ArtName, item.UnitPrice, item.Count, item.UnitName, item.Cost, item.OfferName,
				item.Discount, item.RecDiscount, item.TaxGrp, item.ArtNum, item.Cancelled, item.BarCode, item.PackName,
				item.ItemType == ReceiptItemType.Service);
		}

		public void SetOrder(PrinterOrderInfo orderInfo)
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}

		public void BillOrder(int orderNum)
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}

		public void CreateClientWithdraw(Money sum)
		{
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
		}

		public void BeginReceipt(ReceiptType type, int cashNum, int systemRecNum, string comment, string recNum, string unc)
		{
			// The extra unc value is dropped. Only systemRecNum reaches the counter.
			BeginReceipt(type, cashNum, systemRecNum, comment, recNum);
		}

		/// <summary>
		/// The receipt number is the one BeginReceipt kept; the uid is a new one for each receipt.
		/// </summary>
		public string EndReceipt(Money receiptSum, PrinterPayment payment, out string recNumber)
		{
			((IFiscalPrinter)this).EndReceipt(receiptSum, payment);
			// The out parameter shadows the field of the same name, and LastRecNum reads the
			// field. On a closed emulator the call above throws before either value is produced.
			recNumber = LastRecNum;
			return Guid.NewGuid().ToString("N");
		}

		/// <summary>
		/// The emulator keeps nothing on paper or in memory, so every receipt fits.
		/// </summary>
		public bool CheckSizeReceipt(int packs, int units, int si)
		{
			return true;
		}

		/// <summary>
		/// The emulator keeps no printed receipts, so no receipt is ever found: the fiscal number
		/// comes back empty.
		/// </summary>
		public string FindReceipt(ReceiptType type, string receiptBarcode, out string fiscalNumber)
		{
			// Checked first, so a closed emulator throws rather than reporting an empty result.
			if (!IsOpened) throw new FiscalPrinterException(FiscalEmuStrings.GetString((int)Message.DeveceNotOpen));
			fiscalNumber = string.Empty;
			return string.Empty;
		}

		#endregion
	}
}
