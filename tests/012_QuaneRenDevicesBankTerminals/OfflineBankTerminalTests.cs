using System.Threading;
using System.Threading.Tasks;
using QuaneRen.Devices;
using QuaneRen.Devices.BankTerminals;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using Xunit;

namespace QuaneRen.Tests.BankTerminals
{
    [Collection("devices")]
    public class OfflineBankTerminalTests
    {
        static IBankTerminal Terminal(string mode, ManualResetEvent prompted)
        {
            IBankTerminal terminal = (IBankTerminal)DeviceInfo.GetDriver(DeviceType.BankTerminal, "88A19917-6EC1-421e-82A8-2F42B16B6CC0");
            // the profile stores the mode as the text the parameter list offers
            terminal.Parameters = new[] { new Parameter(4, mode, BankTerminalHelper.GetBankTerminalTransactionModeDescriptions(), "") };
            terminal.StatusMessage += (s, e) => prompted.Set();
            terminal.Open(terminal.DefaultPort);
            return terminal;
        }

        [Fact]
        public void PaymentWaitsForTheCashiersAuthorizationCode()
        {
            ManualResetEvent prompted = new ManualResetEvent(false);
            IBankTerminal terminal = Terminal("NBU106", prompted);
            Assert.False(terminal.CanExecuteTransaction(TransactionType.Payment_v_1_02));
            Task<PaymentParameters> payment = Task.Run(() => terminal.ExecuteTransaction(new Money(1250), null, TransactionType.Payment, null, 0, 0, 2));
            Assert.True(prompted.WaitOne(5000));
            Assert.False(payment.IsCompleted);
            terminal.OfflineAuthorization("482913");
            Assert.True(payment.Wait(5000));
            Assert.Equal("482913", payment.Result.ACode);
            Assert.Equal(new Money(1250), payment.Result.Summa);
        }

        [Fact]
        public void StopBreaksTheWaitAndOtherModesAreRefused()
        {
            ManualResetEvent prompted = new ManualResetEvent(false);
            IBankTerminal terminal = Terminal("NBU102", prompted);
            DeviceException refused = Assert.Throws<DeviceException>(() => terminal.ExecuteTransaction(new Money(100), null, TransactionType.Payment, null, 0, 0, 2));
            Assert.Equal("Тип транзакции не поддерживается банковским терминалом", refused.Message);

            Task payment = Task.Run(() => terminal.ExecuteTransaction(new Money(100), null, TransactionType.Payment_v_1_02, null, 0, 0, 2));
            Assert.True(prompted.WaitOne(5000));
            terminal.Stop();
            AggregateExceptionHas(payment, "Операция прервана");
        }

        static void AggregateExceptionHas(Task task, string message)
        {
            var e = Assert.Throws<System.AggregateException>(() => task.Wait(5000));
            Assert.IsType<DeviceException>(e.InnerException);
            Assert.Equal(message, e.InnerException.Message);
        }
    }
}
