/*
 * Remoting endpoint: as a MarshalByRefObject it is reached by reference across application
 * domains. It keeps no state of its own and forwards each IAccountSyncService call unchanged to
 * the ServerAccountSyncService.Instance singleton. Every instance therefore shares one server
 * state, and the Guid from RegisterClient is the token the other calls take.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Data;
using QuaneRen.MP2003.ProcessingCenter;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	public sealed class RemoteAccountSyncService : MarshalByRefObject,  IAccountSyncService
	{
		#region IAccountSyncService Members

		public Guid RegisterClient(Hashtable clientInfo)
		{
			return ServerAccountSyncService.Instance.RegisterClient(clientInfo);
		}

		public void UnregisterClient(Guid regToken)
		{
			ServerAccountSyncService.Instance.UnregisterClient(regToken);
		}

		public void StartCycle(Guid regToken)
		{
			ServerAccountSyncService.Instance.StartCycle(regToken);
		}
		public void EndCycle(Guid regToken)
		{
			ServerAccountSyncService.Instance.EndCycle(regToken);
		}

		public long GetAccountUpdateNum(Guid regToken)
		{
			return ServerAccountSyncService.Instance.GetAccountUpdateNum(regToken);
		}

		public AccountSyncStatus StartSession(Guid regToken)
		{
			return ServerAccountSyncService.Instance.StartSession(regToken);
		}
	
		/// <summary>
		/// The account table and document list are passed through unchecked.
		/// </summary>
		public void WriteAccount(Guid regToken, 
			DataTable dirAccount, List<KeyValuePair<AccountDocSync, AccountTransSync[]>> accountDocList)
		{
			ServerAccountSyncService.Instance.WriteAccount(regToken, dirAccount, accountDocList);
		}
		
		public DataTable ReadAccount(Guid regToken, 
			long updateNumFrom, long updateNumTo)
		{
			return ServerAccountSyncService.Instance.ReadAccount(regToken, updateNumFrom, updateNumTo);
		}

		#endregion
	}
}
