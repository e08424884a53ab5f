using System;
using System.Collections;
using System.Collections.Generic;
using QuaneRen.Devices;
using QuaneRen.Globals;
using QuaneRen.Globals.License;
using QuaneRen.Globals.Units;

namespace QuaneRen.Devices.Printers.Datecs
{
    /// <summary>
    /// Драйвер фискального принтера Datecs FP-3530T:
    /// чеки с продажей по PLU, отчёты, внесение/выплата, дисплей покупателя.
    /// </summary>
    public class Datecs3530T : IFiscalPrinter, IDevice
    {
        private enum SettingsParameter
        {
            Baudrate = 1
        }

        private DatecsProtocol3530T printer = new DatecsProtocol3530T();
        protected PrinterFeatures features = new PrinterFeatures();
        protected uint baudrate = 9600;
        protected bool useLicense;                                  // драйвер работает только по лицензии

        private string cashierName = "";
        private bool checkOpened;
        private ReceiptType checkType;
        private Money noFiscalSum = new Money(0);
        private List<PrinterCurrency> currencies = new List<PrinterCurrency>();
        private Money minMoney = new Money(1);
        private byte decimalPlaceMoney = 2;

        public Datecs3530T()
        {
            InitFeatures();
        }

        protected virtual DatecsProtocol Printer
        {
            get { return printer; }
        }

        protected virtual DatecsProtocol3530T Printer3530T
        {
            get { return printer; }
        }

        protected virtual void InitFeatures()
        {
            features.OnlineMode = false;
            features.MaxRecItemCount = 500;
            features.TextDocLineLength = 30;
            features.PrintNonFiscalDoc = true;
            features.RefundCashless = true;
            features.PrintCommentsInCheck = true;
            features.PrintCheckCopy = true;
            features.CashBoxControl = true;
            features.ArtRegistration = true;
            features.SeparateRecCounters = false;
            features.PaymentSumControl = false;
            features.SetTaxes = true;
            features.DisplayLen = 20;
        }

        /// <summary>
        /// Лицензия проверяется менеджером лицензий (057): без действующей лицензии порт
        /// закрывается и принтер не открывается.
        /// </summary>
        protected void CheckLicense()
        {
            if (!useLicense)
                return;
            if (new MPLicenseEx().GetValidLicProviders().Length == 0)
            {
                Close();
                throw new FiscalPrinterException(DatecsStrings.GetString(10));
            }
        }

        private void CheckOpened()
        {
            if (!IsOpened)
                throw new FiscalPrinterException(DatecsStrings.GetString(17));
        }

        private void CheckDocument()
        {
            CheckOpened();
            if (!checkOpened)
                throw new FiscalPrinterException(DatecsStrings.GetString(12));
        }

        private bool IsFiscal
        {
            get { return checkType == ReceiptType.Sale || checkType == ReceiptType.Refund; }
        }

        #region IDevice Members
        public virtual string DeviceName
        {
            get { return "6B0E3D52-7A41-4C8F-9E2B-3530D4A7C1F0"; }
        }

        public virtual string DeviceFriendlyName
        {
            get { return DatecsStrings.GetString(47); }
        }

        public Port DefaultPort
        {
            get { return new Port(PortType.COM, 1); }
        }

        public PortType[] PortTypes
        {
            get { return new PortType[] { PortType.COM }; }
        }

        public Parameter[] Parameters
        {
            get
            {
                return new Parameter[] { new Parameter((int)SettingsParameter.Baudrate, (int)baudrate,
                    new int[] { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 }, "Baudrate") };
            }
            set
            {
                foreach (Parameter p in value)
                    if (p.Key == (int)SettingsParameter.Baudrate)
                        baudrate = (uint)p.IntValue;
            }
        }

        public virtual void Open(Port port)
        {
            Printer.Connect(port, baudrate);
            Printer.GetStatus();
            InitFeatures();
            CheckLicense();
        }

        public void Open(Port port, string deviceVersion)
        {
            Open(port);
        }

        public void Close()
        {
            Printer.Disconnect();
            checkOpened = false;
        }

        public bool IsOpened
        {
            get { return Printer.IsConnected; }
        }

        public Parameter[] GetParameters(PortType portType)
        {
            return Parameters;
        }

        public Parameter[] GetDefaultParameters(PortType portType)
        {
            return GetParameters(portType);
        }

        public bool IsPortSupported(PortType portType)
        {
            return portType == PortType.COM;
        }
        #endregion

