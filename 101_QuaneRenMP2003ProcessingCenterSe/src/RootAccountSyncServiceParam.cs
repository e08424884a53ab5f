/*
 * Mutable value type bundling root account sync settings: remote database parameters in a
 * Hashtable, pool and thread counts, periods, packet limits and a cleaner start time.
 */
using System;
using System.Collections;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
    internal struct RootAccountSyncServiceParam
    {
        public Hashtable RemoteDBParam;
        public int PoolSize;
        public int ProcessingPeriod;
        public int StorePeriod;
        public int PacketSize;
        public int RootSyncMaxPacketsCount;
        public int RootSyncThreadsCount;
        public TimeSpan CleanerStartTime;
    }
}
