using QuaneRen.Devices;
using QuaneRen.Devices.Tarifficators;
using QuaneRen.Tests.Devices;
using Xunit;

namespace QuaneRen.Tests.Tarifficators
{
    [Collection("devices")]
    public class UaPosPowerTests
    {
        // CRC-8 of the frame after its start byte: reflected 0x8C, starting at 0xFF
        static byte Crc(byte[] data, int start, int count)
        {
            byte crc = 0xFF;
            for (int i = start; i < start + count; i++)
            {
                byte b = data[i];
                for (int j = 0; j < 8; j++, b >>= 1)
                    crc = (byte)(((crc ^ b) & 1) != 0 ? (crc >> 1) ^ 0x8C : crc >> 1);
            }
            return crc;
        }

        static byte[] Reply(byte status)
        {
            byte[] r = { 0xE2, 3, status, 0 };
            r[3] = Crc(r, 1, 2);
            return r;
        }

        [Fact]
        public void StartSwitchesTheZeroBasedChannelAndReportsTheBoxError()
        {
            using (PtyPair pty = new PtyPair())
            {
                ITarifficator box = (ITarifficator)DeviceInfo.GetDriver(DeviceType.Tarifficator, "BFC6685A-E814-454e-9587-CD157FCEE0DF");
                box.Open(pty.Port);
                try
                {
                    pty.Far.ReadTimeout = 15000;
                    System.Threading.Tasks.Task start = System.Threading.Tasks.Task.Run(() => box.Start("3"));
                    byte[] request = pty.Read(5);
                    Assert.Equal(new byte[] { 0xE2, 4, 0x44, 2 }, new[] { request[0], request[1], request[2], request[3] });
                    Assert.Equal(Crc(request, 1, 3), request[4]);
                    pty.Write(Reply(0x00));
                    start.Wait(15000);
                    Assert.True(start.IsCompleted && !start.IsFaulted);

                    System.Threading.Tasks.Task stop = System.Threading.Tasks.Task.Run(() => box.Stop("3"));
                    pty.Read(5);
                    pty.Write(Reply(0x96));
                    var e = Assert.Throws<System.AggregateException>(() => stop.Wait(15000));
                    Assert.IsType<DeviceException>(e.InnerException);
                    Assert.Equal("Команда не поддерживается", e.InnerException.Message);
                }
                finally
                {
                    box.Close();
                }
            }
        }
    }
}
