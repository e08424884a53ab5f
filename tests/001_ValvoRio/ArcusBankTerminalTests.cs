using System.IO;
using QuaneRen.Devices;
using QuaneRen.Devices.BankTerminals;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using Xunit;

namespace QuaneRen.Tests.BankTerminals
{
    [Collection("devices")]
    public class ArcusBankTerminalTests
    {
        /// <summary>
        /// The Arcus folder with its terminal program: the script keeps its arguments and answers
        /// with output.dat (code, PAN, -, auth code, -, text, -, reference) and the slip cheq.out.
        /// </summary>
        static string ArcusFolder(string code, string text)
        {
            string dir = Path.Combine(Path.GetTempPath(), "arcus_" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string script = Path.Combine(dir, "cashreg");
            File.WriteAllText(script, "#!/bin/sh\ncd \"$(dirname \"$0\")\"\necho \"$@\" > args\n" +
                "printf 'ОПЛАТА 15.00\\r\\n' | iconv -f UTF-8 -t CP1251 > cheq.out\n" +
                "printf '" + code + "\\n4111111111111111\\n\\n482913\\n\\n" + text + "\\n\\n000123456789\\n' | iconv -f UTF-8 -t CP1251 > output.dat\n");
            System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            return dir;
        }

        static IBankTerminal Terminal(string dir)
        {
            IBankTerminal terminal = (IBankTerminal)DeviceInfo.GetDriver(DeviceType.BankTerminal, "ARCUS2");
            terminal.Parameters = new[] { new Parameter(1, dir, 0, 256, ""), new Parameter(3, 10000, 1000, 600000, "") };
            terminal.Open(terminal.DefaultPort);
            return terminal;
        }

        [Fact]
        public void CardPaymentRunsTheTerminalProgramAndARefusalIsReported()
        {
            string dir = ArcusFolder("000", "ОДОБРЕНО");
            IBankTerminal terminal = Terminal(dir);
            string slip = null;
            terminal.PrintMessage += (s, e) => slip = e.Message;
            PaymentParameters paid = terminal.ExecuteTransaction(new Money(1500), null, TransactionType.Payment, null, 15.00m, 643, 2);
            // operation 1 (payment), currency, amount in kopecks
            Assert.Equal("/o1 /c643 /a1500", File.ReadAllText(Path.Combine(dir, "args")).Trim());
            Assert.Equal("000123456789", paid.ACode);
            Assert.Equal("482913", paid.RCode);
            Assert.Equal("**********111111", paid.CardNumber);
            Assert.Contains("ОПЛАТА 15.00", slip);
            terminal.Close();
            Directory.Delete(dir, true);

            dir = ArcusFolder("051", "НЕДОСТАТОЧНО СРЕДСТВ");
            terminal = Terminal(dir);
            DeviceException refused = Assert.Throws<DeviceException>(() =>
                terminal.ExecuteTransaction(new Money(1500), null, TransactionType.Payment, null, 15.00m, 643, 2));
            Assert.Equal("Невозможно выпонить операцию.\nНЕДОСТАТОЧНО СРЕДСТВ", refused.Message);
            terminal.Close();
            Directory.Delete(dir, true);
        }
    }
}
