/*
 * Closes one account, optionally only when its balance is zero. ProcessAccountAction reads the
 * account under a lock on the database object and returns if it is already closed. Otherwise it
 * takes access on the account's client and checks balance and locality. It then locks again and,
 * inside a database transaction, re-reads the row, repeats the checks, reserves an update number
 * for non-local accounts and runs the close query. ReadAccount and the two query builders supply
 * these reads and writes.
 */
using System;
using System.Data;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
  /// <summary>
  /// Действие - закрытие счета.
  /// </summary>
  internal sealed class CloseAccountAction : AccountAction
  {
    /// <summary>
    /// accountID is a Guid value, so no null check applies; checkIsZeroSum decides whether a
    /// nonzero balance blocks closing.
    /// </summary>
    public CloseAccountAction(Guid accountID, bool checkIsZeroSum, bool isRootServer)
      : base(isRootServer)
    {
      this.accountID = accountID;
      this.checkIsZeroSum = checkIsZeroSum;
    }

    /// <summary>
    /// Идентификатор счета.
    /// </summary>
    private Guid accountID;
    /// <summary>
    /// Проверить нулевой баланс счета перед закрытием. 
    /// </summary>
    private bool checkIsZeroSum;

    protected override void ProcessAccountAction(IMPDataBase dataBase)
    {
      DataRow account;

      lock (dataBase)
      {
        account = ReadAccount(dataBase);

        //счет уже закрыт

        if (Convert.ToInt32(account[SyncConst.Account.IsClosed]) != 0)
        {
          // Closing an already closed account is a no-op, not an error.
          return;
        }
      }

      // The account row read under the first lock is used after that lock is released; the client,
      // the first balance check and IsLocal come from that read.
      int clientID = Convert.ToInt32(account[SyncConst.Account.ClntID]);

      using (ClientAccountsAccessContext clientAccessContext = new ClientAccountsAccessContext(clientID))
      {
        IMPDbCommandExecuter dbCmdExecutor = (IMPDbCommandExecuter)dataBase;

        decimal accountSum = Convert.ToDecimal(account[SyncConst.Account.AccountSum]);
        bool isLocal = Convert.ToInt32(account[SyncConst.Account.IsLocal]) == 1;
        long reserveUpdateNum = 0;

        // This first check uses the early read and fails with 147012 before any transaction opens.
        if (checkIsZeroSum && accountSum != 0m)
        {
          throw new ProcessingException(String.Format(CultureStrings.ErrCloseAccountHasSum, accountID), 147012);
        }
        // A non-root server may close only local accounts (147013); the root server may close
        // either kind.
        if (!IsRootServer && !isLocal)
        {
          // такой ситуации быть не должно.
          throw new ProcessingException(CultureStrings.GlobalAccountOnLocalCloseDenied, 147013);
        }
        lock (dataBase)
        {
          using (TransactionContext transContext = new TransactionContext(dataBase))
          {
            // Re-read the account under this lock so the closed and balance checks use current values.
            account = ReadAccount(dataBase);
            if (Convert.ToInt32(account[SyncConst.Account.IsClosed]) != 0)
            {
              // A close that happened between the two locks also ends quietly; nothing has been
              // written yet, so leaving without Commit changes nothing.
              return;
            }
            if (checkIsZeroSum && Convert.ToDecimal(account[SyncConst.Account.AccountSum]) != 0m)
            {
              throw new ProcessingException(String.Format(CultureStrings.ErrCloseAccountHasSum, accountID), 147012);
            }
            // Non-local accounts get a reserve number from a reserve query on the account table
            // followed by a read of the generated value; local accounts keep 0.
            if (!isLocal)
            {
              // надо создать резерв счета.
              dbCmdExecutor.ExecuteNonQuery(BuildReserveUpdateNumQuery(SyncConst.Account.TableName));
              // получить сгенерированное последнее значение, служащее резервом.
              object updateNumObj = dbCmdExecutor.GetScalar(BuildSelectUpdateNumQuery(SyncConst.Account.TableName));
              reserveUpdateNum = Convert.ToInt64(updateNumObj);
            }
            dbCmdExecutor.ExecuteNonQuery(BuildCloseAccountQuery(reserveUpdateNum));
            // Reached only after the close write succeeds; any throw before it skips the commit.
            transContext.Commit();
          }
        }
      }
    }

    /// <summary>
    /// Reads the account row; a missing account throws.
    /// </summary>
    private DataRow ReadAccount(IMPDataBase dataBase)
    {
      // An empty result throws 147002 with the account ID, so callers always receive a row.
      DataTable accountDir = dataBase.GetDir(BuildGetAccountByIDQuery(), false);
      if (accountDir.Rows.Count == 0)
      {
        throw new ProcessingException(String.Format(CultureStrings.CloseAccountNotFound, accountID),
          147002);
      }

      return accountDir.Rows[0];
    }

    #region Building Queries

    private PrepQuery BuildGetAccountByIDQuery()
    {
      long accountDocIDHigh, accountDocIDLow;
      QuaneRen.Globals.GuidHelper.ToInt64(accountID, out accountDocIDHigh, out accountDocIDLow);

      PrepQuery oneAccountByIDQuery = AccountQueryBuilder.GetAccountByIDQuery();
      oneAccountByIDQuery.Parameters[SyncConst.Account.AccountID1].ParamValue = accountDocIDHigh;
      oneAccountByIDQuery.Parameters[SyncConst.Account.AccountID2].ParamValue = accountDocIDLow;
      return oneAccountByIDQuery;
    }

    /// <summary>
    /// The close time is the current local time in log format, and updateNum is either the reserve
    /// number or 0.
    /// </summary>
    private PrepQuery BuildCloseAccountQuery(long updateNum)
    {
      long accountDocIDHigh,
        accountDocIDLow;
      QuaneRen.Globals.GuidHelper.ToInt64(accountID, out accountDocIDHigh, out accountDocIDLow);

      PrepQuery closeAccountQuery = AccountQueryBuilder.GetCloseAccountQuery();
      closeAccountQuery.Parameters[SyncConst.Account.AccountID1].ParamValue = accountDocIDHigh;
      closeAccountQuery.Parameters[SyncConst.Account.AccountID2].ParamValue = accountDocIDLow;
      closeAccountQuery.Parameters[SyncConst.Account.CloseTime].ParamValue =
        QuaneRen.Globals.DateTimeHelper.ToLogDate(DateTime.Now);
      closeAccountQuery.Parameters[SyncConst.UpdateNumField].ParamValue = updateNum;
      return closeAccountQuery;
    }

    #endregion
  }
}
