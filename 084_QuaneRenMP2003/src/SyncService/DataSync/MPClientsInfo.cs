using System;
using System.Collections;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.SyncService.DataSync
{
	/// <summary>
	/// Per-client sync state. Because this is a struct holding a Hashtable, plain assignment shares
	/// clientInfo; Copy makes it independent.
	/// </summary>
	public struct MPClientsInfo
	{
		public int clientID;
		public MPSyncStatus syncStatus;
		public System.DateTime connectionTime;
		public System.DateTime lastActivityTime;
		public bool syncStatusConfirmed;
		public Hashtable clientInfo;
		public System.DateTime timeSyncRequested;
		public BlockType blockType;
		public System.Guid syncObjID;

		public MPClientsInfo Copy()
		{
			MPClientsInfo recapy = new MPClientsInfo();
			recapy.clientID = this.clientID;
			recapy.syncStatus = this.syncStatus;
			recapy.connectionTime = new DateTime(this.connectionTime.Ticks);
			recapy.lastActivityTime = new DateTime(lastActivityTime.Ticks);
			recapy.syncStatusConfirmed = this.syncStatusConfirmed;
			recapy.timeSyncRequested = new DateTime(timeSyncRequested.Ticks);
			recapy.blockType = this.blockType;
			recapy.syncObjID = this.syncObjID;
			recapy.clientInfo = new Hashtable();
			// Nested Hashtables and Dictionary<int,int> values are copied one level deep. Any
			// other value is cast to string, so a different type throws, and a null clientInfo
			// throws too.
			foreach (DictionaryEntry entry in this.clientInfo)
			{
				if (entry.Value is Hashtable)
				{
					var tmp = new Hashtable();
					var h = (Hashtable)entry.Value;
					foreach (DictionaryEntry entry1 in h)
					{
						tmp[entry1.Key] = entry1.Value;
					}
					recapy.clientInfo[entry.Key] = tmp;
				}
				else if (entry.Value is System.Collections.Generic.Dictionary<int, int>)
				{
					var tmp = new System.Collections.Generic.Dictionary<int, int>();
					var h = (System.Collections.Generic.Dictionary<int, int>)entry.Value;
					foreach (var key in h.Keys)
					{
						tmp[key] = h[key];
					}
					recapy.clientInfo[entry.Key] = tmp;
				}
				else
				{
					recapy.clientInfo[entry.Key] = string.Copy((string)entry.Value);
				}
			}
			return recapy;
		}
	}
}
