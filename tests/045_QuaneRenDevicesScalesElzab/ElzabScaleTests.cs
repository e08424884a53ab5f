using System.Text;
using System.Threading;
using QuaneRen.Devices;
using QuaneRen.Globals.Units;
using QuaneRen.Devices.Scales;
using QuaneRen.Tests.Devices;
using Xunit;

namespace QuaneRen.Tests.Scales
{
    [Collection("devices")]
    public class ElzabScaleTests
    {
        [Fact]
        public void PolledWeightFrameRaisesWeightInputed()
        {
            using (PtyPair pty = new PtyPair())
            {
                IScaleInput scale = (IScaleInput)DeviceInfo.GetDriver(DeviceType.InputScale, "35EE6AED-5394-4aa3-9302-8A243A007716");
                Quantity? weight = null;
                ManualResetEvent got = new ManualResetEvent(false);
                scale.WeightInputed += (s, e) => { weight = e.Weight; got.Set(); };
                scale.Open(pty.Port);
                try
                {
                    // the scale's poll: ESC 'M' ETX 'a' LF
                    Assert.Equal(new byte[] { 0x1B, 0x4D, 0x03, 0x61, 0x0A }, pty.Read(5));
                    // noise, then ESC "S  1.250" CR LF
                    pty.Write(Encoding.ASCII.GetBytes("x\u001bS  1.250\r\n"));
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
