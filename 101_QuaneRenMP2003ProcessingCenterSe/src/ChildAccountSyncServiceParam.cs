/*
 * Mutable value type that bundles the settings of a child account sync service, including periods,
 * sizes, a timeout, a client-info Hashtable and a cleaner start time.
 */
using System;
using System.Collections;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
    internal struct ChildAccountSyncServiceParam
	{
		public string RootProcessingLocation;
		public int ProcessingPeriod;
		public int PacketSize;
		public int ReplyTimeout;
		public Hashtable ClientInfo;
		public int StorePeriod;
		public TimeSpan CleanerStartTime;
	}
}
