using System.Text;
using System.Threading;
using QuaneRen.Devices;
using QuaneRen.Devices.Scales;
using QuaneRen.Globals.Units;
using QuaneRen.Tests.Devices;
using Xunit;

namespace QuaneRen.Tests.Tiger
{
    [Collection("devices")]
    public class TigerScaleInputTests
    {
        [Fact]
        public void PolledScaleReportsItsWeight()
        {
            using (PtyPair pty = new PtyPair())
            {
                IScaleInput scale = (IScaleInput)DeviceInfo.GetDriver(DeviceType.InputScale, "7193713C-FBC7-4c46-99A1-09AEE29B81AB");
                Quantity? weight = null;
                ManualResetEvent got = new ManualResetEvent(false);
                scale.WeightInputed += (s, e) => { weight = e.Weight; got.Set(); };
                // The serial port the driver offers
                scale.Open(new Port(PortType.Serial, pty.Number));
                try
                {
                    // The weight request; the scale answers with six ASCII digits, lowest first: 001250 g
                    Assert.Equal(new byte[] { 0, 0, 69 }, pty.Read(3));
                    pty.Write(Encoding.ASCII.GetBytes("052100"));
                    Assert.True(got.WaitOne(5000));
                    Assert.Equal(new Quantity(1.250m, Quantity.QuantityTypes.kg), weight.Value);
                }
                finally
                {
                    scale.Close();
                }
            }
        }
    }
}
