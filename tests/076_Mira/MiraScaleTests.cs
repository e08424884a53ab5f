using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using QuaneRen.Devices;
using QuaneRen.Devices.Scales;
using Xunit;

namespace QuaneRen.Tests.Mira
{
    [Collection("devices")]
    public class MiraScaleTests
    {
        const byte RecordNotFound = 4;

        [Fact]
        public void SalesReportGivesTheWeightTheScaleSends()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Thread peer = new Thread(() => PlayScale(listener)) { IsBackground = true };
            peer.Start();

            ILabelPrintScale scale = (ILabelPrintScale)DeviceInfo.GetDriver(DeviceType.LabelPrintScale, "307C5327-3246-4111-8F49-47EF42F1C5A5");
            // The driver adds the scale number (1) to the last octet of the address it is given
            scale.Open(new Port(PortType.Eth, port, "127.0.0.0"));
            try
            {
                DataTable sales = scale.ReadDir("SCALEARTREP");
                Assert.Equal(1, sales.Rows.Count);
                Assert.Equal(42, sales.Rows[0]["ARTNUM"]);
                Assert.Equal(3700, sales.Rows[0]["REVENUE"]);
                Assert.Equal(1250, sales.Rows[0]["WEIGHT"]);
            }
            finally
            {
                scale.Close();
                listener.Stop();
            }
        }

        /// <summary>
        /// Answers the first article-sales read with one record (article 42, 37.00, 1.250 kg) and
        /// the next with "record not found".
        /// </summary>
        static void PlayScale(TcpListener listener)
        {
            using (TcpClient client = listener.AcceptTcpClient())
            {
                NetworkStream stream = client.GetStream();
                for (int request = 0; request < 2; request++)
                {
                    // Requests start with 0xFF; the ACK (0x06) after a read reply is skipped
                    int b;
                    while ((b = stream.ReadByte()) != 0xFF)
                        if (b < 0) return;
                    byte[] header = Read(stream, 13);
                    Read(stream, (header[1] | (header[2] << 8)) - 10);
                    byte[] reply = new byte[request == 0 ? 15 + 45 : 15];
                    reply[0] = 0; // the last octet the driver was given
                    if (request == 0)
                    {
                        BitConverter.GetBytes(42).CopyTo(reply, 15);
                        BitConverter.GetBytes(3700).CopyTo(reply, 15 + 37);
                        BitConverter.GetBytes(1250).CopyTo(reply, 15 + 41);
                    }
                    else
                        reply[11] = RecordNotFound << 4;
                    stream.Write(reply, 0, reply.Length);
                }
                Thread.Sleep(200);
            }
        }

        static byte[] Read(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int done = 0; done < count; )
            {
                int n = stream.Read(buffer, done, count - done);
                if (n <= 0) throw new EndOfStreamException();
                done += n;
            }
            return buffer;
        }
    }
}
