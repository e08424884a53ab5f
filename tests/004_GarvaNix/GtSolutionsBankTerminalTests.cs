using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using QuaneRen.Devices;
using QuaneRen.Devices.BankTerminals;
using QuaneRen.Globals.Units;
using Xunit;

namespace QuaneRen.Tests.BankTerminals
{
    [Collection("devices")]
    public class GtSolutionsBankTerminalTests
    {
        /// <summary>The card terminal behind the epos stand-in: reads the request XML, answers with its result XML.</summary>
        static Task<string> Terminal(TcpListener listener, string answer)
        {
            return Task.Run(() =>
            {
                using (TcpClient c = listener.AcceptTcpClient())
                {
                    NetworkStream s = c.GetStream();
                    string request = new StreamReader(s, Encoding.UTF8).ReadToEnd();
                    byte[] a = Encoding.UTF8.GetBytes(answer);
                    s.Write(a, 0, a.Length);
                    return request;
                }
            });
        }

        [Fact]
        public void CardSaleGoesThroughTheCardLibraryAndARefusalIsReported()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Environment.SetEnvironmentVariable("EPOS_TERMINAL", "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            IBankTerminal terminal = (IBankTerminal)DeviceInfo.GetDriver(DeviceType.BankTerminal, "GTSolutions");
            string slip = null;
            terminal.PrintMessage += (s, e) => slip = e.Message;
            terminal.Open(terminal.DefaultPort);
            try
            {
                Task<string> pos = Terminal(listener, "<OperationResultRs><ResultCode>0</ResultCode><ResultText>ОДОБРЕНО</ResultText>" +
                    "<ChequeText>ОПЛАТА\r\n15.00</ChequeText><ChequeCount>1</ChequeCount><OriginalCode>77</OriginalCode>" +
                    "<CardNumber>4111********1111</CardNumber><AuthCode>482913</AuthCode></OperationResultRs>");
                PaymentParameters paid = terminal.ExecuteTransaction(new Money(1500), null, TransactionType.Sale, null, 15.00m, 643, 2);
                Assert.Equal("<OperationDataRq><Scenary>Simple</Scenary><OperationType>Sale</OperationType><Amount>1500</Amount><Currency>643</Currency></OperationDataRq>",
                    pos.Result);
                Assert.Equal("77", paid.ACode);
                Assert.Equal("4111********1111", paid.CardNumber);
                Assert.Equal("ОПЛАТА \u001A15.00\u001A", slip);

                pos = Terminal(listener, "<OperationResultRs><ResultCode>51</ResultCode><ResultText>НЕДОСТАТОЧНО СРЕДСТВ</ResultText></OperationResultRs>");
                DeviceException refused = Assert.Throws<DeviceException>(() =>
                    terminal.ExecuteTransaction(new Money(1500), null, TransactionType.Sale, null, 15.00m, 643, 2));
                Assert.EndsWith("НЕДОСТАТОЧНО СРЕДСТВ", refused.Message);
            }
            finally
            {
                terminal.Close();
                listener.Stop();
            }
        }
    }
}
