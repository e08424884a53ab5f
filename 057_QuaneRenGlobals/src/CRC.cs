/*
 * Computes a 16-bit checksum over an inclusive byte range, folding each byte in as two 4-bit
 * halves, low half first, through a 16-entry lookup table. The shorter overloads extend the range
 * to the array's end.
 */
using System;

namespace QuaneRen.Globals
{
    public class CRC
    {
        public static UInt16 crc16(byte[] buff)
        {
            // The end index is inclusive, so an empty array gives to = -1 and the range check
            // throws.
            return crc16(buff, 0, buff.Length - 1);
        }

        public static UInt16 crc16(byte[] buff, int from)
        {
            return crc16(buff, from, buff.Length - 1);
        }

        public static UInt16 crc16(byte[] buff, int from, int to)
        {
            if(from < 0 || to < 0 || from > to)
            {
                throw new ArgumentOutOfRangeException("crc16 parameters out of range exception");
            }

            // Starting from zero, a single zero byte leaves crc at zero, because both of its
            // halves select table entry 0.
            UInt16 crc = 0;
            {
                UInt16 tmp;

                for(int i = from; i <= to; ++i)
                {
                    //i-й байт младшей тетрадой
                    tmp = CRC16_TABLE[crc & 0xF];
                    // The shift drops the four bits just folded in, and the table XOR below
                    // refills the top of the value.
                    crc = (UInt16)((crc >> 4) & 0xFFF);
                    crc = (UInt16)(crc ^ tmp ^ CRC16_TABLE[buff[i] & 0xF]);
                    //i-й байт старшей тетрадой
                    tmp = CRC16_TABLE[crc & 0xF];
                    crc = (UInt16)((crc >> 4) & 0xFFF);
                    crc = (UInt16)(crc ^ tmp ^ CRC16_TABLE[(buff[i] >> 4) & 0xF]);
                }
            }
            return crc;
        }

        static UInt16 [] CRC16_TABLE = new UInt16 []{
            0x0000 , 0xCC01 , 0xD801 , 0x1400 , 0xF001 , 0x3C00 , 0x2800 , 0xE401 ,
            0xA001 , 0x6C00 , 0x7800 , 0xB401 , 0x5000 , 0x9C01 , 0x8801 , 0x4400
        };
    }
}
