using System;

namespace QuaneRen.MP2003.Globals
{
    /// <summary>
    ///  Параметры сканирования периода дат
    /// </summary>
    [Serializable]
    public struct ScheduleParam
    {
        /// <summary>
        /// Период
        /// </summary>
        public PeriodType PeriodTp;
        /// <summary>
        /// Значение периода
        /// </summary>
        public Byte PeriodVal;
        /// <summary>
        /// Начало обработок
        /// </summary>
        public DateTime DayStartFrom;
        /// <summary>
        /// Начальный день периода
        /// </summary>
        public Byte StartAtDay;
        /// <summary>
        /// Начальное время периода
        /// </summary>
        public DateTime StartAtTime;
    }
}
