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
            // the driver connects to port 2000 + the last byte of the scale's address
            TcpListener scaleSide = new TcpListener(IPAddress.Parse("127.0.0.77"), 2077);
            scaleSide.Start();
            try
            {
                ILabelPrintScale scale = (ILabelPrintScale)DeviceInfo.GetDriver(DeviceType.LabelPrintScale, "C19C86FC-30F1-4c7d-9406-17F662997C36");
                Task<TcpClient> accepted = scaleSide.AcceptTcpClientAsync();
                scale.Open(new Port(PortType.ETHERNET, 1, "127.0.0.77"));
                using (NetworkStream s = accepted.Result.GetStream())
                {
                    Task clear = Task.Run(() => scale.ClearAllDirs());
                    byte[] command = new byte[2];
                    Assert.Equal(2, s.Read(command, 0, 2));
                    Assert.Equal(new byte[] { 242, 37 }, command);  // delete table, PLU table
                    s.WriteByte(0xE1);
                    ScaleException e = Assert.Throws<ScaleException>(() => { try { clear.Wait(5000); } catch (System.AggregateException a) { throw a.InnerException; } });
                    Assert.Equal("Ошибка удаления записи в весах", e.Message);
                }
                scale.Close();
            }
            finally
            {
                scaleSide.Stop();
            }
        }
    }
}
