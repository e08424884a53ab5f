#region

using System;

#endregion

namespace FenvaVio.Helper
{
    public partial class PrinterHelper
    {
        /// <summary>
        /// Метод для получения значения количества знаков после запятой из входного байта
        /// </summary>
        /// <param name="value">Входное байт</param>
        /// <returns>Значение после запятой</returns>
        public static byte GetDecimalPlaceFromRead(byte value)
        {
            // Pads the value to 8 binary digits so that the fixed Substring offsets address bits
            // 0-2 and 3-5.
            string strDecimalPlace = Convert.ToString(value, 2);

            if (strDecimalPlace.Length < 8)
            {
                strDecimalPlace = new string('0', 8 - strDecimalPlace.Length) + strDecimalPlace;
            }
            // Bits 0-2 and bits 3-5 must hold the same count. For example, 0x12 (00010010) gives
            // 010 and 010, so the result is 2. Bits 6-7 are ignored.
            byte quantityAfterThePoint1 = Convert.ToByte(strDecimalPlace.Substring(5, 3), 2);
            byte quantityAfterThePoint2 = Convert.ToByte(strDecimalPlace.Substring(2, 3), 2);

            if (quantityAfterThePoint1 == quantityAfterThePoint2)
            {
                return quantityAfterThePoint1;
            }

            throw new ArgumentException(
                string.Format("Неверно задано значение количесво знаков после запятой в значении [{0}]!", value));
        }

        /// <summary>
        /// Метод для получения входного значения для записи количества знаков после запятой
        /// </summary>
        /// <param name="value">Значение должно быть не больше 7, тк данное значение принимает максимальное значение 7</param>
        /// <returns>Значение 6 битового числа</returns>
        public static byte GetDecimalPlaceFromSet(byte value)
        {
            // Writes the 3-bit count twice, into bits 0-2 and 3-5, with bits 6-7 zero. For
            // example, 5 gives 00101101, which is 45.
            if (value > 7)
            {
                throw new ArgumentException(string.Format("Неверно задано значение [{0}]! Не может превышать 7!", value));
            }

            string strDecimalPlace = Convert.ToString(value, 2);

            if (strDecimalPlace.Length < 3)
            {
                strDecimalPlace = new string('0', 3 - strDecimalPlace.Length) + strDecimalPlace;
            }
            return Convert.ToByte(string.Format("00{0}{0}", strDecimalPlace), 2);
        }
    }
}
