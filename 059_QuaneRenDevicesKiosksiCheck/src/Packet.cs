/*
 * Shared helpers for the packet classes. They convert a 16-bit value to big-endian bytes, convert
 * between strings and code page 866 bytes, and append arrays to a byte list when a frame is
 * assembled from pieces.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace QuaneRen.Devices.Kiosks.iCheck
{
    /// <summary>
    /// базовый класс для работы с пакетами
    /// </summary>
    class Packet
    {            
        /// <summary>
        /// BitConverter gives the machine's byte order, so on little-endian hosts the two bytes are
        /// swapped: 16 becomes 0x00 0x10.
        /// </summary>
        public static byte[] ToBigEndian(short val)
        {
            byte[] buf = BitConverter.GetBytes(val);

            if (BitConverter.IsLittleEndian) Reverse(buf);

            return buf;
        }

        public static byte[] CreateBytes866(string sourceString)
        {            
            return Encoding.GetEncoding(866).GetBytes(sourceString);
        }

        public static string CreateString866(byte[] data)
        {
            return CreateString866(data, 0, data.Length);
        }

        /// <summary>
        /// index and count select the payload, as in the parsers that skip the four header bytes.
        /// </summary>
        public static string CreateString866(byte[] data, int index, int count)
        {
            return Encoding.GetEncoding(866).GetString(data, index, count);
        }

        /// <summary>
        /// Swaps pairs from both ends inward, in place. With an odd length the middle byte stays
        /// where it is.
        /// </summary>
        protected static void Reverse(byte[] source)
        {            
            for (int i = 0; i < source.Length / 2; i++)
            {
                byte tmp = source[i];
                source[i] = source[source.Length - 1 - i];
                source[source.Length - 1 - i] = tmp;                
            }
        }

        protected static void AddToList(List<byte> list, byte[] buf)
        {
            foreach (byte val in buf) list.Add(val);
        }
    }
}
