using System;

namespace QuaneRen.MP2003.SyncService.DataSync
{
    /// <summary>
    /// Data record for one sync event. IDs, event code and direction default to 0, and DirName
    /// defaults to empty.
    /// </summary>
    public class ClntSyncActivityInfo
    {
        private int systemID = 0;
        private int sareaID = 0;
        private int eventCode = 0;
        private short direction = 0;
        /// <summary>
        /// Set to local time when the object is created, not when the event happened, unless
        /// assigned.
        /// </summary>
        private DateTime eventTime = DateTime.Now;
        private string dirName = "";

        public ClntSyncActivityInfo()
        {
        }

        public int SystemID
        {
            get { return systemID; }
            set { systemID = value; }
        }

        public int SareaID
        {
            get { return sareaID; }
            set { sareaID = value; }
        }

        public DateTime EventTime
        {
            get { return eventTime; }
            set { eventTime = value; }
        }

        public string DirName
        {
            get { return dirName; }
            set { dirName = value; }
        }

        public short Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        public int EventCode
        {
            get { return eventCode; }
            set { eventCode = value; }
        }
    }
}
