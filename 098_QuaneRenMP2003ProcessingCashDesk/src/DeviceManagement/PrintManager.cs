using System;
using System.Collections.Generic;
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
            Order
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
