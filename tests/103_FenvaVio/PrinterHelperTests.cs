using FenvaVio.Helper;
using Xunit;

namespace QuaneRen.Tests.FenvaVio
{
    public class PrinterHelperTests
    {
        [Fact]
        public void FrameChecksumAndCommandCodeSurviveTheirAsciiEncoding()
        {
            // STX, command "45", FS, data "AB": the checksum covers bytes 1..5
            byte[] frame = { 0x02, 0x34, 0x35, 28, 0x41, 0x42 };
            byte crc = PrinterHelper.GetCrc(frame, 1, frame.Length);
            Assert.Equal((byte)(0x34 ^ 0x35 ^ 28 ^ 0x41 ^ 0x42), crc);

            byte[] sent = PrinterHelper.Bytetobyte2Lrc(crc);
            Assert.Equal(crc, PrinterHelper.Byte2TobyteLrc(sent));
            Assert.Equal(new[] { (byte)(0x30 + (crc >> 4)), (byte)(0x30 + (crc & 15)) }, sent);

            // the command code goes as two ASCII digits
            Assert.Equal(new byte[] { 0x30, 0x37 }, PrinterHelper.Bytetobyte3(7));
            Assert.Equal(7, PrinterHelper.Byte3Tobyte(new byte[] { 0x30, 0x37 }));
        }
    }
}
