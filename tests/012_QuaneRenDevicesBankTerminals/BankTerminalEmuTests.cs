using QuaneRen.Devices;
using QuaneRen.Devices.BankTerminals;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using Xunit;

namespace QuaneRen.Tests.BankTerminals
{
    [Collection("devices")]
    public class BankTerminalEmuTests
    {
        [Fact]
        public void PaymentIsAcceptedAndARefundOnlyAgainstAnAuthorization()
        {
            IBankTerminal terminal = (IBankTerminal)DeviceInfo.GetDriver(DeviceType.BankTerminal, "D06DCC04-D06B-4fbf-ABB6-4C1823EDE993");
            terminal.Parameters = new[] { new Parameter(4, "NBU106", BankTerminalHelper.GetBankTerminalTransactionModeDescriptions(), "") };
            terminal.Open(terminal.DefaultPort);

            PaymentParameters paid = terminal.ExecuteTransaction(new Money(1500), null, TransactionType.Payment, null, 15.00m, 643, 2);
            Assert.Equal(new Money(1500), paid.Summa);
            Assert.Equal(TransactionType.Payment, paid.TransactionType);

            // a refund of a payment is refused; of an authorization it is paid back in full
            DeviceException refused = Assert.Throws<DeviceException>(() =>
                terminal.ExecuteTransaction(new Money(1500), paid, TransactionType.Refund, null, 15.00m, 643, 2));
            Assert.Equal("Тип транзакции не поддерживается банковским терминалом", refused.Message);
            PaymentParameters authorized = terminal.ExecuteTransaction(new Money(900), null, TransactionType.Authorization, null, 9.00m, 643, 2);
            Assert.Equal(new Money(900), terminal.ExecuteTransaction(new Money(100), authorized, TransactionType.Refund, null, 1.00m, 643, 2).Summa);
            terminal.Close();
        }
    }
}
