/*
 * Holds one registered client's state: the settings it sent in a Hashtable, checked for five
 * required keys at construction, plus the registration token, local-time timestamps, packet
 * counters, sync status, last error and the in-cycle flag. Typed properties convert the stored
 * settings on every read. ClientActivityThread reads PingTime, ReplyTimeout and LastActivityTime
 * to decide when to remove the client by RegToken.
 */
using System;
using System.Collections;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	#region ClientInfo
	internal sealed class ClientInfo
	{
		#region Public Methods

		public ClientInfo(Guid regToken, Hashtable clientInfo)
		{
			// Each required key is checked in turn and the first missing one is named in the
			// ArgumentException; a key that is present with a null value passes.
			if (!clientInfo.ContainsKey(SyncConst.ClientInfo.SystemID))
			{
				throw new ArgumentException(String.Format(CultureStrings.ClientInfoKeyIsMissing, SyncConst.ClientInfo.SystemID));
			}
			if (!clientInfo.ContainsKey(SyncConst.ClientInfo.HostName))
			{
				throw new ArgumentException(String.Format(CultureStrings.ClientInfoKeyIsMissing, SyncConst.ClientInfo.HostName));
			}
			if (!clientInfo.ContainsKey(SyncConst.ClientInfo.SystemName))
			{
				throw new ArgumentException(String.Format(CultureStrings.ClientInfoKeyIsMissing, SyncConst.ClientInfo.SystemName));
			}
			if (!clientInfo.ContainsKey(SyncConst.ClientInfo.PingTime))
			{
				throw new ArgumentException(String.Format(CultureStrings.ClientInfoKeyIsMissing, SyncConst.ClientInfo.PingTime));
			}

			if (!clientInfo.ContainsKey(SyncConst.ClientInfo.ReplyTimeout))
			{
				throw new ArgumentException(String.Format(CultureStrings.ClientInfoKeyIsMissing, SyncConst.ClientInfo.ReplyTimeout));
			}

			this.regToken      = regToken;
			this.clientInfo    = clientInfo;
			// Registration counts as the first activity, so the idle timeout runs from here until
			// a later update.
			this.registerTime  = DateTime.Now;
			this.lastActivityTime = registerTime;
		}

		public Guid RegToken
		{
			get{return regToken;}
		}

		public int SystemID
		{
			get
			{
				// Converted on each read; a null value yields 0 and a non-numeric string throws
				// FormatException.
				return Convert.ToInt32(clientInfo[SyncConst.ClientInfo.SystemID]);
			}
		}

		public string HostName
		{
			get{return Convert.ToString(clientInfo[SyncConst.ClientInfo.HostName]);}
		}
		
		public string SystemName
		{
			get{return Convert.ToString(clientInfo[SyncConst.ClientInfo.SystemName]);}
		}

		public int PingTime
		{
			// Treated as milliseconds by ClientActivityThread, which allows three ping periods of
			// silence or the reply timeout, whichever is larger.
			get{return Convert.ToInt32(clientInfo[SyncConst.ClientInfo.PingTime]);}
		}

		public int ReplyTimeout
		{
			get{return Convert.ToInt32(clientInfo[SyncConst.ClientInfo.ReplyTimeout]);}
		}

		public DateTime RegiterTime
		{
			get{return registerTime;}
		}

		public DateTime LastActivityTime
		{
			get{return lastActivityTime;}
			set{lastActivityTime = value;}
		}

		/// <summary>
		/// Null until the first UpdateSyncTime or an explicit set.
		/// </summary>
		public DateTime? LastSyncTime 
		{
			get {return lastSyncTime;}
			set {lastSyncTime = value;}
		}

		public int ReceivedPackets
		{
			get{return receivedPackets;}
			set{receivedPackets = value;}
		}

		public int SentPackets
		{
			get{return sentPackets;}
			set{sentPackets = value;}
		}

		public AccountSyncStatus SyncStatus
		{
			get{return syncStatus;}
			set{syncStatus = value;}
		}

		public Exception LastError
		{
			get{return lastError;}
			set{lastError = value;}
		}

		public bool IsInCycle
		{
			get {return isInCycle;}
			set {isInCycle = value;}
		}
		
		public void UpdateActivityTime()
		{
			lastActivityTime = DateTime.Now;
		}

		/// <summary>
		/// A sync also counts as activity, so both stamps receive the current local time.
		/// </summary>
		public void UpdateSyncTime()
		{
			lastSyncTime = DateTime.Now;
			lastActivityTime = DateTime.Now;
		}
		#endregion

		#region Private Fields

		private Guid      regToken;
		private Hashtable clientInfo;
		
		private DateTime registerTime;
		private DateTime lastActivityTime;
		private DateTime? lastSyncTime;

		private int  receivedPackets;
		private int  sentPackets;

		/// <summary>
		/// Stays None until a caller sets another status.
		/// </summary>
		private AccountSyncStatus syncStatus = AccountSyncStatus.None;
		private Exception lastError;
		private bool isInCycle;
		
		#endregion
	}
	#endregion
}
