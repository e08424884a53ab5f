using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using QuaneRen.Devices;
using QuaneRen.Devices.Kiosks;
using QuaneRen.Devices.Kiosks.KioskTerm;
using Xunit;

namespace QuaneRen.Tests.KioskTerm
{
    [Collection("devices")]
    public class KioskTermTests
    {
        [Fact]
        public void EmulatorScanReachesServerAndHostAnswerGoesBack()
        {
            // The kiosk service finds the server driver by name among the kiosk servers
            IKioskServer server = (IKioskServer)DeviceInfo.GetDriver(DeviceType.KioskServer, "A5EBD77C-9829-4c88-8737-C61BF63A6E36");
            string scanned = null;
            server.Scanned += (s, e) => { scanned = e.Barcode; e.HostResponse = "P;Milk 2.5%;1250"; };

            int port = OpenOnAFreePort(server);

            TermNetEmulator kiosk = new TermNetEmulator();
            List<string> shown = new List<string>();
            kiosk.Message += (s, e) => { lock (shown) shown.Add(e.Message); };
            int lastPacket = 0;
            kiosk.PacketProcessed += (s, e) => lastPacket = Environment.TickCount;
            try
            {
                kiosk.Start(IPAddress.Loopback, port);
                // Setup (timeouts, promo, mode) runs first; the label goes once it is quiet
                for (int i = 0; i < 100 && (lastPacket == 0 || Environment.TickCount - lastPacket < 700); i++)
                    Thread.Sleep(100);
                kiosk.SendBarcode("4820000000017");
                for (int i = 0; i < 100 && !Shown(shown, "Milk"); i++)
                    Thread.Sleep(100);

                Assert.Equal("4820000000017", scanned);
                Assert.True(Shown(shown, "Milk 2.5%"), string.Join(" | ", shown.ToArray()));
            }
            finally
            {
                kiosk.Stop();
                server.Close();
            }
        }

        [Fact]
        public void ServerOpenOnAPortInUseFails()
        {
            IKioskServer server = (IKioskServer)DeviceInfo.GetDriver(DeviceType.KioskServer, "A5EBD77C-9829-4c88-8737-C61BF63A6E36");
            TcpListener busy = new TcpListener(IPAddress.Loopback, 0);
            busy.Start();
            try
            {
                int port = ((IPEndPoint)busy.LocalEndpoint).Port;
                Assert.ThrowsAny<Exception>(() => server.Open(new Port(PortType.Tcp, port, "127.0.0.1")));
                Assert.False(server.IsOpened);
            }
            finally
            {
                busy.Stop();
            }
        }

        [Fact]
        public void SecondConnectionFromAConnectedKioskIsClosed()
        {
            IKioskServer server = (IKioskServer)DeviceInfo.GetDriver(DeviceType.KioskServer, "A5EBD77C-9829-4c88-8737-C61BF63A6E36");
            ManualResetEvent connected = new ManualResetEvent(false);
            server.Connected += (s, e) => connected.Set();
            int port = OpenOnAFreePort(server);
            TermNetEmulator kiosk = new TermNetEmulator();
            TcpClient second = new TcpClient();
            try
            {
                kiosk.Start(IPAddress.Loopback, port);
                Assert.True(connected.WaitOne(5000));
                // Loopback kiosks share one MAC: the second connection is a duplicate, its socket closed
                second.Connect(IPAddress.Loopback, port);
                second.ReceiveTimeout = 5000;
                Assert.Equal(0, second.GetStream().Read(new byte[1], 0, 1));
            }
            finally
            {
                second.Close();
                kiosk.Stop();
                server.Close();
            }
        }

        static int OpenOnAFreePort(IKioskServer server)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server.Open(new Port(PortType.Tcp, port, "127.0.0.1"));
            return port;
        }

        static bool Shown(List<string> shown, string text)
        {
            lock (shown)
                foreach (string s in shown)
                    if (s.Contains(text))
                        return true;
            return false;
        }
    }
}
