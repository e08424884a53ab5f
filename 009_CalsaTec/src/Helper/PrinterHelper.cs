using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace CalsaTec.Helper
{
    /// <summary>
    /// Преобразования кадров SA-97: байт передаётся двумя шестнадцатеричными ASCII-символами,
    /// суммы и количества - упакованным BCD, контрольный байт - XOR символов кадра.
    /// </summary>
    public static class PrinterHelper
    {
        private const string Hex = "0123456789ABCDEF";

        public static byte[] Bytetobyte2(byte value)
        {
            return new[] { (byte)Hex[value >> 4], (byte)Hex[value & 0x0F] };
        }

        public static byte Byte2Tobyte(byte[] value)
        {
            return (byte)((Hex.IndexOf(char.ToUpper((char)value[0])) << 4) + Hex.IndexOf(char.ToUpper((char)value[1])));
        }

        /// <summary>
        /// XOR байтов data с start по end (не включая end).
        /// </summary>
        public static byte GetCRC(byte[] data, int start, int end)
        {
            byte crc = 0;
            for (int i = start; i < end; i++)
                crc ^= data[i];
            return crc;
        }

        public static long BcdToInt64(byte[] data)
        {
            long value = 0;
            foreach (byte b in data)
                value = value * 100 + (b >> 4) * 10 + (b & 0x0F);
            return value;
        }

        public static byte[] Int64ToBcd(long value, int length)
        {
            byte[] result = new byte[length];
            for (int i = length - 1; i >= 0; i--)
            {
                result[i] = (byte)((value % 10) + (((value / 10) % 10) << 4));
                value /= 100;
            }
            return result;
        }

        public static byte[] Int16ToBytes(ushort value)
        {
            return BitConverter.GetBytes(value);
        }

        public static string ToHexString(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in data)
                sb.Append(b.ToString("X2"));
            return sb.ToString();
        }

        /// <summary>
        /// Номера состояний, поднятых в байте состояния: разряд i даёт i + 1, сброшенный - 0.
        /// </summary>
        public static byte[] GetStatus(byte statuse)
        {
            byte[] result = new byte[8];
            for (int i = 0; i < 8; i++)
                result[i] = (byte)(((statuse >> i) & 1) != 0 ? i + 1 : 0);
            return result;
        }

        /// <summary>
        /// ESC/POS-команда печати штрихкода Code 128 (GS k 73, набор B) шестнадцатеричным текстом.
        /// </summary>
        public static string GetCode128(string barcode, Encoding encoding)
        {
            byte[] data = encoding.GetBytes(barcode);
            return "1D6B49" + ((byte)(data.Length + 2)).ToString("X2") + "7B42" + ToHexString(data);
        }

        /// <summary>
        /// Логотип построчно: по 8 точек в байте, тёмная точка - 1.
        /// </summary>
        public static byte[] GetLogo(Bitmap bmp)
        {
            List<byte> result = new List<byte>();
            for (int y = 0; y < bmp.Height; y++)
                for (int x = 0; x < bmp.Width; x += 8)
                {
                    byte b = 0;
                    for (int bit = 0; bit < 8 && x + bit < bmp.Width; bit++)
                        if (bmp.GetPixel(x + bit, y).GetBrightness() < 0.5)
                            b |= (byte)(0x80 >> bit);
                    result.Add(b);
                }
            return result.ToArray();
        }
    }
}
