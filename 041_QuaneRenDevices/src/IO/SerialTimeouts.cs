/*
 * A mutable value type bundling five integer timeout settings for serial reads and writes. It has
 * a constructor that takes them in field order and a multi-line text rendering.
 */
namespace QuaneRen.Devices.IO
{
    public struct SerialTimeouts
    {
        public int ReadIntervalTimeout;
        public int ReadTotalTimeoutMultiplier;
        public int ReadTotalTimeoutConstant;
        public int WriteTotalTimeoutMultiplier;
        public int WriteTotalTimeoutConstant;
        /// <summary>
        /// default(SerialTimeouts) leaves all five fields at zero; this constructor sets every
        /// field.
        /// </summary>
        public SerialTimeouts(int readInterval, int readMultiplier, int readConstant, int writeMultiplier, int writeConstant)
        {
            ReadIntervalTimeout = readInterval;
            ReadTotalTimeoutMultiplier = readMultiplier;
            ReadTotalTimeoutConstant = readConstant;
            WriteTotalTimeoutMultiplier = writeMultiplier;
            WriteTotalTimeoutConstant = writeConstant;
        }

        /// <summary>
        /// Each field goes on its own line ending in \r\n, the last one included, so the text
        /// always ends with a line break.
        /// </summary>
        public override string ToString()
        {
            return
                "ReadIntervalTimeout: " + ReadIntervalTimeout + "\r\n" +
                "ReadTotalTimeoutMultiplier: " + ReadTotalTimeoutMultiplier + "\r\n" +
                "ReadTotalTimeoutConstant: " + ReadTotalTimeoutConstant + "\r\n" +
                "WriteTotalTimeoutMultiplier: " + WriteTotalTimeoutMultiplier + "\r\n" +
                "WriteTotalTimeoutConstant: " + WriteTotalTimeoutConstant + "\r\n";
        }
    }
}
