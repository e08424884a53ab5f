/*
 * Loads the opened accounts of one client, optionally only the unlocked ones, and exposes them
 * through Result. ProcessAccountAction holds a lock on the database object while it picks one of
 * two queries bound to clientID, passes each returned row through ConvertAndCheckAccount and keeps
 * only the non-null accounts.
 */
using System.Data;
using System.Collections.Generic;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	internal sealed class LoadAccountsAction : AccountLoader
	{
		private int clientID;
		private bool onlyUnlocked;
		/// <summary>
		/// Starts as an empty array so Result is never null, whether or not rows were found.
		/// </summary>
		private Account[] result = new Account[0];

		public LoadAccountsAction(int clientID, bool onlyUnlocked, bool isRootServer)
			: base(isRootServer)
		{
			this.clientID = clientID;
			this.onlyUnlocked = onlyUnlocked;
		}

		public Account[] Result
		{
			get { return result; }
		}

		protected override void ProcessAccountAction(IMPDataBase dataBase)
		{
			lock (dataBase)
			{
				DataTable accounts;
				if (onlyUnlocked)
					accounts = dataBase.GetDir(BuildLoadOpenedUnlockedAccountsQuery(), false);
				else
					accounts = dataBase.GetDir(BuildLoadOpenedAccountsQuery(), false);

				// With no rows, Result keeps its empty array.
				if (accounts.Rows.Count == 0)
					return;

				List<Account> convertedAccounts = new List<Account>();

				foreach (DataRow row in accounts.Rows)
				{
					// A row for which the check returns null is dropped.
					Account convertedAccount = ConvertAndCheckAccount(dataBase, row);
					if (convertedAccount != null)
					{
						convertedAccounts.Add(convertedAccount);
					}
				}

				// Assigned only after every row is handled, so an exception part-way leaves Result
				// as it was.
				result = convertedAccounts.ToArray();
			}
		}

		#region BuildQuery

		private PrepQuery BuildLoadOpenedAccountsQuery()
		{
			PrepQuery localQuery = AccountQueryBuilder.BuildOpenedAccountsByClientIDQuery();
			localQuery.Parameters[SyncConst.Account.ClntID].ParamValue = this.clientID;
			return localQuery;
		}

		private PrepQuery BuildLoadOpenedUnlockedAccountsQuery()
		{
			PrepQuery localQuery = AccountQueryBuilder.BuildOpenedUnlockedAccountsByClientIDQuery();
			localQuery.Parameters[SyncConst.Account.ClntID].ParamValue = this.clientID;
			return localQuery;
		}

		#endregion
	}
}
