/*
 * Adapts a fiscal printer driver to the IFiscalPrinter and IDevice interfaces, translating
 * receipt, report, display and settings requests into driver commands after checking that the port
 * is open. Open connects, reads the firmware version and fills the feature set, and Init then
 * pushes options and header and footer lines to the device. A receipt runs as BeginReceipt, then
 * item, discount, comment and barcode calls, then EndReceipt with a payment. The checkOpened and
 * checkType fields carry state between these calls and pick the driver command for each step. Text
 * documents are buffered in textDoc with an optional barcode and printed in one go when the
 * document ends.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.Devices.Printers;
using QuaneRen.Devices;
using QuaneRen.Globals.TemplatePrintInfo;

using System.Drawing;


namespace QuaneRen.Devices.Printers.WelteVanPrn
{
	using CultureStrings = QuaneRen.Devices.Printers.WelteVan.CultureStrings;

	/// <summary>
	/// Keeps its own receipt state (checkOpened, checkType) next to the device state and resets it
	/// from Reset, CancelReceipt and the EndReceipt overloads. The EP01 version is refused, with
	/// FiscalPrinterException, for duplicates, non-fiscal receipts, text documents, templates and
	/// non-cash refund payments.
	/// </summary>
	public class WelteVan : IFiscalPrinter, IDevice
	{
		#region private members
		
			
		/// <summary>
		/// Keys under which the two user settings are exposed through Parameters; the numeric
		/// values are what the Parameter objects carry.
		/// </summary>
		protected enum SettingsParameter
		{
			AddPaymentSums = 1,
			PrintShortZReport
		}

		/// <summary>
		/// Driver that talks to the device; IsOpen on it gates almost every public member.
		/// </summary>
		private WelteVanDriver printer = new WelteVanDriver();

		/// <summary>
		/// Set from PrinterOptions in Init; prefixes item names with the article code.
		/// </summary>
		private bool printArtCode = false;
		/// <summary>
		/// Set from PrinterOptions in Init; moves the receipt discount onto each item and makes
		/// PrintRecDiscount a no-op.
		/// </summary>
		private bool printDiscountEachPosition = false;
		/// <summary>
		/// Firmware version read in Open; every EP01 check and the header and footer slot layout in
		/// Init depend on it.
		/// </summary>
		private PrinterStatus.Version version;
		private string cashierName = string.Empty;
		/// <summary>
		/// Tracks whether this object began a document; the device's own RecOpened flag is queried
		/// separately.
		/// </summary>
		private bool checkOpened = false;
		/// <summary>
		/// Type of the last begun document; EndReceipt and PrintReceiptItem switch on it, and
		/// PaymentCheck uses it to reject EP01 refunds.
		/// </summary>
		private ReceiptType checkType;
		/// <summary>
		/// Filled in Open per firmware version and returned by Features; TextDocLineLength and
		/// MaxRecItemCount are read elsewhere in this class.
		/// </summary>
		private PrinterFeatures features = new PrinterFeatures();

		private PrinterOptions options;
		/// <summary>
		/// Barcode held for a text document and printed by EndReceipt(bool); cleared when a text
		/// document begins.
		/// </summary>
		private string barcode;
		private string recNumberForNoFiscalReceipt;
		private string recNumberForNoFiscalRefundReceipt;

		//длина дисплея
		int displayLen = 20;

		#endregion

		/// <summary>
		/// Lines of the current text document, buffered by PrintTextLine and printed by
		/// EndReceipt(bool).
		/// </summary>
		List<string> textDoc = new List<string> ();
		/// <summary>
		/// When true, SalesSumByTax and RefundSumByTax append the per-payment sums after a
		/// semicolon.
		/// </summary>
		bool addPaymentSums = true;
		bool printShortZReport = true;
		

		#region private methods
		/// <summary>
		/// Sends non-zero payment sums in the fixed order CARD, NONCASH, CASHLESS, CASH; zero sums
		/// are skipped. A false result from any driver call stops the remaining payments. For CASH,
		/// a true result ends in ReceiptCantClose, so the method returns normally only when the
		/// last payment sent returns false or no sums are non-zero.
		/// </summary>
		private void PaymentCheck(PrinterPayment payment, bool notFiscal)
		{
			string paymentCaption = string.Empty;
			if(payment.GetSum(PaymentType.CARD) != new Money(0))
			{				
				// EP01 cannot take non-card-cash payments on a refund; the same check guards
				// NONCASH and CASHLESS below.
				if(version == PrinterStatus.Version.EP01 && checkType == ReceiptType.REFUND)
					throw new FiscalPrinterException(CultureStrings.FunctionNotSupport);				
				if(!printer.Payment(payment.GetSum(PaymentType.CARD),PaymentType.CARD,paymentCaption, notFiscal)) return;
			}
			if(payment.GetSum(PaymentType.NONCASH) != new Money(0))
			{
				if(version == PrinterStatus.Version.EP01 && checkType == ReceiptType.REFUND)
					throw new FiscalPrinterException(CultureStrings.FunctionNotSupport);
				if(!printer.Payment(payment.GetSum(PaymentType.NONCASH),PaymentType.NONCASH, paymentCaption, notFiscal)) return;
			}
			if(payment.GetSum(PaymentType.CASHLESS) != new Money(0))
			{
				if(version == PrinterStatus.Version.EP01 && checkType == ReceiptType.REFUND)
					throw new FiscalPrinterException(CultureStrings.FunctionNotSupport);
				if(!printer.Payment(payment.GetSum(PaymentType.CASHLESS), PaymentType.CASHLESS, paymentCaption, notFiscal)) return;
			}
			if(payment.GetSum(PaymentType.CASH) != new Money(0))
			{
				if(!printer.Payment(payment.GetSum(PaymentType.CASH),PaymentType.CASH, paymentCaption, notFiscal)) return;
				throw new FiscalPrinterException(CultureStrings.ReceiptCantClose);
			}
		}

		/// <summary>
		/// Left-aligns str1 and right-aligns str2 in a line of exactly maxLen characters with at
		/// least one space between them. Example with maxLen 20 and str2 "12.50": newMaxLen is 14,
		/// so "Total" gets 10 spaces (14-5+1) and the result is 20 characters; an 18-character str1
		/// is cut to 14 and gets one space. A str2 of 20 or more characters makes newMaxLen
		/// negative, and Substring throws.
		/// </summary>
		private string ConcatStrings(string str1, string str2, int maxLen)
		{
			int newMaxLen = maxLen - str2.Length - 1;
			if (str1.Length > newMaxLen)
				str1 = str1.Substring(0, newMaxLen);
			return str1 + new String(' ', newMaxLen - str1.Length + 1) + str2;
		}

		protected string CashierString
		{
			get
			{
				return string.Format("{0}  {1}", CultureStrings.Cashier, cashierName);
			}
		}

		/// <summary>
		/// Splits every comment into chunks of commentLength characters, keeping their order.
		/// Example with length 20: a 45-character string gives count 2+1=3 chunks of 20, 20 and 5
		/// characters. An empty string gives no chunk, and a zero length throws a divide-by-zero
		/// exception.
		/// </summary>
		private string[] TrimComment(string[] comments, int commentLength)
		{
			
			List<string> newComment = new List<string>();
			foreach (string str in comments)
			{
				int count = (str.Length / commentLength) + ((str.Length % commentLength) > 0 ? 1 : 0);
				for (int i = 0; i < count; i++)
				{
					int beginPos = commentLength * i;
					int len = commentLength;
					if (beginPos + len > str.Length)
						len = str.Length - beginPos;
					newComment.Add(str.Substring(beginPos, len));
				}
			}
			return newComment.ToArray();			
		}
		#endregion

		#region IDevice Members

		/// <summary>
		/// Only COM is offered; IsPortSupported checks against this array.
		/// </summary>
		public PortType[] PortTypes
		{
			get
			{
				PortType[] portTypes = new PortType[1];
				portTypes[0] = PortType.COM;
				return portTypes;
			}
		}

		public Port DefaultPort
		{
			get
			{
				return new Port(PortType.COM, 1);
			}
		}

		#endregion

		#region IParameterized Members

		/// <summary>
		/// The getter reports both settings as Yes or No strings. The setter sets a flag true only
		/// when the value equals CultureStrings.Yes exactly, so any other text turns it off.
		/// Unknown keys are ignored, and settings missing from the array keep their value.
		/// </summary>
		public QuaneRen.Globals.Parameter[] Parameters
		{
			get
			{
				List<QuaneRen.Globals.Parameter> parameters = new List<QuaneRen.Globals.Parameter>();
				parameters.Add(
					new QuaneRen.Globals.Parameter((int)SettingsParameter.AddPaymentSums,
					addPaymentSums ? CultureStrings.Yes : CultureStrings.No,
					new string[] { CultureStrings.Yes, CultureStrings.No },
					CultureStrings.AddPaymentSums));

				parameters.Add(
					new QuaneRen.Globals.Parameter((int)SettingsParameter.PrintShortZReport,
					printShortZReport ? CultureStrings.Yes : CultureStrings.No,
					new string[] { CultureStrings.Yes, CultureStrings.No },
					CultureStrings.PrintShortZReport));

				return parameters.ToArray();
			}
			set
			{
				foreach (QuaneRen.Globals.Parameter param in value)
				{
					switch (param.Key)
					{
						case ((int)SettingsParameter.AddPaymentSums):
							addPaymentSums = param.StringValue == CultureStrings.Yes;
							break;
						case ((int)SettingsParameter.PrintShortZReport):
							printShortZReport = param.StringValue == CultureStrings.Yes;
							break;
					}
				}
			}
		}

		#endregion

		#region IPrinter Members

		/// <summary>
		/// Starts a text document through BeginReceipt, so the same open-document and EP01 checks
		/// apply.
		/// </summary>
		public void BeginTextDoc()
		{
			if (!printer.IsOpen)
				throw new FiscalPrinterException( CultureStrings.PrinterNotOpen);
			BeginReceipt(ReceiptType.TEXTDOCUMENT, 0, 0, string.Empty, string.Empty);
		}

		/// <summary>
		/// Prints the opening comments for the chosen type. Non-fiscal and duplicate receipts are
		/// sent as SALE comments. A text document prints nothing yet and only resets the text
		/// buffer and barcode. The state is set after the switch, so any exception leaves the
		/// previous state unchanged.
		/// </summary>
		public void BeginReceipt(ReceiptType type, int cashNum, int systemRecNum, string comment, string recNum)
		{
			if (!printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);

			if (checkOpened)
				throw new FiscalPrinterException(CultureStrings.DocumentAlreadyOpen);

			Log.Write(string.Format(@"Открытие чека: комментарий: {0} тип: {1} номер кассы: {2}, сист.номер чека: {3} фиск.номер: {4}",
				comment, type, cashNum, systemRecNum, recNum),
			Log.MessageType.DEVICE, this); 
			
			// Receipt-type case with no branch below (any value not listed) still marks the
			// document open with no comments printed.
			string cash = CultureStrings.CashNo + cashNum.ToString();
			switch (type)
			{
				case (ReceiptType.SALE):
					printer.Comment(cash, type);
					printer.Comment(comment, type);
					break;
				case (ReceiptType.REFUND):
					printer.Comment(cash, type);
					printer.Comment(CultureStrings.RefundByReceipt + recNum, type);
					printer.Comment(comment, type);
					break;
				case (ReceiptType.DUPLICATE):
					if (version == PrinterStatus.Version.EP01)
						throw new FiscalPrinterException(CultureStrings.FunctionNotSupport);
					printer.Comment(cash, ReceiptType.SALE);
					printer.Comment(CultureStrings.CopyNo + recNum, ReceiptType.SALE);
					printer.Comment(comment, ReceiptType.SALE);
					break;
				case (ReceiptType.SALE_NOT_FISCAL):
					if (version == PrinterStatus.Version.EP01)
						throw new FiscalPrinterException(CultureStrings.FunctionNotSupport);
					printer.Comment(CashierString, ReceiptType.SALE);
					printer.Comment(cash, ReceiptType.SALE);
					// Non-fiscal sales are labelled with the prefix given to Init followed by the
					// system receipt number.
					printer.Comment(recNumberForNoFiscalReceipt + " " + systemRecNum, ReceiptType.SALE);
					printer.Comment(comment, ReceiptType.SALE);
					break;
				case (ReceiptType.REFUND_NOT_FISCAL):
					if (version == PrinterStatus.Version.EP01)
						throw new FiscalPrinterException(CultureStrings.FunctionNotSupport);
					printer.Comment(CashierString, ReceiptType.SALE);
					printer.Comment(cash, ReceiptType.SALE);
					printer.Comment(CultureStrings.RefundByReceipt + recNum, ReceiptType.SALE);
					printer.Comment(comment, ReceiptType.SALE);
					break;
				case (ReceiptType.TEXTDOCUMENT):
					if (version == PrinterStatus.Version.EP01)
						throw new FiscalPrinterException(CultureStrings.FunctionNotSupport);
					textDoc.Clear();
					barcode = null;
					break;
			}
			checkOpened = true;
			checkType = type;
		}

		/// <summary>
		/// Closes a text document and prints it to the control tape as well.
		/// </summary>
		public void EndReceipt()
		{
			EndReceipt(true);
		}

		/// <summary>
		/// Prints the buffered text document and clears checkOpened; it does not check that a
		/// document is open. Without a barcode, the lines go through TransPrint and EndTransPrint.
		/// With a barcode, they are printed as sale comments, then the barcode, and a zero cash
		/// payment with the non-fiscal flag closes the document.
		/// </summary>
		public void EndReceipt(bool printToControlType)
		{
			if (!printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
			
			if (version == PrinterStatus.Version.EP01)
				throw new FiscalPrinterException(CultureStrings.FunctionNotSupport);
			
			// SetNoPrintToControlType is only tried on versions other than EP01, EP02 and EP0502.
			// A DeviceException there is logged and the document is still printed.
			if ((version != PrinterStatus.Version.EP01) && (version != PrinterStatus.Version.EP02) && (version != PrinterStatus.Version.EP0502))
			{
				try
				{
					if (!printToControlType)
						printer.SetNoPrintToControlType();
				}
				catch(DeviceException e)
				{
					Log.Write(e, this);
				}
			}
			if (string.IsNullOrEmpty(barcode))
			{
				foreach (string str in textDoc)
					printer.TransPrint(str);
				printer.EndTransPrint();
			}
			else
			{
				foreach (string str in textDoc)
					printer.Comment(str, ReceiptType.SALE);
				// The device gets at least one comment line before the barcode, even when the
				// document has no text.
				if (!string.IsNullOrEmpty(barcode) && textDoc.Count == 0)
					printer.Comment(string.Empty, ReceiptType.SALE);
				if (!string.IsNullOrEmpty(barcode))
					printer.PrintBarcode(barcode);
				printer.Payment(new Money(0), PaymentType.CASH, string.Empty, true);
				
			}
			checkOpened = false;
		}

		/// <summary>
		/// Closes the open document with the given payment, according to checkType. Duplicates and
		/// non-fiscal receipts with a zero sum are reset instead of paid. Text documents go to
		/// EndReceipt(bool). If the device still reports an open receipt afterwards,
		/// NotCloseRecNotMoney is thrown and checkOpened stays true, so a later Reset or
		/// CancelReceipt is needed.
		/// </summary>
		public void EndReceipt(Money receiptSum, PrinterPayment payment)
		{
			if (!printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
			if (!checkOpened)
				throw new FiscalPrinterException(CultureStrings.DocumentNotOpen);

			Log.Write(@"Закрытие чека",
				Log.MessageType.DEVICE, this); 
			switch (checkType)
			{
				case ReceiptType.SALE:
					PaymentCheck(payment, false);
					break;
				case ReceiptType.REFUND:
					PaymentCheck(payment, false);
					break;
				case ReceiptType.DUPLICATE:
					if (version == PrinterStatus.Version.EP01)
						throw new FiscalPrinterException(CultureStrings.FunctionNotSupport);
					// Reset(false) cancels the order on the device and clears checkOpened when
					// there is nothing to pay.
					if (receiptSum == new Money(0))
						Reset(false);
					else
						PaymentCheck(payment, true);
					break;
				case ReceiptType.SALE_NOT_FISCAL:
					if (version == PrinterStatus.Version.EP01)
						throw new FiscalPrinterException(CultureStrings.FunctionNotSupport);
					if (receiptSum == new Money(0))
						Reset(false);
					else
						PaymentCheck(payment, true);
					break;
				case ReceiptType.REFUND_NOT_FISCAL:
					if (version == PrinterStatus.Version.EP01)
						throw new FiscalPrinterException(CultureStrings.FunctionNotSupport);
					if (receiptSum == new Money(0))
						Reset(false);
					else
						PaymentCheck(payment, true);
					break;
				case ReceiptType.TEXTDOCUMENT:
					EndReceipt();
					break;
			}
			if (printer.SendStatus().RecOpened)
				throw new FiscalPrinterException(CultureStrings.NotCloseRecNotMoney);
			checkOpened = false;
		}

		/// <summary>
		/// Cancels the open order on the device; allowed only while this object has a document
		/// open.
		/// </summary>
		public void CancelReceipt()
		{
			if (!printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
			if (!checkOpened)
				throw new FiscalPrinterException(CultureStrings.DocumentNotOpen);

			printer.ResetOrder();
			checkOpened = false;
		}

		/// <summary>
		/// Lays a template out for a tape whose width is TextDocLineLength characters, with font
		/// ratios of 1 so no size is scaled. Text items go to the text buffer, and a barcode item
		/// replaces any earlier barcode, so the last one wins. Everything is printed by EndReceipt.
		/// A TemplateException is logged and rethrown as DeviceException; other exceptions pass
		/// through unchanged.
		/// </summary>
		public void PrintTemplate(ITemplatePrintInfo template)
		{
			if (!printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
			if (version == PrinterStatus.Version.EP01)
				throw new FiscalPrinterException(CultureStrings.FunctionNotSupport);

			try
			{
				template.IsTape = true;
				template.PrinterType = PrinterType.Facial;
				template.PageSize = new Size(this.Features.TextDocLineLength, 0);

				FontRatio fRatio = new FontRatio();
				fRatio.MediumFontRatio.RatioH = 1;
				fRatio.MediumFontRatio.RatioW = 1;
				fRatio.LargeFontRatio.RatioH = 1;
				fRatio.LargeFontRatio.RatioW = 1;
				template.FontRatio = fRatio;

				// The text document must begin before the pages are read, because BeginReceipt
				// clears textDoc and barcode.
				BeginTextDoc();
				template.CreatePages();
				foreach (ITemplatePrintInfoPage page in template.Pages)
				{
					foreach (ITemplatePrintInfoPageItem item in page.PageItems)
					{
						if (item.PageItemType == PageItemType.TextItem)
							PrintTextLine(item.StringItem);
						else if (item.PageItemType == PageItemType.Barcode)
							barcode = item.StringItem;
					}
				}
				EndReceipt();
			}
			catch (TemplateException e)
			{
				Log.Write(e, this);
				throw new DeviceException(e.Message, e);
			}
		}

		/// <summary>
		/// Logs every item, but cancelled items stop there and reach the printer as nothing. A
		/// refund uses PayMoney, and all other fiscal and non-fiscal types use Sale. The item
		/// discount is sent only when non-zero. Text documents ignore items.
		/// </summary>
		public void PrintReceiptItem(int artCode, string artName, Money unitPrice, Quantity count,
			string unitName, Money cost, string offerName, Money discount, Money recDiscount, TaxGrp taxGrp, int artNum, bool cancelled,
			string barCode, string packName, bool isService = false)
		{
			if (!printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
			if (!checkOpened)
				throw new FiscalPrinterException(CultureStrings.DocumentNotOpen);

            Log.Write(string.Format("Печать позиции чека: код товара: {0} имя: {1} цена: {2} количество: {3} ед.измерения: {4} стоимость: {5} спец.предложение: {6} скидка:\t{7} скидка на чек: {8} налог: {9} номер артикула: {10} отменено: {11}",
                artCode, artName, unitPrice, count, unitName, cost, offerName, discount, recDiscount, taxGrp, artNum, cancelled),
            Log.MessageType.DEVICE, this);

			if (cancelled)
				return;

			string itemName = artName;
			if (printArtCode)
				itemName = string.Format("{0}-{1}", artCode, artName);
			
			// Folds the receipt discount into this item; example: item discount 5 and receipt
			// discount 3 give 8 on the item and 0 for the receipt.
			if(printDiscountEachPosition)
			{
				discount = discount + recDiscount;
				recDiscount = new Money(0);
			}

			switch(checkType)
			{
				case ReceiptType.SALE:
					// The last argument passes whether PrinterOptions.DivideByTaxGroup was set in
					// Init.
					printer.Sale(itemName, taxGrp, unitPrice, count, artNum, ((options & PrinterOptions.DivideByTaxGroup) != 0));
					if (discount != new Money(0))
						printer.ItemDiscount(discount, offerName);
					break;
				case ReceiptType.REFUND:
					printer.PayMoney(itemName, taxGrp, unitPrice, count, artNum, ((options & PrinterOptions.DivideByTaxGroup) != 0));
					if (discount != new Money(0))
                        printer.ItemDiscount(discount, offerName);
					break;
				case ReceiptType.DUPLICATE:
                    printer.Sale(itemName, taxGrp, unitPrice, count, artNum, ((options & PrinterOptions.DivideByTaxGroup) != 0));
					if (discount != new Money(0))
						printer.ItemDiscount(discount, offerName);
					break;
				case ReceiptType.SALE_NOT_FISCAL:
					printer.Sale(itemName, taxGrp, unitPrice, count, artNum, ((options & PrinterOptions.DivideByTaxGroup) != 0)); 
					if (discount != new Money(0))
						printer.ItemDiscount(discount, offerName);
					break;
				case ReceiptType.REFUND_NOT_FISCAL:
					printer.Sale(itemName, taxGrp, unitPrice, count, artNum, ((options & PrinterOptions.DivideByTaxGroup) != 0));
					if (discount != new Money(0))
						printer.ItemDiscount(discount, offerName);
					break;
				case ReceiptType.TEXTDOCUMENT:
					break;
			}
		}

		/// <summary>
		/// Only buffers the line; it reaches paper when EndReceipt(bool) runs, and no open document
		/// is required here.
		/// </summary>
		public void PrintTextLine(string line)
		{
			if (!printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
			textDoc.Add(line);
		}

		/// <summary>
		/// Skipped when discounts are already spread over each position, so the sum is not applied
		/// twice.
		/// </summary>
		public void PrintRecDiscount(Money sum, string discountName)
		{
			if (!printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
			if (printDiscountEachPosition)
				return;
			printer.RecDiscount(sum, discountName);
		}

		public void PrintClientInfo(string clientName)
		{
			if (!printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);

			printer.Comment(CultureStrings.Customer + clientName, ReceiptType.SALE);
		}

		public void PrintBottomComment(string[] comments)
		{
			if (!printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
			// Comments are cut to Const.CommentLineLength characters per line before printing.
			string[] bottomCommentTrimmed = TrimComment(comments, Const.CommentLineLength);
			foreach (string comment in bottomCommentTrimmed)
				printer.Comment(comment, ReceiptType.SALE);
		}

		public void PrintBarcode(string barcode)
		{
			if (version == PrinterStatus.Version.EP01)
				throw new FiscalPrinterException(CultureStrings.FunctionNotSupport);
			if (!printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
			if (!checkOpened)
				throw new FiscalPrinterException(CultureStrings.DocumentNotOpen);
			// Inside a text document the barcode is kept for EndReceipt(bool); otherwise it is
			// printed at once.
			if (checkType == ReceiptType.TEXTDOCUMENT)
				this.barcode = barcode;
			else
				printer.PrintBarcode(barcode);
		}

		public string SerialNum
		{
			get
			{
				if (!printer.IsOpen)
					throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);

				Log.Write(@"Получение серийного номера",
						Log.MessageType.DEVICE, this); 
				
				PrinterStatus status = printer.SendStatus();
				return status.SerialNum;
			}
		}

		/// <summary>
		/// The driver's receipt counter holds the last number, so the next one adds one; example:
		/// 41 gives "42".
		/// </summary>
		public string NextRecNum
		{
			get
			{
				if (!printer.IsOpen)
					throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);

				return (printer.GetNumbersInfo(NumbersType.recNumber) + 1).ToString();
			}
		}

		/// <summary>
		/// The Z-report counter holds the next number, as NextZRepNum shows, so the last one
		/// subtracts one; example: 12 gives "11".
		/// </summary>
		public string LastZRepNum
		{
			get
			{
				if (!printer.IsOpen)
					throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);

				return (printer.GetNumbersInfo(NumbersType.ZRepNumber) - 1).ToString();
			}
		}

		public bool SessionOpened
		{
			get
			{
				if (!printer.IsOpen)
					throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);

				Log.Write(@"Получение информации об открытии смены",
						Log.MessageType.DEVICE, this); 
				
				PrinterStatus status = printer.SendStatus();

				return status.SessionOpened;
			}
		}

		/// <summary>
		/// The setter stores the name locally and sends it to the device; CashierString uses the
		/// stored value for non-fiscal receipts.
		/// </summary>
		public string CashierName
		{
			get
			{
				if (!printer.IsOpen)
					throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);

				return cashierName;
			}
			set
			{
				if (!printer.IsOpen)
					throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
				cashierName = value;
				printer.SetCashier(cashierName);
			}
		}

		public DateTime PrinterTime
		{
			get
			{
				if (!printer.IsOpen)
					throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);

				return printer.GetDateTime();
			}
			// The date is written only when the calendar day differs, and the time is always
			// written.
			set
			{
				if (!printer.IsOpen)
					throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);

				DateTime lastDateTime = printer.GetDateTime();
				if (lastDateTime.Date != value.Date)
					printer.SetDate(value);
				printer.SetTime(value);
			}
		}

		public string LastRecNum
		{
			get
			{
				if (!printer.IsOpen)
					throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);

				return printer.GetNumbersInfo(NumbersType.recNumber).ToString();
			}
		}

		public string NextRefRecNum
		{
			get
			{
				if (!printer.IsOpen)
					throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);

				return (printer.GetNumbersInfo(NumbersType.recRefundNumber) + 1).ToString();
			}
		}

		public string LastRefRecNum
		{
			get
			{
				if (!printer.IsOpen)
					throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);

				return printer.GetNumbersInfo(NumbersType.recRefundNumber).ToString();
			}
		}

		/// <summary>
		/// Always false, after the open-port check.
		/// </summary>
		public bool DemoMode
		{
			get
			{
				if (!printer.IsOpen)
					throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
				return false;
			}
		}

		public bool FiscalMode
		{
			get
			{
				if (!printer.IsOpen)
					throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);

				Log.Write(@"Получение информации о фискализации принтера",
						Log.MessageType.DEVICE, this); 
				PrinterStatus status = printer.SendStatus();
				return status.FiscalMode;
			}
		}

		public bool IsOpened
		{
			get
			{
				return printer.IsOpen;
			}
		}

		public string NextZRepNum
		{
			get
			{
				if (!printer.IsOpen)
					throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);

				return printer.GetNumbersInfo(NumbersType.ZRepNumber).ToString();
			}
		}

		public string DeviceName
		{
			get
			{
				return "A8C521FB-5FC1-4ca0-B412-E0FEC21EF19E";
			}
		}

		public string DeviceFriendlyName
		{
			get
			{
				return CultureStrings.DeviceFriendlyName;
			}
		}

		public Hashtable Taxes
		{
			get
			{
				if (!printer.IsOpen)
					throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);

				return printer.GetTaxRates();
			}
			set
			{
				if (!printer.IsOpen)
					throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
				printer.SetTaxRates(value); 
			}
		}

		/// <summary>
		/// Values are those set by Open; before any Open the getter throws because the port is
		/// closed.
		/// </summary>
		public PrinterFeatures Features
		{
			get
			{
				if (!printer.IsOpen)
					throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
				return this.features;
			}
		}

		/// <summary>
		/// The number argument is not used; the driver prints its own copy.
		/// </summary>
		public void PrintRecCopy(int? number)
		{
			if (!printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
			printer.PrintCopy();
		}

		/// <summary>
		/// Prints a comment line and closes it with a zero cash payment as a fiscal document.
		/// </summary>
		public void PrintNullRec()
		{
			if (!printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
            printer.Comment(CultureStrings.NullReceipt, ReceiptType.SALE);
			printer.Payment(new Money(0), PaymentType.CASH, "", false);
		}

		public void OpenDrawer()
		{
			if (!printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
			printer.OpenDrawer();
		}

		public void Feed()
		{
			if (!printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
			printer.Feed();
		}

		/// <summary>
		/// Only the Money sum is sent to the driver; the currency arguments are ignored, the same
		/// as in CashOut.
		/// </summary>
		public void CashIn(Money sum, decimal currencySum = 0, int currencyId = -1)
		{
			if (!printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
			printer.CashIn(sum);
		}

		public void CashOut(Money sum, decimal currencySum = 0, int currencyId = -1)
		{
			if (!printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
			printer.CashOut(sum);
		}

		public Money CashSum
		{
			get
			{
				if (!printer.IsOpen)
					throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
				return printer.GetBox();
			}
		}

		/// <summary>
		/// Z reports follow the PrintShortZReport setting; saved-sales reports are also handled;
		/// other report types do nothing.
		/// </summary>
		public void PrintReport(ReportType reportType, DateTime beginDate, DateTime endDate)
		{
			if (!printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);

			if (reportType == ReportType.Z_REPORT)
			{
				if (printShortZReport)
					printer.PrintZReportShort(beginDate, endDate);
				else
					printer.PrintZReport(beginDate, endDate);
			}
			if(reportType == ReportType.SAVED_SALES_REPORT)
					printer.PrintSavedSalesReport(beginDate, endDate);
		}

		/// <summary>
		/// Only Z reports by number range are handled; other types do nothing.
		/// </summary>
		public void PrintReport(ReportType reportType, int beginNum, int endNum)
		{
			if (!printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
			if (reportType == ReportType.Z_REPORT)
				printer.PrintZReport(beginNum, endNum);
		}

		/// <summary>
		/// Article, X and Z reports are handled; other types do nothing.
		/// </summary>
		public void PrintReport(ReportType reportType)
		{
			if (!printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
			switch (reportType)
			{
				case ReportType.ARTICLE_REPORT:
					printer.PrintArtReport();
					break;
				case ReportType.X_REPORT:
					printer.PrintXReport();
					break;
				case ReportType.Z_REPORT:
					printer.PrintZReport();
					break;
			}
		}

		/// <summary>
		/// Connects, then reads the status once to learn the version and fill the features.
		/// Versions not listed get only the common flags. A Session24HoursException is logged and
		/// the port stays open, with version and features left as they were. Any other
		/// DeviceException logs, disconnects and rethrows.
		/// </summary>
		public void Open(Port port)
		{
			if (printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterAlreadyOpen);
			printer.Connect(port);
			try
			{
				this.version = printer.SendStatus().SoftVersion;
				switch (this.version)
				{
					case PrinterStatus.Version.EP01:
						features.OnlineMode = true;
						features.MaxRecItemCount = 500;
						features.TextDocLineLength = 37;
						features.PrintNonFiscalDoc = false;
						features.RefundCashless = false;
						break;
					case PrinterStatus.Version.EP02:
					case PrinterStatus.Version.EP05:
					case PrinterStatus.Version.EP0501:
					case PrinterStatus.Version.EP05AR:
						features.OnlineMode = true;
						features.MaxRecItemCount = 500;
						features.TextDocLineLength = 37;
						features.PrintNonFiscalDoc = true;
						features.RefundCashless = true;
						break;
					case PrinterStatus.Version.EP0502:
						features.OnlineMode = true;
						features.MaxRecItemCount = 500;
						features.TextDocLineLength = 37;
						features.PrintNonFiscalDoc = true;
						features.RefundCashless = true;
						features.PrintSavedSalesReport = true;
						break;
				}
				features.PrintCommentsInCheck = true;
				features.PrintCheckCopy = true;
				features.CashBoxControl = true;
				features.ArtRegistration = true;
				features.SeparateRecCounters = true;
				features.PaymentSumControl = true;
				features.SetTaxes = true;
				// The display width shown to callers matches the 20 characters used by
				// ConcatStrings.
				features.DisplayLen = displayLen;
			}
			catch (Session24HoursException e)
			{
				Log.Write(e, this);
			}
			catch (DeviceException e)
			{
				Log.Write(e, this);
				printer.Disconnect();
				throw;
			}
		}

		/// <summary>
		/// The deviceVersion argument is ignored; the version is always read from the device.
		/// </summary>
		public void Open(Port port, string deviceVersion)
		{
			this.Open(port);
		}

		public void Close()
		{
			printer.Disconnect();
		}

        /// <summary>
        /// Stores options and non-fiscal labels, then aligns the device with the options and writes
        /// header and footer lines. CplInd and CplOnline are sent only when the device's current
        /// flag differs from the wanted one, and CplOnline is not sent on EP01. The firstHeader and
        /// endFooter arrays are not read here.
        /// </summary>
        public void Init(string[] header, string[] footer,
			string[] firstHeader, string[] endFooter, 
			string recNumberForNoFiscalReceipt, string recNumberForNoFiscalRefundReceipt, PrinterOptions options)
		{
			if (!printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
			this.options = options;
			
			this.recNumberForNoFiscalReceipt = recNumberForNoFiscalReceipt;
			this.recNumberForNoFiscalRefundReceipt = recNumberForNoFiscalRefundReceipt;

			PrinterStatus status = printer.SendStatus();
			if (status.DontDisplayRecSum != ((options & PrinterOptions.DontDisplayRecSum) != 0))
				printer.CplInd();

			printArtCode = ((options & PrinterOptions.PrintArtCode) != 0);
			printDiscountEachPosition = ((options & PrinterOptions.PrintDiscountEachPosition) != 0);

            if (status.SoftVersion != PrinterStatus.Version.EP01 && status.OnlineMode != ((options & PrinterOptions.OnlineMode) != 0))
				printer.CplOnline();

			for (int i = 0; i < 3; i++)
			{
				string str1 = header.Length > i ? header[i] : "";
				string str2 = footer.Length > i ? footer[i] : "";
				if (i == 0)
				{
					if (header.Length > 0)
						printer.SetString(str1, 0);
					if (footer.Length > 0)
						printer.SetString(str2, 1);
				}
				else if (status.SoftVersion == PrinterStatus.Version.EP05 || status.SoftVersion == PrinterStatus.Version.EP0502)
				{
					if (header.Length > 0)
						printer.SetString(str1, i + 1);
					if (footer.Length > 0)
						printer.SetString(str2, i + 3);
				}
			}
		}

		/// <summary>
		/// Brings the device back to idle. It cancels an open receipt and, except on EP01, ends an
		/// open non-fiscal print. It then clears checkOpened whatever the device reported; the
		/// reconnect flag is not used.
		/// </summary>
		public void Reset(bool reconnect)
		{
			if (!printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);

			if (printer.SendStatus().RecOpened)
				printer.ResetOrder();
			if(version != PrinterStatus.Version.EP01)
				if (printer.SendStatus().NoFiscalOpened)
					printer.EndTransPrint();
			checkOpened = false;
		}

		/// <summary>
		/// The bitmap is loaded only while no session is open; otherwise nothing happens and no
		/// error is raised. Any exception, including from the status query, is logged and wrapped
		/// in FiscalPrinterException.
		/// </summary>
		public void SetLogo(Bitmap bmp)
		{
			if (!printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
			try
			{
				if (!SessionOpened)
					printer.LoadBMP(bmp);
			}
			catch (Exception e)
			{
				Log.Write(e);
				throw new FiscalPrinterException(e.Message, e);
			}
		}

		/// <summary>
		/// Upper display line shows the receipt sum and lower line the change, each padded to
		/// displayLen by ConcatStrings.
		/// </summary>
		public void ShowPaymentInfo(Money recSum, string recSumHint, Money changeSum, string changeSumHint)
		{
			if (!printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
			printer.Display(ConcatStrings(recSumHint, recSum.ToString("F"), displayLen), true);
			printer.Display(ConcatStrings(changeSumHint, changeSum.ToString("F"), displayLen), false);
		}

		public void ShowItemInfo(string itemName, Quantity itemCount, Money itemCost, Money recSum)
		{
			if (!printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
			printer.Display(ConcatStrings(itemName.ToString(), itemCount.ToString(), displayLen), true);
			printer.Display(ConcatStrings(itemCost.ToString("F"), recSum.ToString("F"), displayLen), false);
		}

		public void ClearDisplay()
		{
			if (!printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
			printer.Display("", true);
			printer.Display("", false);
		}

		public void ShowDisplayLine(string line, DisplayLineType displayLineType)
		{
			if (!printer.IsOpen)
				throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
			// DISP1 maps to the upper line and DISP2 to the lower; other values are ignored.
			switch (displayLineType)
			{
				case DisplayLineType.DISP1:
					printer.Display(line, true);
					break;
				case DisplayLineType.DISP2:
					printer.Display(line, false);
					break;
			}
		}

		public Money SalesSum
		{
			get
			{
				if (!printer.IsOpen)
					throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
				return printer.GetSalesSum();
			}
		}

		public Money RefundSum
		{
			get
			{
				if (!printer.IsOpen)
					throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
				return printer.GetRefundSum();
			}
		}

		/// <summary>
		/// With AddPaymentSums on, the driver's tax string and payment string are joined with a
		/// semicolon, for example "&lt;tax sums&gt;;&lt;payment sums&gt;".
		/// </summary>
		public string SalesSumByTax
		{
			get
			{
				if (!printer.IsOpen)
					throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
				if (!addPaymentSums)
					return printer.GetSalesSumByTax();
				return printer.GetSalesSumByTax() + ";" + printer.GetSalesSumByPayment();
			}
		}

		public string RefundSumByTax
		{
			get
			{
				if (!printer.IsOpen)
					throw new FiscalPrinterException(CultureStrings.PrinterNotOpen);
				if (!addPaymentSums)
					return printer.GetRefundSumByTax();
				return printer.GetRefundSumByTax() + ";" + printer.GetRefundSumByPayment();
			}
		}

		public QuaneRen.Globals.Parameter[] GetParameters(PortType portType) { return this.Parameters; }

		public QuaneRen.Globals.Parameter[] GetDefaultParameters(PortType portType) { return this.GetParameters(portType); }
		#endregion

		/// <summary>
		/// Scans PortTypes, so only COM returns true.
		/// </summary>
		public bool IsPortSupported(PortType portType)
		{
			foreach (PortType type in PortTypes)
				if (type == portType)
					return true;
			return false;
		}

		#region IFiscalPrinter Members

		private List<PrinterCurrency> currencies = new List<PrinterCurrency>();
		private Money minMoney = new Money(1);
		private byte decimalPlaceMoney = 2;

		/// <summary>
		/// Opening the work day needs no command on this device and does nothing.
		/// </summary>
		public void OpenWorkDay()
		{
		}

		public void PrintReceiptItem(PrinterReceiptItem item)
		{
			PrintReceiptItem(item.ArtCode, item.ArtName, item.UnitPrice, item.Count, item.UnitName, item.Cost, item.OfferName,
				item.Discount, item.RecDiscount, item.TaxGrp, item.ArtNum, item.Cancelled, item.BarCode, item.PackName,
				item.ItemType == ReceiptItemType.Service);
		}

		// Копию чека принтер только печатает (PrintRecCopy), прочитать её нельзя.
		public string ReadRecCopy(int? number)
		{
			throw new FiscalPrinterException(CultureStrings.FunctionNotSupport);
		}

		public void PrintExtReport(int reportId, object parameters)
		{
			throw new FiscalPrinterException(CultureStrings.FunctionNotSupport);
		}

		/// <summary>
		/// currencyId is ignored; example: a DecimalAmount of 12345 returns 123.45.
		/// </summary>
		public decimal GetCashSum(int currencyId)
		{
			// сумма в ящике в рублях (Money хранит копейки)
			return CashSum.DecimalAmount / 100;
		}

		/// <summary>
		/// Payment type names are not configurable here, so the call is accepted and ignored, as is
		/// SetAdditionalPayment.
		/// </summary>
		public void SetPaymentTypes(Dictionary<PaymentType, string> paymentTypes)
		{
		}

		public void SetAdditionalPayment(Dictionary<PaymentType, bool> paymentsAdditional)
		{
		}

		public List<PrinterCurrency> Currencies
		{
			get { return currencies; }
			set { currencies = value; }
		}

		public Money MinMoney
		{
			get { return minMoney; }
			set { minMoney = value; }
		}

		public byte DecimalPlaceMoney
		{
			get { return decimalPlaceMoney; }
			set { decimalPlaceMoney = value; }
		}

		public bool IsSknoConnectServer
		{
			get { return false; }
		}

		public void SetOrder(PrinterOrderInfo orderInfo)
		{
			throw new FiscalPrinterException(CultureStrings.FunctionNotSupport);
		}

		public void BillOrder(int orderNum)
		{
			throw new FiscalPrinterException(CultureStrings.FunctionNotSupport);
		}

		public void CreateClientWithdraw(Money sum)
		{
			throw new FiscalPrinterException(CultureStrings.FunctionNotSupport);
		}

		// Принтер не ищет чеки: чек по штрихкоду не подтверждается, номер пустой.
		public string FindReceipt(ReceiptType type, string receiptBarcode, out string fiscalNumber)
		{
			fiscalNumber = string.Empty;
			return string.Empty;
		}

		/// <summary>
		/// The unc argument is dropped and the receipt begins as in the five-argument overload.
		/// </summary>
		public void BeginReceipt(ReceiptType type, int cashNum, int systemRecNum, string comment, string recNum, string unc)
		{
			BeginReceipt(type, cashNum, systemRecNum, comment, recNum);
		}

		// Фискального идентификатора чека у принтера нет: возвращается пустой, номер - последний номер чека.
		public string EndReceipt(Money receiptSum, PrinterPayment payment, out string recNumber)
		{
			EndReceipt(receiptSum, payment);
			recNumber = LastRecNum;
			return string.Empty;
		}

		/// <summary>
		/// Only the pack count is compared with MaxRecItemCount, 500 for every version listed in
		/// Open; units and si are ignored.
		/// </summary>
		public bool CheckSizeReceipt(int packs, int units, int si)
		{
			return packs <= Features.MaxRecItemCount;
		}

		#endregion
	}
}
