/*
 * Byte helpers for building messages. Hex text is turned into raw bytes, and characters are
 * narrowed to single bytes.
 */
using System.Collections.Generic;
using System.Globalization;

namespace LorvoLix
{
    internal class HelperOperations
    {
        internal static byte[] LengthToByteArray(int length)
        {
            // For example, 200 gives "C8", which is one byte 0xC8. 300 gives "12C", padded to
            // "012C", which is two bytes 0x01 0x2C.
            return length > 255
                       ? ConvertStringToByteNex(length.ToString("X").PadLeft(4, '0'))
                       : ConvertStringToByteNex(length.ToString("X").PadLeft(2, '0'));
        }

        internal static byte[] ConvertStringToByteNex(string message)
        {
            // The input must have an even number of hex digits; each pair becomes one byte.
            var byteArray = new byte[message.Length/2];
            for (var i = 0; i < message.Length; i += 2)
            {
                byteArray[i/2] = byte.Parse(message.Substring(i, 2), NumberStyles.HexNumber);
            }
            return byteArray;
        }

        internal static byte[] StringToByte(string sourceString)
        {
            var byteArray = new List<byte>();
            for (var i = 0; i < sourceString.Length; i++)
            {
                // Keeps only the low 8 bits of each character; 'A' (65) becomes 65.
                byteArray.Add((byte) sourceString[i]);
            }
            return byteArray.ToArray();
        }
    }
}
