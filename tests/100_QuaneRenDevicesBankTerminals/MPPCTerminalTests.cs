using System;
using System.IO;
using QuaneRen.Devices;
using QuaneRen.Devices.BankTerminals;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.ProcessingCenter;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;
using QuaneRen.Tests.ProcessingCenter;
using Xunit;

namespace QuaneRen.Tests.BankTerminals
{
    /// <summary>
    /// The processing center terminal, found as the cash desk finds it, pays by card CARD6 from its
    /// client's deposit account on the running processing center (root, port 5040).
    /// </summary>
    public class MPPCTerminalTests : IClassFixture<ProcessingCenterFixture>
    {
        private readonly ProcessingCenterFixture pc;

        public MPPCTerminalTests(ProcessingCenterFixture pc)
        {
            this.pc = pc;
        }

        [Fact]
        public void PaysFromTheDepositAndRefusesAPaymentPastTheBalance()
        {
            Guid deposit = pc.Root.OpenAccount(1, 1, 6, "deposit", false);
            pc.Root.ProcessDocument(new AddDocument(AccountDocSource.CashDesk, Guid.NewGuid(), deposit, 100), true);

            IBankTerminal terminal = (IBankTerminal)DeviceInfo.GetDriver(DeviceType.BankTerminal, "65D65AA2-00BA-4a26-BAE9-AF684DDDED6B");
            terminal.Parameters = new[] { new Parameter(5, 5040, 1, 65536, "") };
            terminal.Open(terminal.DefaultPort);
            terminal.Init(1, 1, 1, 100);
            TransactionInfoParameter card = new TransactionInfoParameter(100000, "", true);
            card.Value = "CARD6";

            PaymentParameters paid = terminal.ExecuteTransaction(new Money(30m), null, TransactionType.CardPayByPDF,
                new[] { card }, 30m, 1, 2);
            Assert.Equal("CARD6", paid.CardNumber);
            Assert.Equal(70m, pc.Root.GetAccountData(deposit).AccountSum.DecimalAmount);

            DeviceException refused = Assert.Throws<DeviceException>(() => terminal.ExecuteTransaction(new Money(80m), null,
                TransactionType.CardPayByPDF, new[] { card }, 80m, 1, 2));
            ProcessingException server = Assert.IsType<ProcessingException>(refused.InnerException);
            Assert.Equal(147005, server.ErrorCode);
            Assert.Equal(server.Message, refused.Message);
            Assert.Equal(70m, pc.Root.GetAccountData(deposit).AccountSum.DecimalAmount);
            File.Delete(AppDomain.CurrentDomain.BaseDirectory + "CancelTransInfo_100.xml");
        }
    }
}
