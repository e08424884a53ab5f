using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using QuaneRen.Devices;
using QuaneRen.Devices.BankTerminals;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using Xunit;

namespace QuaneRen.Tests.BankTerminals
{
    [Collection("devices")]
    public class YarusTerminalTests
    {
        /// <summary>
        /// The terminal's side of the UDP exchange: takes one request (sync byte, three zeros, UN,
        /// body) and answers with the same sync byte and UN, then status, RRN, flags, sum, currency, PAN.
        /// </summary>
        static Task<byte[]> Terminal(UdpClient udp, byte status)
        {
            return Task.Run(() =>
            {
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                byte[] request = udp.Receive(ref from);
                List<byte> answer = new List<byte>(request.GetRange(0, 4));
                answer.Add(status);
                answer.AddRange(request.GetRange(4, 8));
                answer.AddRange(Encoding.ASCII.GetBytes("412345678901"));
                answer.Add(0);
                answer.Add(0);
                answer.AddRange(BitConverter.GetBytes(1500));
                answer.AddRange(BitConverter.GetBytes((short)643));
                answer.AddRange(Encoding.ASCII.GetBytes("4111********1111   "));
                udp.Send(answer.ToArray(), answer.Count, from);
                return request;
            });
        }

        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void CardPaymentIsApprovedByTheTerminalAndARefusalIsReported()
        {
            UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            IBankTerminal terminal = (IBankTerminal)DeviceInfo.GetDriver(DeviceType.BankTerminal, "YARUS");
            // the slip printer the terminal prints to listens on a port of its own
            Parameter[] prms = terminal.Parameters;
            int printerPort = FreePort();
            for (int i = 0; i < prms.Length; i++)
                if (prms[i].Key == 8)
                    prms[i] = new Parameter(8, printerPort, 0, 65535, prms[i].Description, false);
            terminal.Parameters = prms;
            terminal.Open(new Port(PortType.ETHERNET, ((IPEndPoint)udp.Client.LocalEndPoint).Port, "127.0.0.1"));
            try
            {
                Task<byte[]> pos = Terminal(udp, 0x02);
                PaymentParameters paid = terminal.ExecuteTransaction(new Money(1500), null, TransactionType.Payment, null, 15.00m, 643, 2);
                byte[] request = pos.Result;
                Assert.Equal(new byte[] { 1, 0, 0, 0 }, request.GetRange(0, 4));
                // sale (0), 1500 kopecks, currency 643
                List<byte> body = new List<byte> { 0 };
                body.AddRange(BitConverter.GetBytes(1500));
                body.AddRange(BitConverter.GetBytes((short)643));
                Assert.Equal(body.ToArray(), request.GetRange(12, request.Length - 12));
                Assert.Equal(BitConverter.ToInt64(request, 4).ToString("0"), paid.ACode);
                Assert.Equal("412345678901", paid.RCode);
                Assert.Equal(new Money(1500), paid.Summa);

                // the terminal declines the next one (status 0)
                pos = Terminal(udp, 0x00);
                DeviceException refused = Assert.Throws<DeviceException>(() =>
                    terminal.ExecuteTransaction(new Money(1500), null, TransactionType.Payment, null, 15.00m, 643, 2));
                Assert.Equal("Ошибка при проведении операции!\nНевозможно выпонить операцию.\n Обратитесь к администратору.\nОтказано! Операция не выполнена!\nТип операции 0 \n", refused.Message);
                Assert.NotEqual(BitConverter.ToInt64(request, 4), BitConverter.ToInt64(pos.Result, 4));
            }
            finally
            {
                terminal.Close();
                udp.Close();
            }
            // once closed, the slip printer no longer holds its port, so the terminal can open again
            TcpListener again = new TcpListener(IPAddress.Any, printerPort);
            again.Start();
            again.Stop();
        }
    }

    static class ByteArrayRange
    {
        public static byte[] GetRange(this byte[] data, int index, int count)
        {
            byte[] r = new byte[count];
            Array.Copy(data, index, r, 0, count);
            return r;
        }
    }
}
