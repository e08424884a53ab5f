using System.Collections.Generic;
using System.Text;
using QuaneRen.Devices;
using QuaneRen.Devices.CompositeDevice;
using QuaneRen.Tests.Devices;
using Xunit;

namespace QuaneRen.Tests.CompositeDevice
{
    [Collection("devices")]
    public class UkuTests
    {
        [Fact]
        public void StandbyTextGoesOutAsOneFrameWithDleDoubled()
        {
            using (PtyPair pty = new PtyPair())
            {
                ICompositeDevice uku = (ICompositeDevice)DeviceInfo.GetDriver(DeviceType.CompositeDevice, "C6E17088-518E-4f8a-9B50-D80170B1BE5E");
                uku.Open(pty.Port);
                try
                {
                    uku.SetDefaultMessage("Вход\u0010", 1);
                    List<byte> expected = new List<byte> { 0x10, 0x02, 0xD3, 0x00 };
                    foreach (byte b in Encoding.GetEncoding(1251).GetBytes(new string(' ', 16) + "Вход\u0010".PadRight(16)))
                    {
                        expected.Add(b);
                        if (b == 0x10)
                            expected.Add(b);
                    }
                    expected.AddRange(new byte[] { 0x10, 0x03 });
                    Assert.Equal(expected.ToArray(), pty.Read(expected.Count));
                }
                finally
                {
                    uku.Close();
                }
            }
        }
    }
}
