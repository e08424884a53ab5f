/*
 * Converts between DateTime values and the 14-digit yyyyMMddHHmmss log stamp in string or long
 * form, and formats such stamps for display. The parsing paths share IsFormatCorrect, which only
 * checks shape, so range errors are left to the DateTime constructor.
 */
using System;
using System.Text.RegularExpressions;

namespace QuaneRen.Globals
{
    /// <summary>
    /// Класс для работы с датой и временем
    /// </summary>
    public static class DateTimeHelper
    {
        public static readonly string DateFormat = "yyyyMMddHHmmss";

        /// <summary>
        /// Преобразует дату журнала в читаемый вид
        /// </summary>
        public static string LogDateToReadable(string sourceVal)
        {
            sourceVal = sourceVal.Trim();

            if(!IsFormatCorrect(sourceVal))
            {
                throw new ArgumentException(CultureStrings.InvalidDateFormat);
            }

            // Reorders the stamp into dd.MM.yyyy, three spaces, then HH:mm:ss, reading the fixed
            // offsets 0, 4, 6, 8, 10 and 12.
            return string.Format("{0}.{1}.{2}   {3}:{4}:{5}",
                sourceVal.Substring(6, 2), sourceVal.Substring(4, 2), sourceVal.Substring(0, 4),
                sourceVal.Substring(8, 2), sourceVal.Substring(10, 2), sourceVal.Substring(12, 2) );
        }

        /// <summary>
        /// Преобразует объект даты в строку 
        /// </summary>
        public static string ToLogDate(this DateTime date)
        {
            return date.ToString(DateFormat);
        }

        /// <summary>
        /// Преобразует объект даты в число 
        /// </summary>
        public static long ToIntLogDate(DateTime date)
        {
            // A 14-digit stamp exceeds the range of int but fits in a long.
            return Convert.ToInt64(date.ToString(DateFormat));
        }

        /// <summary>
        /// Проверяет соответсвие числа формату даты и времени 
        /// </summary>
        public static bool IsFormatCorrect(string sourceVal)
        {
            Regex digitRegex = new Regex(@"^[0-9]+$");
            sourceVal = sourceVal.Trim();

            // Only length and digits are checked here. A longer all-digit string passes and its
            // extra digits are ignored by the fixed offsets, and a value such as month 13 also
            // passes.
            if(sourceVal.Length < DateFormat.Length)
            {
                return false;
            }

            if(!digitRegex.IsMatch(sourceVal))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Преобразует строку в объект даты времени
        /// </summary>
        public static DateTime LogToDate(string sourceVal)
        {
            sourceVal = sourceVal.Trim();

            if(!IsFormatCorrect(sourceVal))
            {
                throw new ArgumentException(CultureStrings.InvalidDateFormat);
            }

            int years = Convert.ToInt32(sourceVal.Substring(0, 4));
            int month = Convert.ToInt32(sourceVal.Substring(4, 2));
            int days = Convert.ToInt32(sourceVal.Substring(6, 2));
            int hour = Convert.ToInt32(sourceVal.Substring(8, 2));
            int min = Convert.ToInt32(sourceVal.Substring(10, 2));
            int sec = Convert.ToInt32(sourceVal.Substring(12, 2));

            // An out-of-range field, such as month 13 or day 31 in a 30-day month, makes this
            // constructor throw ArgumentOutOfRangeException.
            return new DateTime(years, month, days, hour, min, sec);
        }

        /// <summary>
        /// Преобразует число в объект даты времени
        /// </summary>
        public static DateTime LogToDate(long sourceVal)
        {
            // A long with fewer than 14 digits fails the length check and throws
            // ArgumentException.
            return LogToDate(sourceVal.ToString());
        }

    }
}
