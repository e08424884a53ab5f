using System.Text;
using QuaneRen.Devices;
using QuaneRen.Devices.OutputDevices;
using QuaneRen.Tests.Devices;
using Xunit;

namespace QuaneRen.Tests.BradaTix
{
    [Collection("devices")]
    public class CustomerDisplayTests
    {
        [Fact]
        public void ShowMessageClearsAndRewritesBothRowsInCp866()
        {
            using (PtyPair pty = new PtyPair())
            {
                IIndicator display = (IIndicator)DeviceInfo.GetDriver(DeviceType.Indicator, "Стандартный дисплей");
                display.Open(pty.Port);
                try
                {
                    display.ShowMessage("Итого 12.50", 1);
                    // ESC @ (init), FF (clear), VT (home), then both 20-character rows
                    Assert.Equal(new byte[] { 0x1B, 0x40, 0x0C, 0x0B }, pty.Read(4));
                    string rows = Encoding.GetEncoding(866).GetString(pty.Read(40));
                    Assert.Equal(new string(' ', 20) + "Итого 12.50".PadRight(20), rows);
                }
                finally
                {
                    display.Close();
                }
            }
        }
    }
}
