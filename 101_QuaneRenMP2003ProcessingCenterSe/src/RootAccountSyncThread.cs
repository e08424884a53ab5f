/*
 * Copies a range of account sync rows from a local database into the root database, then removes
 * each copied row from the local sync table. RunAction walks its inclusive index range of the
 * shared DataTable. For each row it asks the root whether the account exists, runs either the
 * insert or the update query there, and then deletes the local sync row. The four prepared queries
 * belong to this instance and are refilled for every row. The local connection is shared with the
 * other sync threads, so local writes go through a lock.
 */
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	internal sealed class RootAccountSyncThread : RootSyncThread
	{

		#region Private Properties

		/// <summary>
		/// The whole sync table is passed to every thread by the manager, but this instance reads
		/// only rows _IndexFrom through _IndexTo.
		/// </summary>
		private readonly DataTable _AccountSyncDir;
		/// <summary>
		/// The bounds are inclusive, so 0 and 499 cover 500 rows. RunAction indexes Rows directly,
		/// so _IndexTo must be less than Rows.Count.
		/// </summary>
		private readonly int _IndexFrom;
		private readonly int _IndexTo;

		/// <summary>
		/// Each query is built once per instance and reused. Each row overwrites the parameters it
		/// uses before the query runs.
		/// </summary>
		private readonly PrepQuery _isAccountRootExistsQuery = AccountQueryBuilder.IsAccountRootExistsQuery();
		private readonly PrepQuery _insertAccountRootQuery = AccountQueryBuilder.GetCreateAccountRootQuery();
		private readonly PrepQuery _updateAccountRootQuery = AccountQueryBuilder.UpdateAccountRootParamByIDQuery();
		private readonly PrepQuery _deleteAccountSyncQuery = AccountQueryBuilder.DeleteAccountSyncByIDAndSyncStatusFlagQuery();

		#endregion

		#region ctor

		/// <summary>
		/// ctor
		/// </summary>
		/// <param name="dataBaseLocal"></param>
		/// <param name="dataBaseRoot"></param>
		/// <param name="accountSyncDir"></param>
		/// <param name="indexFrom"></param>
		/// <param name="indexTo"></param>
		/// <param name="checkTerminatedHandler"></param>
		public RootAccountSyncThread(IMPDataBase dataBaseLocal, IMPDataBase dataBaseRoot, DataTable accountSyncDir,
									 int indexFrom, int indexTo, CheckTerminatedHandler checkTerminatedHandler)
			: base(dataBaseLocal, dataBaseRoot, checkTerminatedHandler)
		{
			_AccountSyncDir = accountSyncDir;
			_IndexFrom = indexFrom;
			_IndexTo = indexTo;
		}

		#endregion

		#region Protected Methods

		#region Overrides of RootSyncThread

		protected override void RunAction()
		{
			IMPDbCommandExecuter db = (IMPDbCommandExecuter)DataBaseRoot;
			for (int i = _IndexFrom; i <= _IndexTo; i++)
			{
				// This is checked before each row. An abort leaves earlier rows already written to
				// root and deleted locally, and leaves later rows untouched.
				if (IsTerminated)
				{
					throw new AbortException(CultureStrings.OperationAborted);
				}

				DataRow rowAccountSync = _AccountSyncDir.Rows[i];

				_isAccountRootExistsQuery.Parameters[SyncConst.Account.AccountID1].ParamValue = rowAccountSync[SyncConst.Account.AccountID1];
				_isAccountRootExistsQuery.Parameters[SyncConst.Account.AccountID2].ParamValue = rowAccountSync[SyncConst.Account.AccountID2];

                // Root commands take no lock because each thread gets its own root connection from
                // the manager, unlike the shared local one.
                object idObject = db.GetScalar(_isAccountRootExistsQuery);
				// Null, DBNull or a value converting to 0 all mean the account is absent. For
				// example, a scalar of 0 goes to the insert branch and 7 goes to the update
				// branch.
				if ((idObject == null) || (idObject is System.DBNull) || (System.Convert.ToInt32(idObject) == 0))
				{
					// create account 
					FillInsertAccountRootQuery(_insertAccountRootQuery, rowAccountSync);
					db.ExecuteNonQuery(_insertAccountRootQuery);
				}
				else
				{
					// update account 
					FillUpdateAccountRootQuery(_updateAccountRootQuery, rowAccountSync);
					db.ExecuteNonQuery(_updateAccountRootQuery);
				}

				// This runs only after the root insert or update has returned. If either one
				// throws, the loop stops and the local sync row stays.
				DeleteAccountSync(rowAccountSync);
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Deletes the local sync record matched by both IDs together with the SyncStatusFlag value
		/// as it was read into the row.
		/// </summary>
		private void DeleteAccountSync(DataRow row)
		{
			IMPDbCommandExecuter dbLocal = (IMPDbCommandExecuter)DataBaseLocal;

			_deleteAccountSyncQuery.Parameters[SyncConst.Account.AccountID1].ParamValue = row[SyncConst.Account.AccountID1];
			_deleteAccountSyncQuery.Parameters[SyncConst.Account.AccountID2].ParamValue = row[SyncConst.Account.AccountID2];
			_deleteAccountSyncQuery.Parameters[SyncConst.Account.SyncStatusFlag].ParamValue = row[SyncConst.Account.SyncStatusFlag];

			// Every sync thread holds the same local connection object, so that object also serves
			// as the lock that serializes local commands.
			lock (DataBaseLocal)
			{
				dbLocal.ExecuteNonQuery(_deleteAccountSyncQuery);
			}
		}

		#endregion

		#endregion

		#region Query Filling Methods

		private void FillUpdateAccountRootQuery(PrepQuery query, DataRow rowAccountSync)
		{
			query.Parameters[SyncConst.Account.AccountID1].ParamValue = rowAccountSync[SyncConst.Account.AccountID1];
			query.Parameters[SyncConst.Account.AccountID2].ParamValue = rowAccountSync[SyncConst.Account.AccountID2];
			query.Parameters[SyncConst.Account.CloseTime].ParamValue = rowAccountSync[SyncConst.Account.CloseTime];
			query.Parameters[SyncConst.Account.Description].ParamValue = rowAccountSync[SyncConst.Account.Description];
			query.Parameters[SyncConst.Account.IsBlocked].ParamValue = rowAccountSync[SyncConst.Account.IsBlocked];
			query.Parameters[SyncConst.Account.IsClosed].ParamValue = rowAccountSync[SyncConst.Account.IsClosed];
			query.Parameters[SyncConst.Account.MaxCredit].ParamValue = rowAccountSync[SyncConst.Account.MaxCredit];
			query.Parameters[SyncConst.Account.OpenTime].ParamValue = rowAccountSync[SyncConst.Account.OpenTime];
			query.Parameters[SyncConst.Account.AccountSum].ParamValue = rowAccountSync[SyncConst.Account.AccountSum];
		}

		private void FillInsertAccountRootQuery(PrepQuery query, DataRow rowAccount)
		{
			query.Parameters[SyncConst.Account.AccountID1].ParamValue = rowAccount[SyncConst.Account.AccountID1];
			query.Parameters[SyncConst.Account.AccountID2].ParamValue = rowAccount[SyncConst.Account.AccountID2];
			query.Parameters[SyncConst.Account.AccountSum].ParamValue = rowAccount[SyncConst.Account.AccountSum];
			query.Parameters[SyncConst.Account.AccountTypeID].ParamValue = rowAccount[SyncConst.Account.AccountTypeID];
			query.Parameters[SyncConst.Account.ClntID].ParamValue = rowAccount[SyncConst.Account.ClntID];
			query.Parameters[SyncConst.Account.CloseTime].ParamValue = rowAccount[SyncConst.Account.CloseTime];
			query.Parameters[SyncConst.Account.Description].ParamValue = rowAccount[SyncConst.Account.Description];
			query.Parameters[SyncConst.Account.CurrencyID].ParamValue = rowAccount[SyncConst.Account.CurrencyID];
			query.Parameters[SyncConst.Account.IsBlocked].ParamValue = rowAccount[SyncConst.Account.IsBlocked];
			query.Parameters[SyncConst.Account.IsClosed].ParamValue = rowAccount[SyncConst.Account.IsClosed];
			query.Parameters[SyncConst.Account.IsLocal].ParamValue = rowAccount[SyncConst.Account.IsLocal];
			query.Parameters[SyncConst.Account.MaxCredit].ParamValue = rowAccount[SyncConst.Account.MaxCredit];
			query.Parameters[SyncConst.Account.OpenTime].ParamValue = rowAccount[SyncConst.Account.OpenTime];
			query.Parameters[SyncConst.AccountType.AccountTypeValue].ParamValue = rowAccount[SyncConst.AccountType.AccountTypeValue];
			query.Parameters[SyncConst.AccountType.AccountKindValue].ParamValue = rowAccount[SyncConst.AccountType.AccountKindValue];
			// The new root row starts with SyncStatusFlag and UpdateNumField at 0 rather than the
			// source row's values.
			query.Parameters[SyncConst.Account.SyncStatusFlag].ParamValue = 0;
			query.Parameters[SyncConst.UpdateNumField].ParamValue = 0;
		}

		#endregion
	}
}
