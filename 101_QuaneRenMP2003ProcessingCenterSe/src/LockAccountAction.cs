/*
 * Locks or unlocks one account identified by a Guid. ProcessAccountAction holds a lock on the
 * database object while it reads the account. It refuses the change when the account is missing,
 * when it is global and the server is not root, when it is closed, or when it is blocked and a
 * lock is requested. Inside a client accounts access context and a transaction, it reserves and
 * reads an update number for non-local accounts, runs the lock or unlock update carrying that
 * number, and commits. Every query takes the Guid as two 64-bit halves from GuidHelper.ToInt64.
 */
using System;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	internal sealed class LockAccountAction : AccountAction
	{
		private Guid accountID;
		private bool isLocking;

		public LockAccountAction(Guid accountID, bool isLocking, bool isRootServer)
			: base(isRootServer)
		{
			this.accountID = accountID;
			this.isLocking = isLocking;
		}

		protected override void ProcessAccountAction(IMPDataBase dataBase)
		{
			lock (dataBase)
			{
				// The cast needs the database object to also implement IMPDbCommandExecuter; if it
				// does not, an InvalidCastException is thrown before any query runs.
				IMPDbCommandExecuter executer = (IMPDbCommandExecuter)dataBase;

				// Получаем информацию о счёте
				DataTable accountsResult = dataBase.GetDir(BuildGetAccountByIDQuery(), false);

				if (accountsResult.Rows.Count == 0)
					throw new ProcessingException(
						string.Format(CultureStrings.AccountNotFound, this.accountID),
						(int)LogicExceptionCode.AccountNotFound);

				DataRow accountInfo = accountsResult.Rows[0];

				int clientID = Convert.ToInt32(accountInfo[SyncConst.Account.ClntID]);
				// This flag decides both the root-server check and whether an update number is
				// reserved.
				bool isAccountLocal = Convert.ToInt32(accountInfo[SyncConst.Account.IsLocal]) != 0;

				// Проверка
				if (IsRootServer == false && isAccountLocal == false)
					throw new ProcessingException(
						CultureStrings.GlobalAccountOnLocalLockDenied,
						(int)LogicExceptionCode.GlobalAccountOnLocalLockDenied);
				// Closed accounts are refused in both directions; a blocked account only when it
				// is locked, so that unlocking can take effect.
				if (Convert.ToInt32(accountInfo[SyncConst.Account.IsClosed]) != 0)
					throw new ProcessingException(
						CultureStrings.AccountIsClosed,
						(int)LogicExceptionCode.AccountIsClosed);
				// A blocked account is rejected only for locking, so an unlock request on a
				// blocked account goes through.
				if (isLocking && Convert.ToInt32(accountInfo[SyncConst.Account.IsBlocked]) != 0)
					throw new ProcessingException(
						CultureStrings.AccountIsBlocked,
						(int)LogicExceptionCode.AccountIsBlocked);

				// The transaction is nested inside the access context, so the transaction is
				// disposed first.
				using (ClientAccountsAccessContext accessContext = new ClientAccountsAccessContext(clientID))
				{
					using (TransactionContext transactionContext = new TransactionContext(dataBase))
					{
						// AUM

						long accountUpdateNum = 0;

						// Local accounts keep update number 0. For a global account, the number is
						// reserved and then read back inside the same transaction as the update.
						if (isAccountLocal == false)
						{
							executer.ExecuteNonQuery(BuildReserveUpdateNumQuery(SyncConst.Account.TableName));
							object updateNum = executer.GetScalar(BuildSelectUpdateNumQuery(SyncConst.Account.TableName));
							accountUpdateNum = Convert.ToInt64(updateNum);
						}

						#region Блокировка
						// Both branches carry the same update number, so lock and unlock are
						// handled alike for synchronisation.
						PrepQuery blockQuery;

						if (isLocking)
							blockQuery = BuildLockAccountQuery(accountUpdateNum);
						else
							blockQuery = BuildUnlockAccountQuery(accountUpdateNum);

						executer.ExecuteNonQuery(blockQuery);
						#endregion

						// Commit is the last step, so an exception from any query above leaves the
						// transaction uncommitted when it is disposed.
						transactionContext.Commit();
					}
				}
			}
		}

		#region BuildQuery

		private PrepQuery BuildGetAccountByIDQuery()
		{
			long accountID1, accountID2;
			// The Guid is split into two longs because the account key is stored as AccountID1 and
			// AccountID2.
			GuidHelper.ToInt64(this.accountID, out accountID1, out accountID2);

			PrepQuery localQuery = AccountQueryBuilder.GetAccountByIDQuery();
			localQuery.Parameters[SyncConst.Account.AccountID1].ParamValue = accountID1;
			localQuery.Parameters[SyncConst.Account.AccountID2].ParamValue = accountID2;
			return localQuery;
		}

		private PrepQuery BuildLockAccountQuery(long accountUpdateNum)
		{
			long accountID1, accountID2;
			GuidHelper.ToInt64(this.accountID, out accountID1, out accountID2);

			PrepQuery localQuery = AccountQueryBuilder.LockAccountQuery();
			localQuery.Parameters[SyncConst.Account.AccountID1].ParamValue = accountID1;
			localQuery.Parameters[SyncConst.Account.AccountID2].ParamValue = accountID2;
			localQuery.Parameters[SyncConst.UpdateNumField].ParamValue = accountUpdateNum;
			return localQuery;
		}

		private PrepQuery BuildUnlockAccountQuery(long accountUpdateNum)
		{
			long accountID1, accountID2;
			GuidHelper.ToInt64(this.accountID, out accountID1, out accountID2);

			PrepQuery localQuery = AccountQueryBuilder.UnlockAccountQuery();
			localQuery.Parameters[SyncConst.Account.AccountID1].ParamValue = accountID1;
			localQuery.Parameters[SyncConst.Account.AccountID2].ParamValue = accountID2;
			localQuery.Parameters[SyncConst.UpdateNumField].ParamValue = accountUpdateNum;
			return localQuery;
		}

		#endregion
	}
}
