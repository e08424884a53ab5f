namespace QuaneRen.MP2003.CashDesk.CashDeskSys.PerformanceCenter
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Класс, расчитывающий показатели производительности работы кассовой программы.
    /// </summary>
    class PerformanceCenter
    {
        #region Variables
        
        /// <summary>
        /// Уникальный экземпляр класса PerformanceCenter.
        /// </summary>
        private static PerformanceCenter uniqueInstance;        
       
        /// <summary>
        /// Словарь, содержащий объекты PerformanceValue.
        /// </summary>
        private Dictionary<PerformanceType, PerformanceValue> performances =
            new Dictionary<PerformanceType, PerformanceValue>();

        #endregion variables

        /// <summary>
        /// Начинает подсчет показателей производительности.
        /// </summary>
        /// <param name="type">Тип производительности.</param>
        public void Start(PerformanceType type)
        {
            // Only the four types registered in the constructor are measured; any other type is
            // ignored without error.
            if (!performances.ContainsKey(type)) { return; }
            performances[type].Start();
        }

        /// <summary>
        /// Останавливает подсчет показателей производительности.
        /// </summary>
        /// <param name="type">Тип производительности.</param>
        public void Stop(PerformanceType type)
        {
            if (!performances.ContainsKey(type)) { return; }
            performances[type].Stop();
        }

        /// <summary>
        /// Преостанавливает подсчет показателей производительности.
        /// </summary>
        public void Pause()
        {
            // Pauses every operation at once; stopping an idle Stopwatch has no effect, so timers
            // that were not measuring stay as they were.
            foreach (PerformanceValue value in performances.Values)
            {
                value.Pause();
            }
        }

        /// <summary>
        /// Возобновляет подсчет показателей производительности.
        /// </summary>
        public void Resume()
        {
            // PerformanceValue.Resume restarts only timers holding elapsed time, so operations
            // that were not being measured when paused stay idle.
            foreach (PerformanceValue value in performances.Values)
            {
                value.Resume();
            }
        }

        /// <summary>
        /// Возвращает информацию о производительности.
        /// </summary>
        public PerformanceValue[] PerformanceInfo
        {
            get
            {
                // A new array is built on each call, so callers cannot add or remove entries, but
                // the PerformanceValue objects in it are the same ones being updated.
                PerformanceValue[] result = new PerformanceValue[performances.Values.Count];
                performances.Values.CopyTo(result, 0);
                return result;
            }
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        private PerformanceCenter()
        {
            // Each type may be added only once; a second Add with the same key throws
            // ArgumentException.
            performances.Add(
                PerformanceType.AddArticle,
                new PerformanceValue(CashDeskSysStrings.GetString(2565), PerformanceType.AddArticle));

            performances.Add(
                PerformanceType.AddClient,
                new PerformanceValue(CashDeskSysStrings.GetString(2566), PerformanceType.AddClient));

            performances.Add(
                PerformanceType.OpenReceipt,
                new PerformanceValue(CashDeskSysStrings.GetString(2567), PerformanceType.OpenReceipt));

            performances.Add(
                PerformanceType.CloseReceipt,
                new PerformanceValue(CashDeskSysStrings.GetString(2568), PerformanceType.CloseReceipt));
        }

        /// <summary>
        /// Возвращает уникальный экземпляр класса PerformanceCenter.
        /// </summary>
        /// <returns>Уникальный экземпляр класса PerformanceCenter.</returns>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static PerformanceCenter GetUniqueInstance()
        {
            // The Synchronized attribute makes concurrent first calls wait for each other, so only
            // one instance is ever created.
            if (uniqueInstance == null)
            {
                uniqueInstance = new PerformanceCenter();
            }
            return uniqueInstance;
        }
    }
}
