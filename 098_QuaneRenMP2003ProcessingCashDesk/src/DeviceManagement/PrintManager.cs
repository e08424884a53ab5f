using System;
using System.Collections;
using System.Collections.Generic;
using QuaneRen.Globals.Units;
using QuaneRen.Devices.Printers;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using ReceiptType = QuaneRen.Devices.Printers.ReceiptType;

namespace QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement
{
    /// <summary>
    /// Печать документов кассы на принтерах профиля (основной, вторичный, принтер заказов).
    /// DeviceManager.InitPrinter hands each printer driver to Init with its role; the controllers
    /// print through DeviceManager.PrintManager.
    /// </summary>
    public class PrintManager : IPrimaryPrinterIndicator
    {
        public enum PrinterType
        {
            Primary,
            Secondary,
            Order,
            // names the controllers (091) use
            Main = Primary,
            Fiscal = Primary,
            Default = Primary,
            Internal = Primary,
            Journal = Primary,
            Duplicate = Secondary,
            FiscalRegister = Primary
        }

        private PCashProfile profile;
        private Dictionary<PrinterType, IFiscalPrinter> printers = new Dictionary<PrinterType, IFiscalPrinter>();

        public PrintManager(PCashProfile profile)
        {
            this.profile = profile;
        }

        /// <summary>
        /// Открывает принтер на порту устройства и назначает ему роль.
        /// </summary>
        public void Init(IFiscalPrinter printer, Device device, PrinterType printerType)
        {
            if (!printers.ContainsValue(printer))
            {
                printer.Parameters = device.GetDeviceParameters(printer.Parameters);
                printer.Open(device.DevicePort);
                printer.Reset(false);
            }
            printers[printerType] = printer;
        }

        public IFiscalPrinter PrimaryPrinter
        {
            get { return GetPrinter(PrinterType.Primary); }
        }

        public string LastZRepNum
        {
            get { return PrimaryPrinter.LastZRepNum; }
        }

        /// <summary>
        /// Печатает документ: текстовый документ построчно, чек продажи или возврата с позициями
        /// и оплатами. Фискальный чек идёт на основной принтер, его номер и время записываются в
        /// FiscalPrintInfo документа; нефискальный - на вторичный (если он есть).
        /// </summary>
        public void PrintDocument(DocumentForPrint document)
        {
            IFiscalPrinter printer = document.IsFiscal || !printers.ContainsKey(PrinterType.Secondary)
                ? PrimaryPrinter : printers[PrinterType.Secondary];
            if (document.Type == PrintDocType.Text)
            {
                printer.BeginTextDoc();
                foreach (string line in document.TextDocData)
                {
                    printer.PrintTextLine(line);
                }
                printer.EndReceipt(document.PrintToControlType);
                return;
            }
            ReceiptType receiptType = document.Type == PrintDocType.Refund ? ReceiptType.Refund : ReceiptType.Receipt;
            printer.BeginReceipt(receiptType, document.CashDeskId, document.SystemNumber, document.Comment, document.SystemNumber.ToString());
            int artNum = 0;
            foreach (ReceiptItem item in document.ReceiptItems)
            {
                printer.PrintReceiptItem(item.ArticleCode, item.ShortArticleName, item.Price, item.Count, item.UnitName, item.Cost,
                    item.OfferDescription, item.OfferSum, item.ReceiptDiscountSum, item.Tax, ++artNum, item.IsCancel,
                    item.BarCode, item.PackName);
            }
            if (document.BottomReceiptComment != null)
            {
                printer.PrintBottomComment(document.BottomReceiptComment);
            }
            string recNumber;
            printer.EndReceipt(document.ReceiptSumForPrimary, document.PrinterPayment, out recNumber);
            if (document.IsFiscal)
            {
                FiscalPrintInfo info = new FiscalPrintInfo();
                info.FiscalNumber = recNumber;
                info.TimePrint = DateTime.Now;
                info.PrinterSerialNumber = printer.SerialNum;
                document.FiscalPrintInfo = info;
            }
        }

        #region Отчёты, внесение/выплата, ящик и параметры основного принтера (вызовы контроллеров 091)

        public PrinterFeatures GetPrinterFeatures(PrinterType printerType)
        {
            return GetPrinter(printerType).Features;
        }

        public void CashIn(Money sum)
        {
            PrimaryPrinter.CashIn(sum);
        }

        public void CashOut(Money sum)
        {
            PrimaryPrinter.CashOut(sum);
        }

