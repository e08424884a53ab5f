using System.Threading;
using QuaneRen.Devices;
using QuaneRen.Devices.Scales;
using QuaneRen.Globals.Units;
using QuaneRen.Tests.Devices;
using Xunit;

namespace QuaneRen.Tests.MassaK
{
    [Collection("devices")]
    public class ScaleInputTests
    {
        [Fact]
        public void PolledScaleReportsItsWeight()
        {
            using (PtyPair pty = new PtyPair())
            {
                IScaleInput scale = (IScaleInput)DeviceInfo.GetDriver(DeviceType.InputScale, "E4468FDF-30ED-4414-BF9F-B62E6D7AD356");
                Quantity? weight = null;
                ManualResetEvent got = new ManualResetEvent(false);
                scale.WeightInputed += (s, e) => { weight = e.Weight; got.Set(); };
                scale.Open(pty.Port);
                try
                {
                    // The total request; the scale answers with six digits, lowest first: 001250 g
                    Assert.Equal(new byte[] { 0, 0, 3 }, pty.Read(3));
                    pty.Write(0, 5, 2, 1, 0, 0);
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
