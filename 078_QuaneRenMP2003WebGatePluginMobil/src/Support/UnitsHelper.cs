using System;
using System.Globalization;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Entities;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Support
{
    /// <summary>
    /// Представляет вспомогательный класс для работы с единицами измерения
    /// количества товаров.
    /// </summary>
    public static class UnitsHelper
    {
        /// <summary>
        /// Read once, when the class is first used; a later change of the current culture does not
        /// reach it.
        /// </summary>
        static readonly string separator = CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator; 

        /// <summary>
        /// Возвращает сокращенное наименование единицы измерения для
        /// номенклатурной позиции.
        /// </summary>
        /// <param name="pack">
        /// Номенклатурная позиция.
        /// </param>
        /// <returns>
        /// Строка представляющая сокращенное наименование единицы измерения.
        /// </returns>
        public static string GetShortUnitName(Article pack)
        {
            // Any pack type other than Fractional, including Exact, is reported in pieces.
            if (pack.PackType == Quantity.QuantityTypes.Fractional)
            {
                return "кг.";
            }

            return "шт.";
        }

        /// <summary>
        /// Возвращает наименование единицы измерения для номенклатурной
        /// позиции.
        /// </summary>
        /// <param name="pack">
        /// Номенклатурная позиция.
        /// </param>
        /// <returns>
        /// Строка, представляющая наименование единицы измерения.
        /// </returns>
        public static string GetUnitName(Article pack)
        {
            if (pack.PackType == Quantity.QuantityTypes.Fractional)
            {
                return "килограмм";
            }

            return "штук";
        }

        /// <summary>
        /// Возвращает преобразованное значение количества товаров.
        /// </summary>
        /// <param name="quantity">
        /// Значение количества товаров.
        /// </param>
        /// <returns>
        /// Строка, представляющая количественное значение.
        /// </returns>
        public static string GetQuantityValue(Quantity quantity)
        {
            // Exact quantities are printed by Quantity itself; every other type is treated as
            // thousandths.
            if (quantity.Type == Quantity.QuantityTypes.Exact)
            {
                return quantity.ToString();
            }

            decimal value = quantity.Amount;

            // Fractional amounts are stored in thousandths, so 1500 becomes 1.5 (printed in the
            // current culture).
            return (value / 1000m).ToString();
        }

        /// <summary>
        /// Возвращает преобразованное значение количества товаров.
        /// </summary>
        /// <param name="quantity">
        /// Значение количества товаров.
        /// </param>
        /// <returns>
        /// Десятичное число, представляющее количественное значение.
        /// </returns>
        public static decimal ConvertQuantityValue(Quantity quantity)
        {
            decimal value = quantity.Amount;
            
            if (quantity.Type == Quantity.QuantityTypes.Exact)
            {
                return value;
            }

            // Same scaling as GetQuantityValue: an amount of 250 of a non-exact type gives 0.25.
            return (value / 1000m);
        }

        /// <summary>
        /// Возвращает значение типа <see cref="Money"/>.
        /// </summary>
        /// <param name="value">
        /// Исходное значение.
        /// </param>
        /// <returns>
        /// Значение типа <see cref="Money"/>.
        /// </returns>
        public static Money GetMoneyValue(object value)
        {
            // Null and DBNull both give a default Money, so callers need no null checks of their
            // own.
            if (value == null || value == DBNull.Value)
            {
                return new Money();
            }

            string moneyString = value.ToString();
            // Both dot and comma are turned into the culture's separator, so "12.50" and "12,50"
            // parse alike.
            moneyString = moneyString.Replace(".", separator);
            moneyString = moneyString.Replace(",", separator);

            decimal decimalValue;
            bool result = decimal.TryParse(moneyString, out decimalValue);

            // An unparsable value gives a default Money rather than throwing.
            if (!result)
            {
                return new Money();
            }

            return new Money(decimalValue);
        }
    }
}