        public Money CashSum
        {
            get { return PrimaryPrinter.CashSum; }
        }

        public void OpenDrawer()
        {
            PrimaryPrinter.OpenDrawer();
        }

        public DateTime PrinterTime
        {
            get { return PrimaryPrinter.PrinterTime; }
            set { PrimaryPrinter.PrinterTime = value; }
        }

        public Hashtable Taxes
        {
            get { return PrimaryPrinter.Taxes; }
            set { PrimaryPrinter.Taxes = value; }
        }

        public string SerialNum
        {
            get { return PrimaryPrinter.SerialNum; }
        }

        public string NextZRepNum
        {
            get { return PrimaryPrinter.NextZRepNum; }
        }

        public string SalesSumByTax
        {
            get { return PrimaryPrinter.SalesSumByTax; }
        }

        public string RefundSumByTax
        {
            get { return PrimaryPrinter.RefundSumByTax; }
        }

        public void SetCashierName(string cashierName)
        {
            foreach (IFiscalPrinter printer in printers.Values)
            {
                printer.CashierName = cashierName;
            }
        }

        public void PrintXReport()
        {
            PrimaryPrinter.PrintReport(ReportType.XReport);
        }

        public void PrintZReport()
        {
            PrimaryPrinter.PrintReport(ReportType.ZReport);
        }

        public void PrintZReport(DateTime dateFrom, DateTime dateTo)
        {
            PrimaryPrinter.PrintReport(ReportType.ZReport, dateFrom, dateTo);
        }

        public void PrintZReport(int numberFrom, int numberTo)
        {
            PrimaryPrinter.PrintReport(ReportType.ZReport, numberFrom, numberTo);
        }

        public void PrintArtReport()
        {
            PrimaryPrinter.PrintReport(ReportType.ArtReport);
        }

        public void PrintSavedSalesReport(DateTime dateFrom, DateTime dateTo)
        {
            PrimaryPrinter.PrintReport(ReportType.SavedSales, dateFrom, dateTo);
        }

        public void PrintNullRec()
        {
            PrimaryPrinter.PrintNullRec();
        }

        public void PrintRecCopy()
        {
            PrimaryPrinter.PrintRecCopy(null);
        }

        public void PrintBarcode(string barcode)
        {
            PrimaryPrinter.PrintBarcode(barcode);
        }

        public void PrintTestReceipt()
        {
            PrintTextDoc(new string[] { CultureStrings.TestReceiptText }, PrinterType.Primary);
        }

        public void PrintTextDoc(string[] document, PrinterType printerType)
        {
            IFiscalPrinter printer = GetPrinter(printerType);
            printer.BeginTextDoc();
            foreach (string line in document)
            {
                printer.PrintTextLine(line);
            }
            printer.EndReceipt();
        }

        /// <summary>
        /// Заказ печатается по шаблону на принтере заказов, без него - на основном.
        /// </summary>
        public void PrintOrder(QuaneRen.Globals.TemplatePrintInfo.ITemplatePrintInfo template)
        {
            IFiscalPrinter printer = printers.ContainsKey(PrinterType.Order) ? printers[PrinterType.Order] : PrimaryPrinter;
            printer.PrintTemplate(template);
        }

        #endregion

        #region IPrimaryPrinterIndicator: сообщения на дисплее основного принтера

        void IPrimaryPrinterIndicator.Clear()
        {
            PrimaryPrinter.ClearDisplay();
        }

        int IPrimaryPrinterIndicator.RowCount
        {
            get { return 2; }
        }

        int IPrimaryPrinterIndicator.RowLength
        {
            get { return PrimaryPrinter.Features.DisplayLen; }
        }

        void IPrimaryPrinterIndicator.ShowMessage(string message, int row)
        {
            PrimaryPrinter.ShowDisplayLine(message, row == 0 ? DisplayLineType.Top : DisplayLineType.Bootom);
        }

        void IPrimaryPrinterIndicator.ShowMessage(string message)
        {
            PrimaryPrinter.ShowDisplayLine(message, DisplayLineType.OneLineAndAutoScroll);
        }

        #endregion

        private IFiscalPrinter GetPrinter(PrinterType printerType)
        {
            IFiscalPrinter printer;
            if (!printers.TryGetValue(printerType, out printer))
            {
                throw new DeviceManagementException(CultureStrings.DriverNotFound);
            }
            return printer;
        }
    }
}
