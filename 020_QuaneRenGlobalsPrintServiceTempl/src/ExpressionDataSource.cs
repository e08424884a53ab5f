/*
 * Serializable map from ServiceItem to string that a template shares with its items. Looking up an
 * item that was never set gives an empty string. UpdateFields copies every ServiceItem value from
 * another source, so afterwards each enum value has an entry here, empty for the ones the other
 * source never set.
 */
namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Источник данных для печати.
    /// </summary>
    [Serializable]
    public class ExpressionDataSource
    {
        /// <summary>
        /// Статичные данные.
        /// </summary>
        private Dictionary<ServiceItem, string> staticData;

        /// <summary>
        /// Инициализирует экземпляр класса ExpressionDataSource.
        /// </summary>
        internal ExpressionDataSource()
        {
            // The capacity equals the number of ServiceItem values, because there is at most one
            // entry per value.
            this.staticData = new Dictionary<ServiceItem, string>(Enum.GetValues(typeof(ServiceItem)).Length);
        }

        /// <summary>
        /// Устанавливает статичные данные.
        /// </summary>
        /// <param name="item">Сервис.</param>
        /// <param name="value">Значение.</param>
        internal void SetStaticData(ServiceItem item, string value)
        {
            // The indexer adds a new entry or overwrites the existing one, so setting an item
            // twice keeps only the last value.
            this.staticData[item] = value;
        }

        /// <summary>
        /// Возвращает статичные данные.
        /// </summary>
        /// <param name="item">Сервис.</param>
        /// <returns>Статичные данные.</returns>
        internal string GetStaticData(ServiceItem item)
        {
            // Unset items give string.Empty instead of throwing KeyNotFoundException.
            if (!this.staticData.ContainsKey(item))
            {
                return string.Empty;
            }

            return this.staticData[item];
        }

        /// <summary>
        /// Обновляет соответствующие поля в дополняемом классе.
        /// </summary>
        /// <param name="ds">Данные.</param>
        internal void UpdateFields(ExpressionDataSource ds)
        {
            if (ds == null)
            {
                throw new ArgumentNullException("ds");
            }

            // Walks every enum value rather than the other source's keys, so an entry set here but
            // absent there is overwritten with an empty string.
            foreach (ServiceItem item in System.Enum.GetValues(typeof(ServiceItem)))
            {
                this.SetStaticData(item, ds.GetStaticData(item));
            }
        }
    }
}
