/*
 * Builds framed byte packets for a two-line text display. The text is split or padded into two
 * rows of exactly rowLength characters and encoded with code page 1251. It is then wrapped as DLE
 * STX, a command byte, RE, the data with every DLE byte doubled, and DLE ETX. The default packet
 * carries text only, while the timed packet appends one timeToShow byte before the doubling, so
 * that byte is escaped too.
 */
using System;
using QuaneRen.Globals;
using System.Text;

namespace QuaneRen.Devices.CompositeDevice
{
    internal class IndicatorParser
    {
        /// <summary>
        /// Cuts one string into two rows at rowLength; characters past twice the row length are
        /// dropped.
        /// </summary>
        public static byte[] IndicatorDefaultPacket(string message, int rowLength)
        {
            string line1 = "";
            string line2 = "";
            Split(message, rowLength, out line1, out line2);
            return IndicatorDefaultPacket(line1, line2, rowLength);
        }
        /// <summary>
        /// Here columnsCount serves as the row length for both splitting and padding.
        /// </summary>
        public static byte[] IndicatorPacket(string message, int columnsCount, byte timeToShow)
        {
            string line1 = "";
            string line2 = "";
            Split(message, columnsCount, out line1, out line2);
            return IndicatorPacket(line1, line2, columnsCount, timeToShow);
        }
        #region Static Members
        public static byte[] IndicatorDefaultPacket(string line1, string line2, int rowLength)
        {
            string message = Normalize(line1, line2, rowLength);
            byte[] data = Encoding.GetEncoding(1251).GetBytes(message);

            int numDLE = NumDLE(data, data.Length);
            // Two bytes of header and two of trailer around the command bytes: with rowLength 20
            // and no 0x10 in the data, the packet is 6 + 40 = 46 bytes, plus one for each 0x10 in
            // the data.
            byte[] packetToSend = new byte[6 + data.Length + numDLE];

            packetToSend[0] = (byte)CmdType.DLE;
            packetToSend[1] = (byte)CmdType.STX;
            packetToSend[2] = 0xD3;
            packetToSend[3] = (byte)CmdType.RE;
            // SRC + SEQ + CMD + DATA + ... + DATA
            FillData(packetToSend, data, 4, data.Length);
            packetToSend[packetToSend.Length - 2] = (byte)CmdType.DLE;
            packetToSend[packetToSend.Length - 1] = (byte)CmdType.ETX;
            return packetToSend;
        }
        public static byte[] IndicatorPacket(string line1, string line2, int rowLength, byte timeToShow)
        {
            string message = Normalize(line1, line2, rowLength);
            byte[] messageBytes = Encoding.GetEncoding(1251).GetBytes(message);
            byte[] data = new byte[messageBytes.Length + 1];
            messageBytes.CopyTo(data, 0);
            // The display time travels as the last data byte, after both padded rows.
            data[data.Length - 1] = timeToShow;

            int numDLE = NumDLE(data, data.Length);
            int offset = 4;
            int etxSize = 2;
            // The same size rule as the default packet: with rowLength 20 and no 0x10 in the data,
            // it is 4 + 41 + 2 = 47 bytes.
            byte[] packetToSend = new byte[offset + data.Length + numDLE + etxSize];

            packetToSend[0] = (byte)CmdType.DLE;
            packetToSend[1] = (byte)CmdType.STX;
            packetToSend[2] = 0xDD;
            packetToSend[3] = (byte)CmdType.RE;
            // SRC + SEQ + CMD + DATA + ... + DATA
            FillData(packetToSend, data, 4, data.Length);
            packetToSend[packetToSend.Length - 2] = (byte)CmdType.DLE;
            packetToSend[packetToSend.Length - 1] = (byte)CmdType.ETX;
            return packetToSend;
        }
        /// <summary>
        /// Writes an extra DLE after every DLE copied. The target must be sized with NumDLE, or the
        /// extra bytes run past the end of the array.
        /// </summary>
        private static void FillData(byte[] packetToSend, byte[] data, int indexFrom, int count)
        {
            int j = indexFrom;
            for (int i = 0; i < count; i++)
            {
                packetToSend[j] = data[i];
                j++;
                if (data[i] == (byte)CmdType.DLE)
                {
                    packetToSend[j] = (byte)CmdType.DLE;
                    j++;
                }
            }
        }
        private static int NumDLE(byte[] data, int count)
        {
            int numDLE = 0;
            for (int i = 0; i < count; i++)
            {
                if (data[i] == (byte)CmdType.DLE)
                {
                    numDLE++;
                }
            }
            return numDLE;
        }
        /// <summary>
        /// Examples with rowLength 4: "ABCDEFGHIJ" gives "ABCD" and "EFGH", "ABCDEF" gives "ABCD"
        /// and "EF", and "AB" gives "AB" and "".
        /// </summary>
        private static void Split(string message, int rowLength, out string line1, out string line2)
        {
            line1 = message;
            line2 = "";
            if (line1.Length > rowLength)
            {
                line1 = line1.Substring(0, rowLength);
                if (message.Length > rowLength * 2)
                {
                    line2 = message.Substring(rowLength, rowLength);
                }
                else
                {
                    line2 = message.Substring(rowLength);
                }
            }
        }
        /// <summary>
        /// Forces each line to exactly rowLength by truncating or right-padding with spaces; "Hi"
        /// and "" with rowLength 4 become "Hi" followed by six spaces, eight characters in all.
        /// </summary>
        private static string Normalize(string line1, string line2, int rowLength)
        {
            if (line1.Length > rowLength)
            {
                line1 = line1.Substring(0, rowLength);
            }
            else
            {
                line1 = line1.PadRight(rowLength, ' ');
            }
            if (line2.Length > rowLength)
            {
                line2 = line2.Substring(0, rowLength);
            }
            else
            {
                line2 = line2.PadRight(rowLength, ' ');
            }
            return line1 + line2;
        }
        #endregion
        #region Enumiration
        /// <summary>
        /// DLE, STX and ETX carry the ASCII control-code values of those names; RE is the zero byte
        /// written at offset 3.
        /// </summary>
        private enum CmdType
        {
            DLE = 0x10,
            STX = 0x02,
            ETX = 0x03,
            RE = 0x00,
        };
        #endregion
    }
}
