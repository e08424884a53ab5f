using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using QuaneRen.Devices;
using QuaneRen.Devices.Scales;
using Xunit;

namespace QuaneRen.Tests.Scales
{
    [Collection("devices")]
    public class DigiScaleNativeTests
    {
        [Fact]
        public void ClearingArticlesDeletesThePluTableAndReportsTheScaleRefusal()
        {
            WithScale(delegate(ILabelPrintScale scale, NetworkStream s)
            {
                Task clear = Task.Run(() => scale.ClearAllDirs());
                byte[] command = new byte[2];
                Assert.Equal(2, s.Read(command, 0, 2));
                Assert.Equal(new byte[] { 242, 37 }, command);  // delete table, PLU table
                s.WriteByte(0xE1);
                ScaleException e = Assert.Throws<ScaleException>(() => { try { clear.Wait(5000); } catch (System.AggregateException a) { throw a.InnerException; } });
                Assert.Equal("Ошибка удаления записи в весах", e.Message);
            });
        }

        [Fact]
        public void ClearingArticlesFailsWhenTheScaleStaysBusy()
        {
            WithScale(delegate(ILabelPrintScale scale, NetworkStream s)
            {
                Task clear = Task.Run(() => scale.ClearAllDirs());
                byte[] command = new byte[2];
                for (int i = 0; i < 3; i++)
                {
                    Assert.Equal(2, s.Read(command, 0, 2));
                    s.WriteByte(0xE2);  // busy: the driver tries three times
                }
                Assert.Throws<ScaleException>(() => { try { clear.Wait(5000); } catch (AggregateException a) { throw a.InnerException; } });
            });
        }

        [Fact]
        public void ArticleWithoutShelfLifeIsWrittenWithoutShelfLifeBytes()
        {
            DataTable articles = new DataTable(ScaleDirs.Article.TableName);
            foreach (string column in new string[] { "ARTNUM", "DELFLAG", "SHELFLIFE", "ARTTYPE", "ARTPRICE", "ARTCODE", "TAREWEIGHT" })
                articles.Columns.Add(column, typeof(int));
            foreach (string column in new string[] { "ARTSNAME", "ARTNAME", "ETXTTEXT" })
                articles.Columns.Add(column, typeof(string));
            DataRow milk = articles.Rows.Add(7, 0, null, 0, 1250, 123, null, "", "Milk", null);
            WithScale(delegate(ILabelPrintScale scale, NetworkStream s)
            {
                Task write = Task.Run(() => scale.WriteDir(milk));
                List<byte> command = new List<byte>();
                byte[] buffer = new byte[256];
                // 241, the table, the number (4 bytes) and the length (2 bytes), then the rest of the record
                while (command.Count < 8 || command.Count < command[7] + 2)
                {
                    int read = s.Read(buffer, 0, buffer.Length);
                    command.AddRange(new List<byte>(buffer).GetRange(0, read));
                }
                s.WriteByte(0x00);
                Assert.True(write.Wait(5000));
                Assert.Equal(new byte[] { 241, 37, 0, 0, 0, 7, 0, 35,
                    0x50, 0, 0x49, 0xA0, 0x09,            // flags: price and barcode, no shelf life
                    0, 0, 0x12, 0x50, 17,                  // price, label
                    0x22, 0, 0x12, 0x30, 0, 0, 1,          // barcode 220012300000
                    0, 0, 0, 0,                            // packing percentage, tare
                    7, 4, (byte)'M', (byte)'i', (byte)'l', (byte)'k', 12, 0 }, command.ToArray());
            });
        }

        /// <summary>The driver opened on a scale at 127.0.0.77 whose side of the connection the test plays.</summary>
        static void WithScale(Action<ILabelPrintScale, NetworkStream> talk)
        {
            // the driver connects to port 2000 + the last byte of the scale's address
            TcpListener scaleSide = new TcpListener(IPAddress.Parse("127.0.0.77"), 2077);
            scaleSide.Start();
            try
            {
                ILabelPrintScale scale = (ILabelPrintScale)DeviceInfo.GetDriver(DeviceType.LabelPrintScale, "C19C86FC-30F1-4c7d-9406-17F662997C36");
                Task<TcpClient> accepted = scaleSide.AcceptTcpClientAsync();
                scale.Open(new Port(PortType.ETHERNET, 1, "127.0.0.77"));
                using (NetworkStream s = accepted.Result.GetStream())
                    talk(scale, s);
                scale.Close();
            }
            finally
            {
                scaleSide.Stop();
            }
        }
    }
}
