namespace QuaneRen.MP2003.ProcessingCenter.Service
{
    /// <summary>
    /// Shared wait times, in milliseconds.
    /// </summary>
    class Timeout
    {
        //Здесь уложимся за минуту - на долгие выполнено отдельное значение.
        public static readonly int ActionWaitTimeout = 60 * 1000;
        /// <summary>
        /// Kept below ActionWaitTimeout (60000 × 0.8 = 48000) so a wait for a lock ends before the
        /// whole action times out.
        /// </summary>
        public static readonly int LockWaitTimeout = (int)(ActionWaitTimeout * 0.8); //48 sec
        public static readonly int SyncActionWaitTimeout = 180 * 1000;
    }
}
