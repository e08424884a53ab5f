/*
 * Keeps registered clients in a Hashtable keyed by registration token, with most members locking
 * that table around their work. Lookups return the stored ClientInfo objects themselves.
 * CreateClientsList and ToArray build new collections under the lock, so callers can iterate them
 * without holding it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCenter;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	internal sealed class ClientInfoList: IEnumerable
	{
		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return clientInfoList.GetEnumerator();
		}

		#endregion

		/// <summary>
		/// Exposes the locked table itself; GetEnumerator takes no lock, so a caller enumerating
		/// directly has to lock this object to stay in step with the other members.
		/// </summary>
		public object SyncObject
		{
			get
			{ 
				return clientInfoList;
			}
		}

		/// <summary>
		/// Copies each client's fields into a new ProcessingSyncInfo, so the returned list does not
		/// share objects with the table.
		/// </summary>
		public List<ProcessingSyncInfo> CreateClientsList()
		{
			lock (clientInfoList)
			{
				List<ProcessingSyncInfo> infoList = new List<ProcessingSyncInfo>();

				foreach (DictionaryEntry entry in clientInfoList)
				{
					ClientInfo clientInfo = (ClientInfo)entry.Value;
					ProcessingSyncInfo mpClient = new ProcessingSyncInfo();
					mpClient.HostName = clientInfo.HostName;
					mpClient.SystemName = clientInfo.SystemName;
					mpClient.LastActivityTime = clientInfo.LastActivityTime;
					mpClient.LastError = clientInfo.LastError;
					mpClient.LastSyncTime = clientInfo.LastSyncTime;
					mpClient.ReceivedPackets = clientInfo.ReceivedPackets;
					mpClient.RegiterTime = clientInfo.RegiterTime;
					mpClient.SentPackets = clientInfo.SentPackets;
					mpClient.SyncStatus = clientInfo.SyncStatus;
					mpClient.SystemID = clientInfo.SystemID;

					infoList.Add(mpClient);
				}
				return infoList;
			}
		}

		/// <summary>
		/// Indexer assignment replaces any client already registered under the same token instead
		/// of throwing.
		/// </summary>
		public void Add(ClientInfo clientInfo)
		{
			lock(clientInfoList)
			{
				clientInfoList[clientInfo.RegToken] = clientInfo;
			}
		}

		public void Remove(Guid regToken)
		{
			lock(clientInfoList)
			{
				clientInfoList.Remove(regToken);
			}
		}

		/// <summary>
		/// Linear scan that returns the first client with that system ID, or null; if several
		/// match, Hashtable order decides which is returned.
		/// </summary>
		public ClientInfo FindClient(int systemID)
		{
			ClientInfo retVal = null;
			lock(clientInfoList)
			{
				foreach (DictionaryEntry entry in clientInfoList)
				{
					ClientInfo clientInfo = (ClientInfo)entry.Value;
					if(clientInfo.SystemID == systemID)
					{
						retVal = clientInfo;
						break;
					}
				}
			}

			return retVal;
		}

		/// <summary>
		/// The Hashtable indexer yields null for a token that is not registered.
		/// </summary>
		public ClientInfo FindClient(Guid regToken)
		{
			ClientInfo retVal;
			lock(clientInfoList)
			{
				retVal = (ClientInfo)clientInfoList[regToken];
			}
			return retVal;
		}


		public void Clear()
		{
			lock(clientInfoList)
			{
				clientInfoList.Clear();
			}
		}

		public ClientInfo[] ToArray()
		{
			List<ClientInfo> retVal = new List<ClientInfo>();
			lock(clientInfoList)
			{
				foreach (DictionaryEntry entry in clientInfoList)
				{
					ClientInfo clientInfo = (ClientInfo)entry.Value;
					retVal.Add(clientInfo);
				}
			}
			return retVal.ToArray();
		}

		public int Count
		{
			get { return clientInfoList.Count; }
		}

		/// <summary>
		/// FindClient locks the same table again; Monitor locks are reentrant, so the nested lock
		/// does not block. An unknown token throws ProcessingException.
		/// </summary>
		public void UpdateActivityTime(Guid regToken)
		{
			lock(clientInfoList)
			{
				ClientInfo client = FindClient(regToken);
				if(client == null)
				{
					throw new ProcessingException(CultureStrings.ClientNotFound);
				}
				client.UpdateActivityTime();
			}	
		}

		public void UpdateSyncTime(Guid regToken)
		{
			lock(clientInfoList)
			{
				ClientInfo client = FindClient(regToken);
				if(client == null)
				{
					throw new ProcessingException(CultureStrings.ClientNotFound);
				}
				client.UpdateSyncTime();
			}	
		}

		private Hashtable clientInfoList = new Hashtable();
	}
}
