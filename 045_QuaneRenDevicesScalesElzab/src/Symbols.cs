/*
 * Byte values used to build the request command and to mark the start and end of response frames.
 */
namespace QuaneRen.Devices.Scales.Elzab
{
    public class Symbols
    {
        public const byte LF = 0x0A;
        public const byte CR = 0x0D;
        public const byte ETX = 0x03;
        public const byte M = 0x4D;
        public const byte ESC = 0x1B;
        public const byte GetStableResult = 0x61;
    }
}
