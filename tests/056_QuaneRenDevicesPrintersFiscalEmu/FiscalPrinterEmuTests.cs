using QuaneRen.Devices;
using QuaneRen.Devices.Printers;
using QuaneRen.Globals.Units;
using Xunit;

namespace QuaneRen.Tests.FiscalEmu
{
    [Collection("devices")]
    public class FiscalPrinterEmuTests
    {
        static IFiscalPrinter Emulator()
        {
            return (IFiscalPrinter)DeviceInfo.GetDriver(DeviceType.FiscalPrinter, "BDA1C227-3FE0-4156-8929-00B5AF8CC025");
        }

        [Fact]
        public void ReceiptOpensSellsIsPaidAndClosesWithItsNumber()
        {
            IFiscalPrinter printer = Emulator();
            printer.Open(printer.DefaultPort, "");
            printer.Init(new string[0], new string[0], new string[0], new string[0], "", "", PrinterOptions.PrintArticleNum | PrinterOptions.DivideByTaxGroup);

            printer.BeginReceipt(ReceiptType.Sales, 1, 41, "", "");
            Money price = new Money(1250);
            Money cost = new Money(2500);
            printer.PrintReceiptItem(1001, "Хлеб", price, new Quantity(2), "шт", cost, "", new Money(0), new Money(0), TaxGrp.TaxA, 1, false, "4820000000001", "");
            PrinterPayment payment = new PrinterPayment();
            payment.SetSum(cost, PaymentType.Cash);
            printer.EndReceipt(cost, payment);

            Assert.Equal("41", printer.LastRecNum);
            Assert.Equal("42", printer.NextRecNum);
            printer.Close();
        }

        [Fact]
        public void ClosedEmulatorRefusesReceipts()
        {
            IFiscalPrinter printer = Emulator();
            FiscalPrinterException e = Assert.Throws<FiscalPrinterException>(() => printer.BeginReceipt(ReceiptType.Sales, 1, 1, "", ""));
            Assert.Equal("Фискальный принтер не открыт", e.Message);
        }
    }
}