        #region Чеки
        /// <summary>
        /// Сбрасывает открытый принтером документ (после сбоя связи).
        /// </summary>
        public void Reset(bool reconnect)
        {
            CheckOpened();
            Printer.GetStatus();
            if (Printer.FiscalReceiptOpened)
                Printer.CancelReceipt();
            if (Printer.NonFiscalReceiptOpened)
                Printer.CloseNonFiscalReceipt();
            checkOpened = false;
        }

        public void Init(string[] header, string[] footer, string[] firstHeader, string[] endFooter,
            string recNumberForNoFiscalReceipt, string recNumberForNoFiscalRefundReceipt, PrinterOptions options)
        {
            CheckOpened();
            Printer.SetHeaderFooter(header, footer);
        }

        public void OpenWorkDay()
        {
        }

        public void BeginReceipt(ReceiptType type, int cashNum, int systemRecNum, string comment, string recNum)
        {
            CheckOpened();
            switch (type)
            {
                case ReceiptType.Sale:
                    Printer.OpenFiscalReceipt(cashNum);
                    break;
                case ReceiptType.Refund:
                    Printer.OpenRefundReceipt(cashNum);
                    break;
                case ReceiptType.Copy:
                case ReceiptType.NoFiscalSale:
                case ReceiptType.NoFiscalRefund:
                case ReceiptType.TextDoc:
                    Printer.OpenNonFiscalReceipt();
                    break;
                default:
                    throw new FiscalPrinterException(DatecsStrings.GetString(11));
            }
            checkOpened = true;
            checkType = type;
            noFiscalSum = new Money(0);
            if (!string.IsNullOrEmpty(comment))
                PrintTextLine(comment);
        }

        public void BeginReceipt(ReceiptType type, int cashNum, int systemRecNum, string comment, string recNum, string unc)
        {
            BeginReceipt(type, cashNum, systemRecNum, comment, recNum);
        }

        public void BeginTextDoc()
        {
            BeginReceipt(ReceiptType.TextDoc, 0, 0, "", "");
        }

        public void PrintReceiptItem(int artCode, string artName, Money unitPrice, Quantity count, string unitName, Money cost,
            string offerName, Money discount, Money recDiscount, TaxGrp taxGrp, int artNum, bool cancelled,
            string barCode, string packName, bool isService = false)
        {
            CheckDocument();
            if (cancelled)
                return;
            if (IsFiscal)
            {
                Printer3530T.RegisterArt(artName, unitPrice, count, taxGrp, true, artNum);
                Printer3530T.SellArt(artNum, count, discount + recDiscount);
            }
            else
            {
                Printer.PrintNonFiscalText(artName);
                Printer.PrintNonFiscalText(string.Format("{0} x {1} = {2}", count.ToString("F"), unitPrice.ToString("F"), (cost - discount - recDiscount).ToString("F")));
                noFiscalSum = noFiscalSum + cost - discount - recDiscount;
            }
        }

        public void PrintReceiptItem(PrinterReceiptItem item)
        {
            PrintReceiptItem(item.ArtCode, item.ArtName, item.UnitPrice, item.Count, item.UnitName, item.Cost, item.OfferName,
                item.Discount, item.RecDiscount, item.TaxGrp, item.ArtNum, item.Cancelled, item.BarCode, item.PackName,
                item.ItemType == ReceiptItemType.Service);
        }

        public void PrintRecDiscount(Money sum, string discountName)
        {
            CheckDocument();
            if (IsFiscal && sum != new Money(0))
                Printer.SubTotalDiscount(sum);
        }

        public void PrintTextLine(string line)
        {
            CheckDocument();
            if (IsFiscal)
                Printer.PrintFiscalText(line);
            else
                Printer.PrintNonFiscalText(line);
        }

        public void PrintBottomComment(string[] comments)
        {
            foreach (string comment in comments)
                PrintTextLine(comment);
        }

        public void PrintClientInfo(string clientName)
        {
            PrintTextLine(clientName);
        }

        public void PrintBarcode(string barcode)
        {
            throw new FiscalPrinterException(DatecsStrings.GetString(11));
        }

        public void PrintTemplate(Globals.TemplatePrintInfo.ITemplatePrintInfo template)
        {
            try
            {
                template.IsTape = true;
                template.PrinterType = Globals.TemplatePrintInfo.PrinterType.Dot;
                template.PageSize = new System.Drawing.Size(features.TextDocLineLength, 0);
                BeginTextDoc();
                template.CreatePages();
                foreach (Globals.TemplatePrintInfo.ITemplatePrintInfoPage page in template.Pages)
                    foreach (Globals.TemplatePrintInfo.ITemplatePrintInfoPageItem pageItem in page.PageItems)
                        if (pageItem.PageItemType == Globals.TemplatePrintInfo.PageItemType.String)
                            PrintTextLine(pageItem.StringItem);
                EndReceipt();
            }
            catch (Globals.TemplateException ex)
            {
                Log.Write(ex, this);
                throw new DeviceException(ex.Message, ex);
            }
        }

