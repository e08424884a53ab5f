using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using QuaneRen.Devices;
using QuaneRen.Devices.BankTerminals;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.Tests.Firebird;
using Xunit;

namespace QuaneRen.Tests.BankTerminals
{
    [Collection("devices")]
    public class BpcBankTerminalTests
    {
        static byte[] Tag(byte tag, byte[] value)
        {
            List<byte> t = new List<byte> { tag, (byte)value.Length };
            t.AddRange(value);
            return t.ToArray();
        }

        static byte[] Tag(byte tag, string value) { return Tag(tag, Encoding.ASCII.GetBytes(value)); }

        /// <summary>The processing host: takes one request on the loopback port and answers it.</summary>
        static Task<byte[]> Host(TcpListener listener, params byte[][] tags)
        {
            return Host(listener, 0, tags);
        }

        /// <summary>The same host; with a pause it sends the first tag, waits, then sends the rest.</summary>
        static Task<byte[]> Host(TcpListener listener, int pause, params byte[][] tags)
        {
            return Task.Run(() =>
            {
                using (Socket s = listener.AcceptSocket())
                {
                    byte[] buf = new byte[4096];
                    int n = s.Receive(buf);
                    List<byte> answer = new List<byte> { 0, 0 };
                    foreach (byte[] t in tags)
                        answer.AddRange(t);
                    answer[1] = (byte)(answer.Count - 2);
                    int first = pause > 0 ? 2 + tags[0].Length : answer.Count;
                    s.Send(answer.GetRange(0, first).ToArray());
                    Thread.Sleep(pause);
                    s.Send(answer.GetRange(first, answer.Count - first).ToArray());
                    byte[] request = new byte[n];
                    Array.Copy(buf, request, n);
                    return request;
                }
            });
        }

        [Fact]
        public void CardPaymentIsApprovedByTheHostAndARefusalIsReported()
        {
            string db = FirebirdTestDb.Create("bpc");
            if (!FileSettings.IsInitialized)
                FileSettings.Init(Path.Combine(Path.GetTempPath(), "quaneren-tests-settings.xml"));
            // the cash desk database that keeps the terminal's receipt counter (REPORTINFO)
            FileSettings.SetParameter("dbTypeCashDesk", "dbFirebird");
            FileSettings.SetParameter("srvLocation", FirebirdTestDb.Server);
            FileSettings.SetParameter("dbNameFB", db);
            FileSettings.SetParameter("loginFB", "SYSDBA");
            FileSettings.SetParameter("pswFB", FirebirdTestDb.Password);

            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            IBankTerminal terminal = (IBankTerminal)DeviceInfo.GetDriver(DeviceType.BankTerminal, "BPC");
            string slip = null;
            terminal.PrintMessage += (s, e) => slip = e.Message;
            terminal.Open(new Port(PortType.LAN, ((IPEndPoint)listener.LocalEndpoint).Port, "127.0.0.1"));
            try
            {
                Task<byte[]> host = Host(listener, Tag(0x81, "PUR"), Tag(0x84, "000000001500"), Tag(0x9B, "00"),
                    Tag(0x8B, "123456"), Tag(0x89, "4111********1111"), Tag(0x9C, Encoding.GetEncoding(1251).GetBytes("ОПЛАТА\r\n\r\n15.00")));
                PaymentParameters paid = terminal.ExecuteTransaction(new Money(1500), null, TransactionType.Payment, null, 15.00m, 643, 2);

                // length, then message id, desk number, receipt number 1, amount in kopecks, currency
                List<byte> request = new List<byte> { 0, 0 };
                request.AddRange(Tag(1, "PUR"));
                request.AddRange(Tag(2, "00"));
                request.AddRange(Tag(3, "0000000001"));
                request.AddRange(Tag(4, "000000001500"));
                request.AddRange(Tag(27, "643"));
                request[1] = (byte)(request.Count - 2);
                Assert.Equal(request.ToArray(), host.Result);
                Assert.Equal("123456", paid.ACode);
                Assert.Equal("1", paid.RCode);
                Assert.Equal(new Money(1500), paid.Summa);
                Assert.Equal("ОПЛАТА " + (char)26 + "15.00" + (char)26, slip);

                // the host refuses the next payment: code 05 with its text
                host = Host(listener, Tag(0x81, "PUR"), Tag(0x84, "000000001500"), Tag(0x9B, "05"),
                    Tag(0xA0, Encoding.GetEncoding(1251).GetBytes("Отказ эмитента")));
                DeviceException refused = Assert.Throws<DeviceException>(() =>
                    terminal.ExecuteTransaction(new Money(1500), null, TransactionType.Payment, null, 15.00m, 643, 2));
                Assert.Equal("Невозможно выпонить операцию. Обратитесь к администратору.\nОшибка! Отказано! Операция не выполнена!Код 05 : Отказ эмитента", refused.Message);
                // the refused request went out under the next receipt number
                Assert.Equal(Tag(3, "0000000002"), new ArraySegment<byte>(host.Result, 2 + 5 + 4, 12));

                // the host's approval comes in two writes: the terminal reads the reply to its end
                host = Host(listener, 500, Tag(0x81, "PUR"), Tag(0x84, "000000001500"), Tag(0x9B, "00"), Tag(0x8B, "654321"));
                paid = terminal.ExecuteTransaction(new Money(1500), null, TransactionType.Payment, null, 15.00m, 643, 2);
                Assert.Equal("654321", paid.ACode);
            }
            finally
            {
                terminal.Close();
                listener.Stop();
                new MPBaseMediator().DeleteDatabase(FirebirdTestDb.Params(db));
            }
        }
    }
}
