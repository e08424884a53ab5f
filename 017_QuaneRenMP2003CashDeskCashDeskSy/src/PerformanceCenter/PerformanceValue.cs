namespace QuaneRen.MP2003.CashDesk.CashDeskSys.PerformanceCenter
{
    using System.Diagnostics;
    
    /// <summary>
    /// Класс, содержащий информацию о производительности.
    /// </summary>
    public class PerformanceValue
    {
        #region Variables

        /// <summary>
        /// Максимальное время выполнения в миллисекундах.
        /// </summary>
        private long maxTime;

        /// <summary>
        /// Минимальное время выполнения в миллисекундах.
        /// </summary>
        private long minTime;
        
        /// <summary>
        /// Общее время выполнения в миллисекундах.
        /// </summary>
        private long totalTime;

        /// <summary>
        /// Количество выполнений.
        /// </summary>
        private long count;

        /// <summary>
        /// Таймер для подсчета показателей производительности.
        /// </summary>
        private Stopwatch timer = new Stopwatch();

        /// <summary>
        /// Имя операции, для которой вычисляется показатель производительности.
        /// </summary>
        private string name;

        /// <summary>
        /// Тип показателя производительности.
        /// </summary>
        private PerformanceType performanceType;

        #endregion variables

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="name">Имя операции, для которой вычисляется показатель производительности.</param>
        /// <param name="performanceType">Тип производительности.</param>
        internal PerformanceValue(string name, PerformanceType performanceType)
        {
            this.performanceType = performanceType;
            this.name = name;
        }
        
        #region Properties

        /// <summary>
        /// Возвращает максимальное время выполнения в секундах.
        /// </summary>
        public double MaxTime
        {
            // Stored in milliseconds: 1500 ms reads as 1.5 seconds.
            get { return maxTime / 1000.0; }
        }

        /// <summary>
        /// Возвращает минимальное время выполнения в секундах.
        /// </summary>
        public double MinTime
        {
            get { return minTime / 1000.0; }
        }

        /// <summary>
        /// Возвращает среднее время выполнения в секундах.
        /// </summary>
        public double MeanTime
        {
            get
            {
                if (count > 0)
                {
                    // With more than two runs the fastest and slowest are dropped: 100, 200, 300
                    // and 900 ms give (1500 - 100 - 900) / 2 = 250 ms, or 0.25 s. The division is
                    // on long values, so fractions of a millisecond are cut off before converting.
                    return count > 2 ? (totalTime - minTime - maxTime) / (count - 2) / 1000.0 : totalTime / count / 1000.0;
                }
                return 0;
            }
        }

        /// <summary>
        /// Возвращает количество выполнений.
        /// </summary>
        public long Count
        {
            get { return count; }
        }

        /// <summary>
        /// Возвращает имя операции, для которой вычисляется показатель производительности.  
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Возвращает тип производительности.  
        /// </summary>
        internal PerformanceType PerformanceType
        {
            get { return performanceType; }
        }

        #endregion Properties

        /// <summary>
        /// Запуск таймера.
        /// </summary>
        internal void Start()
        {
            // Start while already running discards the unfinished measurement and begins a new one
            // without counting it.
            if (timer.IsRunning)
            {
                timer.Stop();
            }
            timer.Reset();
            timer.Start();
        }

        /// <summary>
        /// Остановка таймера.
        /// </summary>
        internal void Stop()
        {
            // Only a running timer is recorded; a Stop after Pause records nothing and leaves the
            // elapsed time for Resume or the next Start.
            if (timer.IsRunning)
            {
                timer.Stop();

                count++;

                if (timer.ElapsedMilliseconds > maxTime)
                {
                    maxTime = timer.ElapsedMilliseconds;
                }
                // Zero marks that no minimum has been recorded yet, so the first recorded run
                // always sets it.
                if (timer.ElapsedMilliseconds < minTime || minTime == 0)
                {
                    minTime = timer.ElapsedMilliseconds;
                }

                totalTime += timer.ElapsedMilliseconds;
                // Reset leaves zero elapsed, so a later Resume will not restart this timer.
                timer.Reset();
            }
        }

        /// <summary>
        /// Приостановка таймера.
        /// </summary>
        internal void Pause()
        {
            timer.Stop();
        }

        /// <summary>
        /// Возобновление таймера.
        /// </summary>
        internal void Resume()
        {
            // Zero elapsed means the timer was never started or was already stopped and reset;
            // only a measurement interrupted by Pause continues.
            if (!timer.IsRunning && timer.ElapsedMilliseconds > 0)
            {
                timer.Start();
            }
        }
    }
}
