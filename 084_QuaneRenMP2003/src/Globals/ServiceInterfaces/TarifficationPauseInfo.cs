using System;

namespace QuaneRen.MP2003.Globals.ServiceInterfaces
{
	/// <summary>
	/// Serializable so it can cross the service interface. The unit of PauseTime is not stated
	/// here.
	/// </summary>
	[Serializable]
    public class TarifficationPauseInfo
    {
        private int pauseTime;
        private DateTime pauseBegin;
        /// <summary>
        /// Both values are stored as given, with no check; the type is immutable after
        /// construction.
        /// </summary>
        public TarifficationPauseInfo(DateTime pauseBegin, int pauseTime)
        {
            this.pauseTime = pauseTime;
            this.pauseBegin = pauseBegin;
        }
        public int PauseTime
        {
            get
            {
                return pauseTime;
            }
        }
        public DateTime PauseBegin
        {
            get
            {
                return pauseBegin;
            }
        }
    }
}