        public void EndReceipt()
        {
            EndReceipt(true);
        }

        /// <summary>
        /// Фискальный чек без указания оплаты закрывается оплатой наличными всей суммы.
        /// </summary>
        public void EndReceipt(bool printToControlType)
        {
            CheckDocument();
            if (IsFiscal)
            {
                Printer.PayTotal();
                Printer.CloseFiscalReceipt();
            }
            else
                Printer.CloseNonFiscalReceipt();
            checkOpened = false;
        }

        public void EndReceipt(Money receiptSum, PrinterPayment payment)
        {
            CheckDocument();
            if (IsFiscal)
            {
                foreach (PaymentType type in new PaymentType[] { PaymentType.Card, PaymentType.Check, PaymentType.Credit, PaymentType.Cash })
                    if (payment.GetSum(type) != new Money(0))
                        Printer.Payment(type, payment.GetSum(type));
                Printer.CloseFiscalReceipt();
            }
            else
            {
                Printer.PrintNonFiscalText(new string('-', features.TextDocLineLength));
                Printer.PrintNonFiscalText(noFiscalSum.ToString("F"));
                Printer.CloseNonFiscalReceipt();
            }
            checkOpened = false;
        }

        public string EndReceipt(Money receiptSum, PrinterPayment payment, out string recNumber)
        {
            EndReceipt(receiptSum, payment);
            recNumber = LastRecNum;
            return string.Empty;
        }

        public void CancelReceipt()
        {
            CheckDocument();
            if (IsFiscal)
                Printer.CancelReceipt();
            else
                Printer.CloseNonFiscalReceipt();
            checkOpened = false;
        }

        public void PrintNullRec()
        {
            CheckOpened();
            Printer.OpenFiscalReceipt(1);
            Printer.PayTotal();
            Printer.CloseFiscalReceipt();
        }

        public virtual void PrintRecCopy()
        {
            CheckOpened();
            Printer.MakeReceiptCopy();
        }

        public void PrintRecCopy(int? number)
        {
            PrintRecCopy();
        }

        public string ReadRecCopy(int? number)
        {
            throw new FiscalPrinterException(DatecsStrings.GetString(11));
        }

        public string FindReceipt(ReceiptType type, string receiptBarcode, out string fiscalNumber)
        {
            fiscalNumber = string.Empty;
            return string.Empty;
        }

        public bool CheckSizeReceipt(int packs, int units, int si)
        {
            return packs <= features.MaxRecItemCount;
        }

        public void SetOrder(PrinterOrderInfo orderInfo)
        {
            throw new FiscalPrinterException(DatecsStrings.GetString(11));
        }

        public void BillOrder(int orderNum)
        {
            throw new FiscalPrinterException(DatecsStrings.GetString(11));
        }

        public void CreateClientWithdraw(Money sum)
        {
            throw new FiscalPrinterException(DatecsStrings.GetString(11));
        }
        #endregion

        #region Отчёты, деньги
        public void PrintReport(ReportType reportType)
        {
            CheckOpened();
            switch (reportType)
            {
                case ReportType.XReport:
                    Printer.DailyReport(false);
                    break;
                case ReportType.ZReport:
                    Printer.DailyReport(true);
                    break;
                case ReportType.ArtReport:
                    Printer.ReportPLU();
                    break;
                default:
                    throw new FiscalPrinterException(DatecsStrings.GetString(11));
            }
        }

        public void PrintReport(ReportType reportType, int beginNum, int endNum)
        {
            CheckOpened();
            Printer.ReportByNumbers(beginNum, endNum);
        }

        public void PrintReport(ReportType reportType, DateTime beginDate, DateTime endDate)
        {
            CheckOpened();
            Printer.ReportByDates(beginDate, endDate);
        }

        public void PrintExtReport(int reportId, object parameters)
        {
        }

        public void CashIn(Money sum, decimal currencySum = 0, int currencyId = -1)
        {
            CheckOpened();
            Printer.CashInOut(sum);
        }

        public void CashOut(Money sum, decimal currencySum = 0, int currencyId = -1)
        {
            CheckOpened();
            Printer.CashInOut(new Money(0) - sum);
        }

        public decimal GetCashSum(int currencyId)
        {
            return CashSum.DecimalAmount / 100;
        }

