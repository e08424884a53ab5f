using System;
using System.Threading;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Support
{
    /// <summary>
    /// Представляет вспомогательный класс для работы со слотом.
    /// </summary>
    public static class SlotHandler
    {
        static Int32 slotNumber;

        /// <summary>
        /// Interlocked makes each call return a distinct number across threads; the first call
        /// returns 1.
        /// </summary>
        public static int GetNextSlotID()
        {
            // Counts up from 1; past Int32.MaxValue it wraps to negative numbers.
            return Interlocked.Increment(ref slotNumber);
        }
    }
}
