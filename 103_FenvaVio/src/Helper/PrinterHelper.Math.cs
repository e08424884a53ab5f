/*
 * Static byte conversions: bytes to and from ASCII digits, nibbles to and from characters, an XOR
 * checksum, a hex string for a barcode, and a split of a byte into per-bit flags.
 */
#region

using System;
using System.Text;

#endregion

namespace FenvaVio.Helper
{
    public partial class PrinterHelper
    {
        public static byte[] Bytetobyte3(byte src)
        {
            // The "00" format pads to two digits, so 7 gives '0','7'. Values 100 to 255 give three
            // digits.
            return Encoding.ASCII.GetBytes(src.ToString("00"));
        }

        public static byte Byte3Tobyte(byte[] pSrc)
        {
            // Digits over 255 overflow, and non-digits fail to parse; both throw.
            return byte.Parse(Encoding.ASCII.GetString(pSrc));
        }

        public static byte[] Bytetobyte2Lrc(byte src)
        {
            // Adds 48 to each nibble, so 0x3A gives '3' and ':'. Nibbles above 9 become the
            // characters after '9'.
            var ret = new byte[2];
            var cTmp = (byte) (src >> 4);
            ret[0] = (byte) (cTmp + 48);

            cTmp = (byte) (src & 15);
            ret[1] = (byte) (cTmp + 48);

            return ret;
        }

        public static byte Byte2TobyteLrc(byte[] pSrc)
        {
            byte c, c1;
            c = (byte) (pSrc[0] - 48);
            c = (byte) (c << 4);

            c1 = (byte) (pSrc[1] - 48);

            c = (byte) ((byte) c + c1);

            return c;
        }

        public static byte GetCrc(byte[] pData, int startInex, int ulen)
        {
            int uSum = 0;

            // ulen is an end index, not a length. Start 1 and ulen 3 XOR only bytes 1 and 2.
            for (int i = startInex; i < ulen; i++)
                uSum ^= pData[i];

            return (byte) uSum;
        }

        public static string GetCode128(string str, Encoding encoding)
        {
            string s1 = Convert.ToString(str.Length + 2, 16);
            string s = "1D6B49";
            // Writes the character count plus 2 as two hex digits. "AB" gives 04.
            s += s1.Length < 2 ? "0" + s1 : s1;
            s += "7B41";
            byte[] bytes = encoding.GetBytes(str);

            foreach (byte c in bytes)
            {
                s1 = Convert.ToString(c, 16);
                s += c < 0x10 ? "0" + s1 : s1;
            }
            return s.ToUpper();
        }

        /// <summary>
        /// Значения битов от 0 .. 7
        /// </summary> 
        public static byte[] GetStatus(byte value)
        {
            // Slot i gets i+1 when bit i is set, otherwise 0. For example, 5 gives
            // {1,0,3,0,0,0,0,0}.
            var arrStatus = new byte[8];

            byte nMask = 128;
            int i;

            for (i = 7; i >= 0; i--)
            {
                if (value >= nMask)
                {
                    arrStatus[i] = (byte) (i + 1);
                    value -= nMask;

                    if (value == 0)
                        break;
                }

                nMask /= 2;
            }

            return arrStatus;
        }
    }
}