        public Money CashSum
        {
            get { CheckOpened(); return Printer.GetDrawerSum(); }
        }

        private Money Total(string[] sums)
        {
            Money total = new Money(0);
            foreach (string sum in sums)
                total = total + ParseMoney(sum);
            return total;
        }

        private static Money ParseMoney(string sum)
        {
            return new Money(decimal.Parse(sum, System.Globalization.CultureInfo.InvariantCulture) * 100);
        }

        public Money SalesSum
        {
            get { CheckOpened(); return Total(Printer.GetDailySums(false)); }
        }

        public Money RefundSum
        {
            get { CheckOpened(); return Total(Printer.GetDailySums(true)); }
        }

        public string SalesSumByTax
        {
            get { CheckOpened(); return string.Join(";", Printer.GetDailySums(false)); }
        }

        public string RefundSumByTax
        {
            get { CheckOpened(); return string.Join(";", Printer.GetDailySums(true)); }
        }

        public void OpenDrawer()
        {
            CheckOpened();
            Printer.OpenDrawer();
        }

        public void Feed()
        {
            CheckOpened();
            Printer.PaperFeed(1);
        }

        public void SetLogo(System.Drawing.Bitmap bmp)
        {
        }

        public void SetPaymentTypes(Dictionary<PaymentType, string> paymentTypes)
        {
        }

        public void SetAdditionalPayment(Dictionary<PaymentType, bool> paymentsAdditional)
        {
        }
        #endregion

        #region Дисплей
        private string Fit(string line)
        {
            return line.Length > features.DisplayLen ? line.Substring(0, features.DisplayLen) : line;
        }

        public void ShowItemInfo(string itemName, Quantity itemCount, Money itemCost, Money recSum)
        {
            CheckOpened();
            Printer.ShowDisplayLine(Fit(itemName), true);
            Printer.ShowDisplayLine(Fit(string.Format("{0} x {1}", itemCount.ToString("F"), itemCost.ToString("F"))), false);
        }

        public void ShowPaymentInfo(Money recSum, string recSumHint, Money changeSum, string changeSumHint)
        {
            CheckOpened();
            Printer.ShowDisplayLine(Fit(string.Format("{0} {1}", recSumHint, recSum.ToString("F"))), true);
            Printer.ShowDisplayLine(Fit(string.Format("{0} {1}", changeSumHint, changeSum.ToString("F"))), false);
        }

        public void ShowDisplayLine(string line, DisplayLineType displayLineType)
        {
            CheckOpened();
            Printer.ShowDisplayLine(Fit(line), displayLineType == DisplayLineType.Top);
        }

        public void ClearDisplay()
        {
            CheckOpened();
            Printer.ClearDisplay();
        }
        #endregion

        #region Свойства
        public string CashierName
        {
            get { return cashierName; }
            set { cashierName = value; }
        }

        public Hashtable Taxes
        {
            get { CheckOpened(); return Printer.GetCurrentTaxRates(); }
            set { CheckOpened(); Printer.SetTaxRates(value); }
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

        public DateTime PrinterTime
        {
            get { CheckOpened(); return Printer.GetDateTime(); }
            set { CheckOpened(); Printer.SetDateTime(value); }
        }

        public PrinterFeatures Features
        {
            get { return features; }
        }

        public bool FiscalMode
        {
            get { CheckOpened(); Printer.GetStatus(); return Printer.Fiscalized; }
        }

        public bool DemoMode
        {
            get { return false; }
        }

        /// <summary>
        /// Смена открывается первым чеком: открыта, если за день есть продажи или возвраты.
        /// </summary>
        public bool SessionOpened
        {
            get { return SalesSum != new Money(0) || RefundSum != new Money(0); }
        }

        public bool IsSknoConnectServer
        {
            get { return false; }
        }

        public string SerialNum
        {
            get { CheckOpened(); return Printer.GetSerialNumber(); }
        }

        public string LastZRepNum
        {
            get { CheckOpened(); return Printer.GetLastFiscalClosure().ToString(); }
        }

        public string NextZRepNum
        {
            get { CheckOpened(); return (Printer.GetLastFiscalClosure() + 1).ToString(); }
        }

        public string LastRecNum
        {
            get { CheckOpened(); return Printer.GetLastReceiptNumber().ToString(); }
        }

        public string NextRecNum
        {
            get { CheckOpened(); return (Printer.GetLastReceiptNumber() + 1).ToString(); }
        }

        public string LastRefRecNum
        {
            get { return LastRecNum; }
        }

        public string NextRefRecNum
        {
            get { return NextRecNum; }
        }
        #endregion
    }
}
