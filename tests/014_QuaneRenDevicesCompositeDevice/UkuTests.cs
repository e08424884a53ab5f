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
            WithUku(delegate(ICompositeDevice uku, PtyPair pty)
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
            });
        }

        [Fact]
        public void CardCodeSplitAcrossReadsIsJoined()
        {
            WithUku(delegate(ICompositeDevice uku, PtyPair pty)
            {
                List<string> cards = new List<string>();
                uku.StringDataInputed += (s, e) => cards.Add(e.Message);
                // one read holds a whole card and the start of the next one
                pty.Write(Encoding.ASCII.GetBytes(";1234?\r;56"));
                System.Threading.Thread.Sleep(300);
                uku.CheckMessage();
                pty.Write(Encoding.ASCII.GetBytes("78?\r"));
                System.Threading.Thread.Sleep(300);
                uku.CheckMessage();
                Assert.Equal(new[] { "1234", "5678" }, cards);
            });
        }

        /// <summary>The driver opened on a pty pair whose other end the test plays.</summary>
        static void WithUku(System.Action<ICompositeDevice, PtyPair> talk)
        {
            using (PtyPair pty = new PtyPair())
            {
                ICompositeDevice uku = (ICompositeDevice)DeviceInfo.GetDriver(DeviceType.CompositeDevice, "C6E17088-518E-4f8a-9B50-D80170B1BE5E");
                uku.Open(pty.Port);
                try
                {
                    talk(uku, pty);
                }
                finally
                {
                    uku.Close();
                }
            }
        }
    }
}
