/*
 * Creates a cancel document that reverses every transaction of an existing account document.
 * ProcessAccountAction validates the target document, its transaction rows and the client behind
 * each account. Inside nested document-access, client-access and database transaction contexts, it
 * then inserts the cancel header and calls ProcessAccounts. ProcessAccounts applies the opposite
 * balance change to each account and writes a mirrored transaction row. The whole run holds a lock
 * on the database object, and the private Build* helpers fill prepared queries, splitting each
 * Guid key into the two long parts the tables use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
  /// <summary>
  /// Действие - создание документа отмены.
  /// </summary>
  internal sealed class CancelAccountAction : DocumentAction
  {
    /// <summary>
    /// The cancel request: its DocID becomes the new cancel document's key, and its DocIDToCancel
    /// names the document being reversed.
    /// </summary>
    private CancelDocument document;

    /// <summary>
    /// checkedDocument and isRootServer go to the base and come back as CheckedDocument and
    /// IsRootServer, which drive the duplicate-request check and the reserve logic below.
    /// </summary>
    public CancelAccountAction(CancelDocument document, bool checkedDocument, bool isRootServer)
      : base(checkedDocument, isRootServer)
    {
      // A null document is rejected at once because every later step reads it.
      if (document == null)
      {
        throw new ArgumentNullException();
      }
      this.document = document;
    }


    /// <summary>
    /// Either returns with nothing written, throws a ProcessingException carrying a numeric code,
    /// or commits the header and all reversed transactions together.
    /// </summary>
    protected override void ProcessAccountAction(IMPDataBase dataBase)
    {
      //проверка документа
      ((AccountDocument)document).Check();

      DataTable dirDocToCancell = null;
      DataTable dirDocTransToCancel = null;
      IMPDbCommandExecuter dbCmdExecutor = (IMPDbCommandExecuter)dataBase;
      AccountDocType docType;

      //получаем документ для отмены
      lock (dataBase)
      {
        dirDocToCancell = dataBase.GetDir(BuildGetDocQuery(document.DocIDToCancel), false);
        // No header row for the given ID means there is nothing to reverse (code 147007).
        if (dirDocToCancell.Rows.Count == 0)
        {
          throw new ProcessingException(CultureStrings.DocToCancelNotFound, 147007);
        }
        //тип возвращаемого документа
        docType = TypeConverter.ToAccountDocType(Convert.ToInt32(dirDocToCancell.Rows[0][SyncConst.AccountDoc.AccountDocType]));
        // A cancel document cannot itself be cancelled, so reversals never chain.
        if (docType == AccountDocType.Cancel)
        {
          throw new ProcessingException(CultureStrings.CantCancelCancelDoc, 147037);
        }
        int docTransItemsCount = Convert.ToInt32(dirDocToCancell.Rows[0][SyncConst.AccountDoc.TransItemsCount]);
        //получаем транзакции отменяемого документа
        dirDocTransToCancel = dataBase.GetDir(BuildGetTransQuery(document.DocIDToCancel), false);
        // The stored TransItemsCount must equal the rows actually read, and zero is refused as
        // well. For example, a header saying 3 with only 2 rows read throws 147009 instead of
        // reversing part of the document.
        if (docTransItemsCount != dirDocTransToCancel.Rows.Count || docTransItemsCount == 0)
        {
          throw new ProcessingException(CultureStrings.TransToCancelNotComplete, 147009);
        }
        // Holds access to the document being cancelled for the rest of the work; the client and
        // transaction contexts are nested inside it.
        using (DocumentAccessContext docAccessContext = new DocumentAccessContext(document.DocIDToCancel))
        {
          // When the document was not pre-checked, a document already stored under this request's
          // own DocID means the request was applied before, so the method returns quietly instead
          // of failing.
          if (!CheckedDocument)
          {
            //проверка, что такого документа еще не существует
            object existingDoc = dbCmdExecutor.GetScalar(BuildIsDocExistsQuery(((AccountDocument)document).DocID));
            if (existingDoc != null && existingDoc != DBNull.Value) 
            {
              return; // документ уже обработан.
            }
          }
          // проверка, что документ для отмены еще не отменен
          int cancelDocCount = Convert.ToInt32(dbCmdExecutor.GetScalar(BuildIsCancelDocExists(document.DocIDToCancel)));
          // Any existing cancel document whose parent key is the target blocks a second
          // cancellation (147010).
          if (cancelDocCount > 0)
          {
            throw new ProcessingException(CultureStrings.DocumentAlreadyCanceled, 147010);
          }

          // Payments get one more check: a refund document already linked to the payment forbids
          // cancelling it (147042).
          if (docType == AccountDocType.Payment)
          {
            cancelDocCount = Convert.ToInt32(dbCmdExecutor.GetScalar(BuildIsPaymentRefundDocExists(document.DocIDToCancel)));
            if (cancelDocCount > 0)
            {
              throw new ProcessingException(CultureStrings.CantCancelRefundedPayment, 147042);
            }
          }

          //собираем информацию о клиентах
          List<int> clientIDList = new List<int>();
          // Every transaction's account must resolve to a client (147002), and that client must
          // pass the alive query (147011). Each client ID enters the list once, so two
          // transactions on one client's accounts add a single entry.
          foreach (DataRow dirRow in dirDocTransToCancel.Rows)
          {
            long accountID1 = Convert.ToInt64(dirRow[SyncConst.AccountTrans.AccountID1]);
            long accountID2 = Convert.ToInt64(dirRow[SyncConst.AccountTrans.AccountID2]);
            object clntIDObj = dbCmdExecutor.GetScalar(BuildClientByAccountQuery(accountID1, accountID2));
            if (clntIDObj == null || clntIDObj is DBNull)
            {
              // счет не найден.
              throw new ProcessingException(CultureStrings.TransCancelLinkedAccountNotFound, 147002);
            }
            int clientID = Convert.ToInt32(clntIDObj);
            //проверка, что клиенты с указанными ID есть
            object clientAliveObj = dbCmdExecutor.GetScalar(BuildIsClientAliveQuery(clientID));
            if (clientAliveObj == null || clientAliveObj is DBNull)
            {
              throw new ProcessingException(String.Format(CultureStrings.ClientNotFound, clientID),
                147011);
            }
            //собираем клиентов в список для механизма контроля доступа
            if (!clientIDList.Contains(clientID))
            {
              clientIDList.Add(clientID);
            }
          }
          // Access is taken for all involved clients at once, before the database transaction
          // opens.
          using (ClientAccountsAccessContext clientAccessContext = new ClientAccountsAccessContext(clientIDList.ToArray()))
          {
            //транзакция
            using (TransactionContext transContext = new TransactionContext(dataBase))
            {
              long docIDHigh;
              long docIDLow;
              // The target's Guid is split into two longs that the new header stores as its parent
              // key.
              QuaneRen.Globals.GuidHelper.ToInt64(document.DocIDToCancel, out docIDHigh, out docIDLow);

              //создание документа отмены
              int currencyID = Convert.ToInt32(dirDocToCancell.Rows[0][SyncConst.AccountDoc.CurrencyID]);
              // Currency, rate and sum are copied from the original header so the cancel document
              // mirrors it; the item count is the number of transaction rows read.
              decimal currencyRate = Convert.ToDecimal(dirDocToCancell.Rows[0][SyncConst.AccountDoc.CurrencyRate]);
              decimal docSum = Convert.ToDecimal(dirDocToCancell.Rows[0][SyncConst.AccountDoc.DocSum]);
              // The header is inserted before ProcessAccounts writes any transaction rows under
              // its key.
              dbCmdExecutor.ExecuteNonQuery(BuildCreateAccountDocQuery(
                docIDHigh,
                docIDLow,
                currencyID,
                currencyRate,
                docSum,
                dirDocTransToCancel.Rows.Count));

              // операции со счетами.
              ProcessAccounts(dataBase, dirDocTransToCancel);

              // Reached only after the header and every transaction row are written; an exception
              // from ProcessAccounts skips the commit.
              transContext.Commit();
            }
          }
        }
      }
    }

    /// <summary>
    /// Runs inside the caller's database transaction and throws on the first account that fails a
    /// check. Each transaction is reversed against its account, and a matching transaction is
    /// inserted under the new document.
    /// </summary>
    private void ProcessAccounts(IMPDataBase dataBase, DataTable dirTransToCancel)
    {
      DataTable dirAccount;
      // isReserveCreate and updateNum persist across iterations, so at most one reserve number is
      // taken per call and shared by all non-local accounts.
      bool isReserveCreate = false;
      long updateNum = 0;

      IMPDbCommandExecuter dbCmdExecutor = (IMPDbCommandExecuter)dataBase;
      PrepQuery prepQuery;

      // Rows are walked from last to first, undoing the transactions in the opposite order to how
      // they were read.
      for (int orderIndex = dirTransToCancel.Rows.Count - 1; orderIndex >= 0; orderIndex--)
      {
        long updateNumLocal = 0;
        //обработка транзакций

        //RowTrans используется для того чтобы в ошибке
        //отобразить информацию о транзакции
        DataRow rowTrans = dirTransToCancel.Rows[orderIndex];
        long accountID1 = Convert.ToInt64(rowTrans[SyncConst.Account.AccountID1]);
        long accountID2 = Convert.ToInt64(rowTrans[SyncConst.Account.AccountID2]);
        //получаем счет для отмены
        dirAccount = dataBase.GetDir(BuildGetAccountForCancelByIDQuery(accountID1, accountID2), false);
        // Each account is checked in turn: missing throws 147002, closed throws 147003, blocked
        // throws 147004.
        if (dirAccount.Rows.Count == 0)
        {
          // счет не найден.
          throw new ProcessingException(CultureStrings.TransCancelLinkedAccountNotFound, 147002);
        }
        DataRow rowAccount = dirAccount.Rows[0];
        //счет должен быть не закрыт
        if (Convert.ToInt32(rowAccount[SyncConst.Account.IsClosed]) != 0)
        {
          throw new ProcessingException(CultureStrings.TransCancelLinkedAccountIsClosed,
            147003);
        }
        //счет должен быть не заблокирован
        if (Convert.ToInt32(rowAccount[SyncConst.Account.IsBlocked]) != 0)
        {
          throw new ProcessingException(CultureStrings.TransCancelLinkedAccountIsBlocked,
            147004);
        }

        int clntID = Convert.ToInt32(rowAccount[SyncConst.Account.ClntID]);
        AccountTargetType accountType = TypeConverter.ToAccountType(Convert.ToInt32(rowAccount[SyncConst.AccountType.AccountTypeValue]));
        decimal accountSum = Convert.ToDecimal(rowAccount[SyncConst.Account.AccountSum]);
        decimal transSum = Convert.ToDecimal(rowTrans[SyncConst.AccountTrans.TransSum]);
        decimal docTransSum = Convert.ToDecimal(rowTrans[SyncConst.AccountTrans.DocTransSum]);
        decimal currencyRate = Convert.ToDecimal(rowTrans[SyncConst.AccountTrans.CurrencyRate]);

        //получаем обратный тип операции счета
        AccountActionType transActionType = TypeConverter.ToAccountActionType(Convert.ToInt32(rowTrans[SyncConst.AccountTrans.ActionType]));

        // Add is reversed by Sub, and every other action type by Add.
        AccountActionType reverseActionType = AccountActionType.Add;
        if (transActionType == AccountActionType.Add)
        {
          reverseActionType = AccountActionType.Sub;
        }
        // For Relating accounts the available amount is MaxCredit minus the stored sum. For
        // example, MaxCredit 1000 and AccountSum 300 give 700, which the Sub check below compares
        // with transSum.
        if (accountType == AccountTargetType.Relating)
        {
          decimal maxCredit = Convert.ToDecimal(rowAccount[SyncConst.Account.MaxCredit]);
          decimal accountSumLocal = Convert.ToDecimal(rowAccount[SyncConst.Account.AccountSum]);
          accountSum = maxCredit - accountSumLocal;
        }
        //выполяем обработку счета

        // на корневом сервере резерв создается один раз, если найден нелокальный счет.
        bool isLocal = Convert.ToInt32(rowAccount[SyncConst.Account.IsLocal]) != 0;
        // On the root server the first non-local account triggers one reserve: a reserve query on
        // the account table, then a read of the generated number.
        if (IsRootServer && !isLocal && !isReserveCreate)
        {
          // добавить резерв.
          dbCmdExecutor.ExecuteNonQuery(BuildReserveUpdateNumQuery(SyncConst.Account.TableName));
          // получить последнее сгенерированное значение, служащее резервным номером.
          object updateNumObj = dbCmdExecutor.GetScalar(BuildSelectUpdateNumQuery(SyncConst.Account.TableName));
          updateNum = Convert.ToInt64(updateNumObj);
          isReserveCreate = true;
        }

        // Only non-local accounts on the root server carry that number; local accounts, and every
        // account on a non-root server, pass 0.
        if (IsRootServer)
        {
          if (!isLocal)
          {
            updateNumLocal = updateNum;
          }
        }
        // For a Sub reversal, the available amount must cover transSum, so 700 against 800 throws
        // 147005. A Relating account then has its stored sum increased, and any other account has
        // it decreased.
        if (reverseActionType == AccountActionType.Sub)
        {
          if (accountSum < transSum)
          {
            throw new ProcessingException(String.Format(CultureStrings.AccountSubNotEnoughMoney, clntID),
              147005);
          }
          if (accountType == AccountTargetType.Relating)
          {
            prepQuery = BuildIncreaseAccountSumQuery(accountID1, accountID2, transSum, updateNumLocal, isLocal);
          }
          else
          {
            prepQuery = BuildDecreaseAccountSumQuery(accountID1, accountID2, transSum, updateNumLocal, isLocal);
          }
        }
        else
        {
          // For an Add reversal on a Relating account, the raw stored sum is checked rather than
          // the credit-derived value, and the change may not take it below zero (147006). Relating
          // sums are decreased, others increased.
          if (accountType == AccountTargetType.Relating && Convert.ToDecimal(rowAccount[SyncConst.Account.AccountSum]) < transSum)
          {
            throw new ProcessingException(CultureStrings.TransactionAccountSubZerro, 147006);
          }
          if (accountType == AccountTargetType.Relating)
          {
            prepQuery = BuildDecreaseAccountSumQuery(accountID1, accountID2, transSum, updateNumLocal, isLocal);
          }
          else
          {
            prepQuery = BuildIncreaseAccountSumQuery(accountID1, accountID2, transSum, updateNumLocal, isLocal);
          }
        }
        dbCmdExecutor.ExecuteNonQuery(prepQuery);
        long accountDocIDHigh, accountDocIDLow;
        // The new transaction rows are keyed by the cancel document's own DocID.
        QuaneRen.Globals.GuidHelper.ToInt64(((AccountDocument)document).DocID, out accountDocIDHigh, out accountDocIDLow);
        AccountTrans transaction = new AccountTrans();
        transaction.AccountDocID1 = accountDocIDHigh;
        transaction.AccountDocID2 = accountDocIDLow;
        transaction.AccountID1 = accountID1;
        transaction.AccountID2 = accountID2;
        transaction.ActionType = reverseActionType;
        transaction.DocTransSum = docTransSum;
        // Renumbers in walk order: with 3 rows, orderIndex 2 gets ItemOrder 0 and orderIndex 0
        // gets ItemOrder 2.
        transaction.ItemOrder = dirTransToCancel.Rows.Count - orderIndex - 1;
        transaction.TransSum = transSum;
        transaction.CurrencyRate = currencyRate;
        // The transaction row's UpdateNum stays 0 even when the account update carried a reserve
        // number.
        transaction.UpdateNum = 0; 

        PrepQuery accTransInsertQuery = BuildCreateAccountTransQuery(transaction);
        dbCmdExecutor.ExecuteNonQuery(accTransInsertQuery);
      }
    }

    #region PrepareStatement Query Building
    
    /// <summary>
    /// Fetches the header of a document by its two-part key.
    /// </summary>
    private PrepQuery BuildGetDocQuery(Guid docID)
    {
      long docIDHigh, docIDLow;
      QuaneRen.Globals.GuidHelper.ToInt64(docID, out docIDHigh, out docIDLow);

      PrepQuery resultQuery = AccountDocQueryBuilder.GetAccountDocByIDQuery();
      resultQuery.Parameters[SyncConst.AccountDoc.AccountDocID1].ParamValue = docIDHigh;
      resultQuery.Parameters[SyncConst.AccountDoc.AccountDocID2].ParamValue = docIDLow;
      return resultQuery;
    }

    /// <summary>
    /// Fetches the transaction rows stored under a document's two-part key.
    /// </summary>
    private PrepQuery BuildGetTransQuery(Guid docID)
    {
      long docIDHigh, docIDLow;
      QuaneRen.Globals.GuidHelper.ToInt64(docID, out docIDHigh, out docIDLow);

      PrepQuery resultQuery = AccountDocQueryBuilder.GetAccountTransByDocIDQuery();
      resultQuery.Parameters[SyncConst.AccountTrans.AccountDocID1].ParamValue = docIDHigh;
      resultQuery.Parameters[SyncConst.AccountTrans.AccountDocID2].ParamValue = docIDLow;
      return resultQuery;
    }

    /// <summary>
    /// The caller reads the scalar result as a count of cancel documents whose parent key equals
    /// parentDocID.
    /// </summary>
    private PrepQuery BuildIsCancelDocExists(Guid parentDocID)
    {
      long docIDHigh, docIDLow;
      QuaneRen.Globals.GuidHelper.ToInt64(parentDocID, out docIDHigh, out docIDLow);

      PrepQuery resultQuery = AccountDocQueryBuilder.GetIsCancelDocExistsByParentIDQuery();
      resultQuery.Parameters[SyncConst.AccountDoc.ParentDocID1].ParamValue = docIDHigh;
      resultQuery.Parameters[SyncConst.AccountDoc.ParentDocID2].ParamValue = docIDLow;
      return resultQuery;
    }

    /// <summary>
    /// The same parent-key lookup as BuildIsCancelDocExists, aimed at refund documents.
    /// </summary>
    private PrepQuery BuildIsPaymentRefundDocExists(Guid parentDocID)
    {
      long docIDHigh, docIDLow;
      QuaneRen.Globals.GuidHelper.ToInt64(parentDocID, out docIDHigh, out docIDLow);

      PrepQuery resultQuery = AccountDocQueryBuilder.GetIsPaymentRefundDocExistsByParentIDQuery();
      resultQuery.Parameters[SyncConst.AccountDoc.ParentDocID1].ParamValue = docIDHigh;
      resultQuery.Parameters[SyncConst.AccountDoc.ParentDocID2].ParamValue = docIDLow;
      return resultQuery;
    }


    private PrepQuery BuildCurrencyQuery(int currencyID)
    {
      PrepQuery resultQuery = AccountQueryBuilder.GetCurrencyDataQuery();
      resultQuery.Parameters[SyncConst.Currency.CurrencyID].ParamValue = currencyID;
      return resultQuery;
    }

    private PrepQuery BuildClientGrpIDQuery(int clientID)
    {
      PrepQuery resultQuery = ClientQueryBuilder.GetClientGrpIDByClinetIDQuery();
      resultQuery.Parameters[SyncConst.Clnt.ClntID].ParamValue = clientID;
      return resultQuery;
    }

    private PrepQuery BuildClientGrpTypeIDQuery(int clientGrpID)
    {
      PrepQuery resultQuery = ClientQueryBuilder.GetClientGrpTypeByGrpIDQuery();
      resultQuery.Parameters[SyncConst.ClntGrp.ClntGrpID].ParamValue = clientGrpID;
      return resultQuery;
    }

    private PrepQuery BuildClientByAccountQuery(long accountDocID1, long accountDocID2)
    {
      PrepQuery resultQuery = AccountQueryBuilder.GetClientByAccountQuery();
      resultQuery.Parameters[SyncConst.Account.AccountID1].ParamValue = accountDocID1;
      resultQuery.Parameters[SyncConst.Account.AccountID2].ParamValue = accountDocID2;
      return resultQuery;
    }

    private PrepQuery BuildIsClientAliveQuery(int clientID)
    {
      PrepQuery resultQuery = ClientQueryBuilder.GetIsClientAliveQuery();
      resultQuery.Parameters[SyncConst.Clnt.ClntID].ParamValue = clientID;
      return resultQuery;
    }

    /// <summary>
    /// Builds the cancel header insert. Its own key comes from document.DocID and the parent key
    /// from the arguments. The type is fixed to Cancel, the time is the current local time in log
    /// format, DCardID is null and UpdateNum is 0.
    /// </summary>
    private PrepQuery BuildCreateAccountDocQuery(
      long parentDocID1,
      long parentDocID2,
      int currencyID,
      decimal currencyRate,
      decimal docSum,
      int transItemsCount)
    {
      long accountDocIDHigh, accountDocIDLow;
      QuaneRen.Globals.GuidHelper.ToInt64(((AccountDocument)document).DocID, out accountDocIDHigh, out accountDocIDLow);

      PrepQuery resultQuery = AccountDocQueryBuilder.GetCreateAccountDocQuery();
      resultQuery.Parameters[SyncConst.AccountDoc.AccountDocID1].ParamValue = accountDocIDHigh;
      resultQuery.Parameters[SyncConst.AccountDoc.AccountDocID2].ParamValue = accountDocIDLow;
      resultQuery.Parameters[SyncConst.AccountDoc.AccountDocSource].ParamValue = (int)((AccountDocument)document).AccountDocSource;
      resultQuery.Parameters[SyncConst.AccountDoc.AccountDocTime].ParamValue = QuaneRen.Globals.DateTimeHelper.ToLogDate(DateTime.Now);
      resultQuery.Parameters[SyncConst.AccountDoc.AccountDocType].ParamValue = (int)AccountDocType.Cancel;
      resultQuery.Parameters[SyncConst.AccountDoc.CurrencyID].ParamValue = currencyID;
      resultQuery.Parameters[SyncConst.AccountDoc.CurrencyRate].ParamValue = currencyRate;
      resultQuery.Parameters[SyncConst.AccountDoc.DCardID].ParamValue = DBNull.Value;
      resultQuery.Parameters[SyncConst.AccountDoc.DocSum].ParamValue = docSum;
      resultQuery.Parameters[SyncConst.AccountDoc.ParentDocID1].ParamValue = parentDocID1;
      resultQuery.Parameters[SyncConst.AccountDoc.ParentDocID2].ParamValue = parentDocID2;
      
      resultQuery.Parameters[SyncConst.AccountDoc.SAreaID].ParamValue = document.SAreaID;
      resultQuery.Parameters[SyncConst.AccountDoc.SystemID].ParamValue = document.SystemID;
      resultQuery.Parameters[SyncConst.AccountDoc.TransItemsCount].ParamValue = transItemsCount;

      resultQuery.Parameters[SyncConst.UpdateNumField].ParamValue = 0;

      return resultQuery;
    }

    /// <summary>
    /// Copies every field of accountTrans into the insert parameters, including UpdateNum.
    /// </summary>
    private PrepQuery BuildCreateAccountTransQuery(AccountTrans accountTrans)
    {
      PrepQuery resultQuery = AccountDocQueryBuilder.GetCreateAccountTransQuery();
      resultQuery.Parameters[SyncConst.AccountTrans.AccountDocID1].ParamValue = accountTrans.AccountDocID1;
      resultQuery.Parameters[SyncConst.AccountTrans.AccountDocID2].ParamValue = accountTrans.AccountDocID2;
      resultQuery.Parameters[SyncConst.AccountTrans.AccountID1].ParamValue = accountTrans.AccountID1;
      resultQuery.Parameters[SyncConst.AccountTrans.AccountID2].ParamValue = accountTrans.AccountID2;
      resultQuery.Parameters[SyncConst.AccountTrans.ActionType].ParamValue = (int)accountTrans.ActionType;
      resultQuery.Parameters[SyncConst.AccountTrans.DocTransSum].ParamValue = accountTrans.DocTransSum;
      resultQuery.Parameters[SyncConst.AccountTrans.CurrencyRate].ParamValue = accountTrans.CurrencyRate;
      resultQuery.Parameters[SyncConst.AccountTrans.ItemOrder].ParamValue = accountTrans.ItemOrder;
      resultQuery.Parameters[SyncConst.AccountTrans.TransSum].ParamValue = accountTrans.TransSum;

      resultQuery.Parameters[SyncConst.UpdateNumField].ParamValue = accountTrans.UpdateNum;

      return resultQuery;
    }

    /// <summary>
    /// Returns the account row whose IsClosed, IsBlocked, sum, credit, type and locality
    /// ProcessAccounts checks.
    /// </summary>
    private PrepQuery BuildGetAccountForCancelByIDQuery(long accountDocID1, long accountDocID2)
    {
      PrepQuery resultQuery = AccountQueryBuilder.GetAccountForCancelByIDQuery();
      resultQuery.Parameters[SyncConst.Account.AccountID1].ParamValue = accountDocID1;
      resultQuery.Parameters[SyncConst.Account.AccountID2].ParamValue = accountDocID2;
      return resultQuery;
    }

    private PrepQuery BuildIncreaseAccountSumQuery(long accountID1, long accountID2, decimal sum, long updateNum, bool isLocal)
    {
      PrepQuery query;

      // The plain increase query is used only for non-local accounts on a non-root server. Local
      // accounts, and every account on the root server, use the variant that also sets the sync
      // status flag.
      if (!IsRootServer && !isLocal)
      {
        // на не корневом не думаем о нем
        query = AccountQueryBuilder.GetIncreaseAccountSumQuery();
      }
      else
      {
        query = AccountQueryBuilder.GetIncreaseAccountSumAndSyncStatusFlagQuery();
      }
      query.Parameters[SyncConst.Account.AccountID1].ParamValue = accountID1;
      query.Parameters[SyncConst.Account.AccountID2].ParamValue = accountID2;
      query.Parameters[SyncConst.Account.AccountSum].ParamValue = sum;
      query.Parameters[SyncConst.UpdateNumField].ParamValue = updateNum;
      return query;
    }

    /// <summary>
    /// Mirrors BuildIncreaseAccountSumQuery with the decrease queries, using the same rule for
    /// choosing the sync-flag variant.
    /// </summary>
    private PrepQuery BuildDecreaseAccountSumQuery(long accountID1, long accountID2, decimal sum, long updateNum, bool isLocal)
    {
      PrepQuery query;

      if (!IsRootServer && !isLocal)
      {
        // на не корневом не думаем о нем
        query = AccountQueryBuilder.GetDecreaseAccountSumQuery();
      }
      else
      {
        query = AccountQueryBuilder.GetDecreaseAccountSumAndSyncStatusFlagQuery();
      }
      query.Parameters[SyncConst.Account.AccountID1].ParamValue = accountID1;
      query.Parameters[SyncConst.Account.AccountID2].ParamValue = accountID2;
      query.Parameters[SyncConst.Account.AccountSum].ParamValue = sum;
      query.Parameters[SyncConst.UpdateNumField].ParamValue = updateNum;

      return query;
    }

    #endregion
  }
}
