namespace QuaneRen.Devices.IO
{
    /// <summary>
    /// Plain mutable struct. The constructor takes read interval, read multiplier, read constant,
    /// write multiplier, then write constant, so swapped arguments still compile.
    /// </summary>
    public struct SerialTimeouts
    {
        public int ReadIntervalTimeout;
        public int ReadTotalTimeoutMultiplier;
        public int ReadTotalTimeoutConstant;
        public int WriteTotalTimeoutMultiplier;
        public int WriteTotalTimeoutConstant;
        public SerialTimeouts(int r1, int r2, int r3, int w1, int w2)
        {
            ReadIntervalTimeout = r1;
            ReadTotalTimeoutMultiplier = r2;
            ReadTotalTimeoutConstant = r3;
            WriteTotalTimeoutMultiplier = w1;
            WriteTotalTimeoutConstant = w2;
        }

        /// <summary>
        /// Every line ends with CRLF, including the last one.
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
