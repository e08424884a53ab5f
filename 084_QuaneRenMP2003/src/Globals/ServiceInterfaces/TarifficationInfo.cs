/*
 * Serializable snapshot of a computer session's tariffication: status, start time, session time
 * and pauses, all set once by the constructor and exposed through read-only properties.
 */
using System;

namespace QuaneRen.MP2003.Globals.ServiceInterfaces
{
    /// <summary>
    /// Данные о тарификации сессии(компьютера)
    /// </summary>
    [Serializable]
    public class TarifficationInfo
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public TarifficationInfo(TarifficationStatus sessionStatus, DateTime sessionBegin, int sessionTime, TarifficationPauseInfo[] pauses)
        {
            this.sessionStatus = sessionStatus;
            this.sessionTime = sessionTime;
            this.sessionBegin = sessionBegin;
            // The pauses array reference is stored as passed, so later changes to that array by
            // the caller show through Pauses.
            this.pauses = pauses;
        }

        private TarifficationStatus sessionStatus;

        private int sessionTime;

        private DateTime sessionBegin;

        private TarifficationPauseInfo[] pauses;

        public TarifficationPauseInfo[] Pauses
        {
            get
            {
                return pauses;
            }            
        }

        public TarifficationStatus SessionStatus
        {
            get
            {
                return sessionStatus;
            }            
        }

        public int SessionTime
        {
            get
            {
                return sessionTime;
            }            
        }

        public DateTime SessionBegin
        {
            get
            {
                return sessionBegin;
            }            
        }

    }
}
