/*
 * Static byte helpers for the printer protocol: ASCII decimal and nibble encodings of single
 * bytes, an XOR check over a buffer range, a hex-text barcode command, a bit-position table for a
 * status byte, and packing of the decimal-places setting. Methods keep no state, so call order
 * does not matter.
 */
using System;
using System.Text;

namespace Brilalor.Helper
{
    public enum PrinterType
    {
        CitizenCts310Ii = 0x01,
        EpsonTm260 = 0x02,
    }

    /// <summary>
    ///     Вспомогательные методы для принтера
    /// </summary>
    public class PrinterHelper
    {
        /// <summary>
        ///     Преобразование байта в 3 байта
        /// </summary>
        /// <param name="src">Входящий байт</param>
        /// <returns></returns>
        public static byte[] Bytetobyte3(byte src)
        {
            // Gives at least two ASCII decimal digits: 7 becomes "07" (0x30, 0x37), while 200
            // yields three bytes.
            return Encoding.ASCII.GetBytes(src.ToString("00"));
        }

        /// <summary>
        ///     Преобразование 3 байта в 1 байт
        /// </summary>
        /// <param name="pSrc">Входящие 3 байта</param>
        /// <returns></returns>
        public static byte Byte3Tobyte(byte[] pSrc)
        {
            return Byte.Parse(Encoding.ASCII.GetString(pSrc));
        }

        /// <summary>
        ///     Байт в два байта для контрольной суммы
        /// </summary>
        /// <param name="src">(Байт)Входящий байт</param>
        /// <returns></returns>
        public static byte[] Bytetobyte2Lrc(byte src)
        {
            var tmp = new byte[2];
            // Each nibble is added to 0x30, so 0xA5 becomes 0x3A, 0x35; nibbles 10–15 land on ':'
            // to '?', not 'A'–'F', and Byte2TobyteLrc turns 0x3A, 0x35 back into 0xA5.
            var low = (byte)(src >> 4);
            tmp[0] = (byte)(low + 0x30);
            low = (byte)(src & 0x0F);
            tmp[1] = (byte)(low + 0x30);

            return tmp;
        }

        /// <summary>
        ///     2 байта в один байт для контрольной суммы
        /// </summary>
        /// <param name="pSrc">(Byte[])Входящий массив</param>
        /// <returns></returns>
        public static byte Byte2TobyteLrc(byte[] pSrc)
        {
            return (byte)(((pSrc[0] - 0x30) << 4) + (pSrc[1] - 0x30));
        }

        /// <summary>
        ///     Расчет CRC пакета
        /// </summary>
        /// <param name="pData">Входящий буфер</param>
        /// <param name="startInex"></param>
        /// <param name="ulen">Длина буфера</param>
        /// <returns></returns>
        public static byte GetCrc(byte[] pData, int startInex, int ulen)
        {
            var unCRC = 0;
            // ulen is an exclusive end index, not a count: start 1, end 3 over 02 41 42 03 gives
            // 0x41 ^ 0x42 = 0x03.
            for (int i = startInex; i < ulen; i++)
            {
                unCRC = unCRC ^ pData[i];
            }

            return (byte)unCRC;
        }

        public static string GetCode128(string str, Encoding encoding)
        {
            // Builds the ESC/POS GS k barcode command as hex text; 0x49 selects CODE128 and "{A"
            // (7B 41) picks code set A, so the length byte counts two more than str.
            string hex = Convert.ToString(str.Length + 2, 16);
            string data = "1D6B49";
            data += hex.Length < 2 ? "0" + hex : hex;
            data += "7B41";
            foreach (byte tmp in encoding.GetBytes(str))
            {
                hex = Convert.ToString(tmp, 16);
                data += tmp < 16 ? "0" + hex : hex;
            }
            return data.ToUpper();
        }

        public static byte[] GetStatus(byte value)
        {
            var status = new byte[8];
            byte mask = 0b10000000;
            // Walks bits from high to low; a set bit at position i stores i + 1 in status[i],
            // others stay 0, so 0x05 gives status[0] = 1 and status[2] = 3.
            for (int i = 7; i >= 0; i--)
            {
                if (value >= mask)
                {
                    status[i] = (byte)(i + 1);
                    value -= mask;
                    if (value == 0) break;
                }
                mask = (byte)(mask / 2);
            }
            return status;
        }

        public static byte GetDecimalPlaceFromRead(byte value)
        {
            string bt = Convert.ToString(value, 2);
            if (bt.Length < 8)
            {
                // Padding to eight bits keeps the substrings aligned; bits 0–2 and 3–5 must match
                // and bits 6–7 are ignored, so 0x1B (00011011) returns 3.
                bt = new string('0', 8 - bt.Length) + bt;
            }
            byte val1 = Convert.ToByte(bt.Substring(5, 3), 2);
            byte val2 = Convert.ToByte(bt.Substring(2, 3), 2);
            if (val1 == val2)
            {
                return val1;
            }
            else
            {
                throw new ArgumentException(string.Format("Неверно задано значение количесво знаков после запятой в значении [{0}]!", value));
            }

        }

        public static byte GetDecimalPlaceFromSet(byte value)
        {
            if (value > 7)
            {
                throw new ArgumentException(string.Format("Неверно задано значение [{0}]! Не может превышать 7!", value));
            }
            string val = Convert.ToString(value, 2);
            if (val.Length < 3)
            {
                val = new string('0', 3 - val.Length) + val;
            }
            // Writes the three bits twice: 3 becomes "011" and then "00011011", which is 0x1B.
            return Convert.ToByte(string.Format("00{0}{0}", val), 2);
        }

    }
}
