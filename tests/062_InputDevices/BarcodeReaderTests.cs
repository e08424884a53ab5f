using System.Text;
using System.Threading;
using QuaneRen.Devices;
using QuaneRen.Devices.InputDevices.BarcodeScaners;
using QuaneRen.Tests.Devices;
using Xunit;

namespace QuaneRen.Tests.InputDevices
{
    [Collection("devices")]
    public class BarcodeReaderTests
    {
        [Fact]
        public void SerialScanRaisesEventWithTheCode()
        {
            using (PtyPair pty = new PtyPair())
            {
                // The host finds the driver by its name and polls it (DeviceManager.AddInputDevice)
                IBarcodeScaner scanner = (IBarcodeScaner)DeviceInfo.GetDriver(DeviceType.BarCodeScaner, "1CD0EAD0-A3F6-4dbc-B8B9-E841B021E6C1");
                string code = null;
                scanner.StringDataInputed += (s, e) => code = e.Message;
                scanner.Open(pty.Port);
                try
                {
                    // A code and the start of the next one: the rest waits for its postfix
                    pty.Write(Encoding.ASCII.GetBytes("4820000000017\r\n48"));
                    for (int i = 0; i < 50 && code == null; i++)
                    {
                        Thread.Sleep(100);
                        scanner.CheckMessage();
                    }
                    Assert.Equal("4820000000017", code);

                    code = null;
                    pty.Write(Encoding.ASCII.GetBytes("1\r\n"));
                    for (int i = 0; i < 50 && code == null; i++)
                    {
                        Thread.Sleep(100);
                        scanner.CheckMessage();
                    }
                    Assert.Equal("481", code);
                }
                finally
                {
                    scanner.Close();
                }
            }
        }
    }
}
