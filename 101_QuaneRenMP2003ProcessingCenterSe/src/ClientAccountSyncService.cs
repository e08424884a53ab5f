/*
 * Runs a background loop that keeps account data in step with an account sync service, either
 * in-process when this node is the root or through a proxy to the root processing location. Start
 * picks the service and launches a worker thread, and each cycle runs ThreadProc: reopen the
 * database, optionally purge old rows, register, send changed accounts, pull newer accounts (child
 * only), send changed documents, then end the cycle. Every exchange first asks the service for a
 * session and only moves data on AllowedOut. The isTerminated flag is shared by the worker, the
 * cleaner, the proxy and Stop, and is checked between steps so Stop can end a cycle part-way.
 * Progress is reported through the ProcessingInfo event.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;

using QuaneRen.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	//////////////////////////////////////////////////////////////////////////
	internal sealed class ClientAccountSyncService
	{
		/// <summary>
		/// Milliseconds to wait before asking again for a session when the service returns neither
		/// an Allowed status nor AllowedOut.
		/// </summary>
		private const int waitConfirmTimeout = 2000;
		/// <summary>
		/// Width of each window of update numbers that ReceiveAccounts reads from the service in
		/// one request.
		/// </summary>
		private const int updateNumDelta = 3000;

		/// <summary>
		/// Lazily created single instance, guarded by instanceGuard.
		/// </summary>
		private static ClientAccountSyncService service;
		private static readonly object instanceGuard = new object();
		
		private IAccountSyncService syncService;
		private Thread thread;
		private bool isTerminated;
		/// <summary>
		/// True when this process is the root; it chooses the in-process service, the account
		/// query, and whether receiving and cleaning run.
		/// </summary>
		private bool isRoot;
		private TableCleaner cleaner;
		private ChildAccountSyncServiceParam syncParam;
		/// <summary>
		/// Decides on each cycle whether the table cleaner should run; it is initialised only for a
		/// child node.
		/// </summary>
		private CleanerCalculator cleanerCalculator = new CleanerCalculator();
		/// <summary>
		/// Retention in days for the cleaner; Start replaces this default with
		/// syncParam.StorePeriod.
		/// </summary>
		private int storePeriod = 365;

		/// <summary>
		/// Serialises Start, Stop and IsRunning. Stop polls IsRunning while holding it, which works
		/// because Monitor locks are re-entrant on the same thread.
		/// </summary>
		private readonly object startStopGuard = new object();
		private readonly object eventGuard = new object();
		/// <summary>
		/// Guid.Empty means no live registration, so SafeUnregisterClient does nothing.
		/// </summary>
		private Guid regToken = Guid.Empty;

		IMPDataBase dataBase = new MPBaseMediator();
		private event EventHandler<ProcessingInfoEventArgs> sendInfoEventHandler;

		//////////////////////////////////////////////////////////////////////////
		private ClientAccountSyncService()
		{
			// The cleaner gets GetIsTerminated as a callback so a long purge can notice Stop.
			cleaner = new TableCleaner(new CheckTerminatedHandler(GetIsTerminated));
		}

		//////////////////////////////////////////////////////////////////////////
		public event EventHandler<ProcessingInfoEventArgs> ProcessingInfo
		{
			add
			{
				// Subscriptions are changed under eventGuard so concurrent add and remove calls do
				// not lose handlers.
				lock (eventGuard)
					sendInfoEventHandler += value;
			}
			remove
			{
				lock (eventGuard)
					sendInfoEventHandler -= value;
			}
		}

		//////////////////////////////////////////////////////////////////////////
		public static ClientAccountSyncService Instance
		{
			get
			{
				lock (instanceGuard)
				{
					// Created inside the lock so two threads cannot each build an instance.
					if (service == null)
						service = new ClientAccountSyncService();
					return service;
				}
			}
		}
		
		//////////////////////////////////////////////////////////////////////////
		public void Start(bool isRoot, ChildAccountSyncServiceParam syncParam)
		{
			lock (startStopGuard)
			{
				// A second Start while the worker is alive is an error rather than a restart.
				if (IsRunning)
					throw new ProcessingException(CultureStrings.ClientAccountSyncServiceAlreadyRunning);

				Log.Write(
					CultureStrings.ClientAccountSyncServiceStarting,
					Log.MessageType.Notification,
					Globals.MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.ACCSyncServiceStarting));

				// All fields read by the worker are assigned before the thread starts, so
				// ThreadProc sees this run's settings.
				this.isRoot = isRoot;
				this.syncParam = syncParam;
				storePeriod = syncParam.StorePeriod;
				// Reset so a Start after an earlier Stop does not end at once.
				isTerminated = false;

				if (isRoot) 
					syncService = ServerAccountSyncService.Instance;
				else
				{
					// The proxy gets the root location, the reply timeout and the same termination
					// callback, so remote waits can also give up on Stop.
					cleanerCalculator.Init(syncParam.CleanerStartTime);
					syncService = new AccountSyncServiceProxy(
						syncParam.RootProcessingLocation,
						syncParam.ReplyTimeout,
						new CheckTerminatedHandler(GetIsTerminated));
				}

				thread = new Thread(new ThreadStart(ThreadProc));
				// A background thread does not keep the process alive if Stop is never called.
				thread.IsBackground = true;
				thread.Start();

				Log.Write(
					CultureStrings.ClientAccountSyncServiceStarted,
					Log.MessageType.Notification,
					Globals.MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.ACCSyncServiceStarting));
			}
		}
		
		//////////////////////////////////////////////////////////////////////////
		public void Stop()
		{
			lock (startStopGuard)
			{
				if (!IsRunning)
					return;

				Log.Write(
					CultureStrings.ClientAccountSyncServiceStopping,
					Log.MessageType.Notification,
					Globals.MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.ACCSyncServiceStarting));

				// Stop only raises the flag; the worker exits at its next check, and this thread
				// polls every 100 ms until the thread has ended.
				isTerminated = true;
				while (IsRunning)
					Thread.Sleep(100);

				Log.Write(
					CultureStrings.ClientAccountSyncServiceStopped,
					Log.MessageType.Notification,
					Globals.MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.ACCSyncServiceStarting));
			}
		}
		
		//////////////////////////////////////////////////////////////////////////
		public bool IsRunning
		{
			get
			{
				lock (startStopGuard)
				{
					// Null before the first Start; false once ThreadProc has returned.
					return thread != null && thread.IsAlive;
				}
			}
		}
		
		//////////////////////////////////////////////////////////////////////////
		// Always Abort cycle on any exception
		private void ThreadProc()
		{
			try
			{
				// The first pass skips the ProcessingPeriod sleep so a cycle runs right after
				// Start.
				bool first = true;

				while (true)
				{
					try
					{
						SendInfo(CultureStrings.InfoSyncCycleWait);

						if (!first)
							Sleep(syncParam.ProcessingPeriod);

						first = false;

						// Sleep throws AbortException if Stop arrives during the wait, so this
						// check mainly covers a stop raised between cycles.
						if (isTerminated)
						{
							SafeUnregisterClient();
							break;
						}

						// On failure the loop goes round again and sleeps one ProcessingPeriod
						// before retrying the connection.
						if (!RefreshDBConnection())
							continue;
						
						// Child only: unregisters before purging, then passes a cutoff of now
						// minus storePeriod days, e.g. 365 days before the current time.
						if (!isRoot && cleanerCalculator.Step())
						{
							SafeUnregisterClient();
							SendInfo(CultureStrings.InfoCleaning);
							cleaner.Execute(dataBase, DateTime.Now - TimeSpan.FromDays(storePeriod));
						}

						// A new registration is taken on every cycle; its token is used by every
						// later call of the cycle.
						regToken = syncService.RegisterClient(syncParam.ClientInfo);
						
						syncService.StartCycle(regToken);

						// Each step returns false when the service answers AllowedAll or
						// AllowedIn; the cycle then stops early without calling EndCycle.
						if (!SendAccounts()) continue;

						if (!ReceiveAccounts()) continue;

						if (!SendDocuments()) continue;

						syncService.EndCycle(regToken);
					}
					catch (AbortException ex)
					{
						Log.Write(ex, Log.MessageType.Warning, null);
						if (isTerminated)
						{
							SafeUnregisterClient();
							break;
						}
					}
					catch (Exception ex)
					{
						Log.Write(
							ex,
							Globals.MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.ACCSyncCycleException));

						// Any other error drops the token and closes the database, so the next
						// cycle reopens the connection and registers again.
						regToken = Guid.Empty;
						dataBase.Close();

						SendInfo(ex.Message);
					}
				}
			}
			finally
			{
				// Runs however the loop ends, so the connection is closed and listeners learn that
				// the service stopped.
				dataBase.Close();
				SendInfo(CultureStrings.InfoServiceStopped);
			}
		}
		
		//////////////////////////////////////////////////////////////////////////
		private bool SendAccounts()
		{
			IMPDbCommandExecuter commandExecuter = (IMPDbCommandExecuter)dataBase;

			PrepQuery selectAccount;

			// The root selects all accounts with the sync flag set; a child selects only its local
			// ones.
			if (isRoot)
				selectAccount = AccountQueryBuilder.GetFullAllAccountBySyncStatusFlagQuery();
			else
				selectAccount = AccountQueryBuilder.GetFullLocalAccountBySyncStatusFlagQuery();
			
			PrepQuery clearAccountSyncStatus =
				AccountQueryBuilder.ClearAccountSyncStatusFlagByIDQuery();

			DataTable accountTable = null;

			while (true)
			{
				if (isTerminated)
					throw new AbortException(CultureStrings.OperationAborted);
				
				// A batch is read only when none is pending; a batch kept from a refused session
				// is retried as is after the wait.
				if (accountTable == null || accountTable.Rows.Count == 0)
				{
					SendInfo(CultureStrings.ChangeAccountsReadStarted);
					accountTable = dataBase.GetDir(selectAccount, syncParam.PacketSize);
				}

				// No changed accounts remain, so the step succeeds without opening a session.
				if (accountTable.Rows.Count == 0)
					return true;

				SendInfo(CultureStrings.InfoStartSessionWait);
				AccountSyncStatus syncStatus = syncService.StartSession(regToken);

				// Leaves the loop and returns false, which ends the whole cycle.
				if (syncStatus == AccountSyncStatus.AllowedAll ||
					syncStatus == AccountSyncStatus.AllowedIn)
					break;
				
				if (syncStatus != AccountSyncStatus.AllowedOut)
				{
					Sleep(waitConfirmTimeout);
					continue;
				}
			
				// AccountSyncStatus.AllowedOut

				DateTime utcNow = DateTime.Now;
				
				SendInfo(CultureStrings.AccountSendStarted);
				Log.Write(
					CultureStrings.AccountSendStarted,
					Log.MessageType.Notification,
					Globals.MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.ACCSyncServiceStarting));

				// The batch is sent first and the flags are cleared afterwards, so a failure
				// during the send leaves the rows flagged for the next cycle.
				syncService.WriteAccount(regToken, accountTable, null);

				foreach (DataRow row in accountTable.Rows)
				{
					if (isTerminated)
						throw new AbortException(CultureStrings.OperationAborted);

					// The clear query gets both IDs and the flag value that was read with the row.
					clearAccountSyncStatus.Parameters[SyncConst.Account.AccountID1].ParamValue =
						row[SyncConst.Account.AccountID1];
					clearAccountSyncStatus.Parameters[SyncConst.Account.AccountID2].ParamValue =
						row[SyncConst.Account.AccountID2];
					clearAccountSyncStatus.Parameters[SyncConst.Account.SyncStatusFlag].ParamValue =
						row[SyncConst.Account.SyncStatusFlag];

					commandExecuter.ExecuteNonQuery(clearAccountSyncStatus);
				}

				TimeSpan ts = DateTime.Now - utcNow;
				string msg = string.Format(
					CultureStrings.AccountSendFinished,
					accountTable.Rows.Count,
					ts.Hours,
					ts.Minutes,
					ts.Seconds);

				Log.Write(
					msg,
					Log.MessageType.Notification,
					Globals.MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.ACCSyncServiceStarting));
				SendInfo(msg);

				// A short batch means the select is exhausted. With PacketSize 500 and 1200
				// flagged rows, batches of 500, 500 and 200 are sent and the third returns true.
				if (accountTable.Rows.Count < syncParam.PacketSize)
					return true;

				// Emptying the table makes the next pass run the select again.
				accountTable.Clear();
			}
			
			return false;
		}
		
		//////////////////////////////////////////////////////////////////////////
		private bool SendDocuments()
		{
			IMPDbCommandExecuter commandExecuter = (IMPDbCommandExecuter)dataBase;

			PrepQuery getChangedDocuments = AccountDocQueryBuilder.GetAccountDocByUpdateNumQuery();

			PrepQuery markDocumentAsRead = AccountDocQueryBuilder.MarkAccountDocAsReadByIDQuery();

			PrepQuery getTrans = AccountDocQueryBuilder.GetFullAccountTransByDocIDQuery();

			DataTable docTable = null;
			
			while (true)
			{
				if (isTerminated)
					throw new AbortException(CultureStrings.OperationAborted);

				// Same batching and session rules as SendAccounts, applied to documents selected
				// by update number.
				if (docTable == null || docTable.Rows.Count == 0)
				{
					SendInfo(CultureStrings.AccountDocReadStarted);
					docTable = dataBase.GetDir(getChangedDocuments, syncParam.PacketSize);
				}

				if (docTable.Rows.Count == 0)
					return true;

				SendInfo(CultureStrings.InfoStartSessionWait);
				AccountSyncStatus syncStatus = syncService.StartSession(regToken);

				if (syncStatus == AccountSyncStatus.AllowedAll ||
					syncStatus == AccountSyncStatus.AllowedIn)
					break;

				if (syncStatus != AccountSyncStatus.AllowedOut)
				{
					Sleep(waitConfirmTimeout);
					continue;
				}

				// AccountSyncStatus.AllowedOut

				DateTime utcNow = DateTime.Now;

				List<KeyValuePair<AccountDocSync, AccountTransSync[]>> docItems =
					new List<KeyValuePair<AccountDocSync, AccountTransSync[]>>();

				SendInfo(CultureStrings.AccountDocSendStarted);
				Log.Write(
					CultureStrings.AccountDocSendStarted,
					Log.MessageType.Notification,
					Globals.MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.ACCSyncServiceStarting));

				while (docTable.Rows.Count > 0)
				{
					if (isTerminated)
						throw new AbortException(CultureStrings.OperationAborted);
					
					// Rows are taken from the front and removed one at a time, so the table is
					// empty when this loop ends.
					AccountDocSync doc = CreateAccountDocSync(docTable.Rows[0]);

					getTrans.Parameters[SyncConst.AccountTrans.AccountDocID1].ParamValue = doc.AccountDocID1;
					getTrans.Parameters[SyncConst.AccountTrans.AccountDocID2].ParamValue = doc.AccountDocID2;

					List<AccountTransSync> transList = new List<AccountTransSync>();
					// Loads the transactions of one document, capped by PacketSize like the
					// document select.
					DataTable transTable = dataBase.GetDir(getTrans, syncParam.PacketSize);
					
					foreach (DataRow row in transTable.Rows)
						transList.Add(CreateAccountTransSync(row));

					docItems.Add(
						new KeyValuePair<AccountDocSync, AccountTransSync[]>(doc, transList.ToArray()));

					docTable.Rows.RemoveAt(0);
				}

				// The whole packet of documents with their transactions goes in one call before
				// any is marked as read.
				syncService.WriteAccount(regToken, null, docItems);

				foreach (KeyValuePair<AccountDocSync, AccountTransSync[]> row in docItems)
				{
					if (isTerminated)
						throw new AbortException(CultureStrings.OperationAborted);

					markDocumentAsRead.Parameters[SyncConst.AccountDoc.AccountDocID1].ParamValue =
						row.Key.AccountDocID1;
					markDocumentAsRead.Parameters[SyncConst.AccountDoc.AccountDocID2].ParamValue =
						row.Key.AccountDocID2;

					commandExecuter.ExecuteNonQuery(markDocumentAsRead);
				}

				TimeSpan ts = DateTime.Now - utcNow;
				string msg = string.Format(CultureStrings.AccountDocSendFinished,
					docItems.Count,
					ts.Hours,
					ts.Minutes,
					ts.Seconds);

				Log.Write(
					msg,
					Log.MessageType.Notification,
					Globals.MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.ACCSyncServiceStarting));
				SendInfo(msg);
				
				// Counts the documents built, which equals the rows read, so a packet shorter than
				// PacketSize ends the step.
				if (docItems.Count < syncParam.PacketSize)
					return true;

				docTable.Clear();
			}

			return false;
		}
		
		//////////////////////////////////////////////////////////////////////////
		private bool ReceiveAccounts()
		{
			// The root is the source of account data and has nothing to pull.
			if (isRoot)
				return true;

			long localUpdateNum = GetAccountUpdateNum();
			long fromUpdateNum = localUpdateNum + 1;
			long remoteUpdateNum = syncService.GetAccountUpdateNum(regToken);

			// Equal numbers mean the local copy is current.
			if (localUpdateNum == remoteUpdateNum)
				return true;

			// A local number ahead of the root's is treated as an error, and the cycle's generic
			// handler closes the database.
			if (localUpdateNum > remoteUpdateNum)
				throw new ProcessingException(
					string.Format(CultureStrings.ErrUpdateNum,
					SyncConst.Account.TableName));

			IMPDbCommandExecuter commandExecuter = (IMPDbCommandExecuter)dataBase;

			PrepQuery isExists =
				AccountQueryBuilder.IsAccountExistsQuery();
			PrepQuery insert =
				AccountQueryBuilder.GetCreateAccountQuery();
			PrepQuery update =
				AccountQueryBuilder.UpdateSyncAccountParamByIDQuery();
			PrepQuery hasNewDocs =
				AccountDocQueryBuilder.AccountDocSentStatusQuery();
			PrepQuery setUpdateNum =
				SystemQueryBuilder.SetPCDataSyncDirsUpdateNumQuery();

			// The stored update number is keyed by the account table name.
			setUpdateNum.Parameters[SyncConst.PCDataSyncDirs.DirName].ParamValue =
				SyncConst.Account.TableName;
			
			while (true)
			{
				if (isTerminated)
					throw new AbortException(CultureStrings.OperationAborted);

				SendInfo(CultureStrings.InfoStartSessionWait);
				AccountSyncStatus syncStatus = syncService.StartSession(regToken);

				// Here an Allowed status returns false straight away, ending the cycle without
				// receiving.
				if (syncStatus == AccountSyncStatus.AllowedAll ||
					syncStatus == AccountSyncStatus.AllowedIn)
					return false;
				
				if (syncStatus != AccountSyncStatus.AllowedOut)
				{
					Sleep(waitConfirmTimeout);
					continue;
				}
				
				// AccountSyncStatus.AllowedOut

				long toUpdateNum = fromUpdateNum + updateNumDelta;
				// The window is capped at the remote number. With local 10 and remote 20 the only
				// request covers 11 to 20, after which fromUpdateNum becomes 21 and the loop
				// stops.
				if (toUpdateNum > remoteUpdateNum)
					toUpdateNum = remoteUpdateNum;
				
				DateTime utcNow = DateTime.Now;

				SendInfo(CultureStrings.AccountReceiveStarted);
				Log.Write(
					CultureStrings.AccountReceiveStarted,
					Log.MessageType.Notification,
					Globals.MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.ACCSyncServiceStarting));

				DataTable table = syncService.ReadAccount(
					regToken,
					fromUpdateNum,
					toUpdateNum);

				foreach (DataRow row in table.Rows)
				{
					if (isTerminated)
						throw new AbortException(CultureStrings.OperationAborted);

					long id1 = Convert.ToInt64(row[SyncConst.Account.AccountID1]);
					long id2 = Convert.ToInt64(row[SyncConst.Account.AccountID2]);
					int clntID = Convert.ToInt32(row[SyncConst.Account.ClntID]);

					isExists.Parameters[SyncConst.Account.AccountID1].ParamValue = id1;
					isExists.Parameters[SyncConst.Account.AccountID2].ParamValue = id2;

					// Looks up whether the account ID pair already exists locally.
					object val = commandExecuter.GetScalar(isExists);

					// Each write runs inside an access context for the account's client ID,
					// disposed even when the row is skipped.
					using (new ClientAccountsAccessContext(clntID))
					{
						// A null, DBNull or zero result counts as absent and the account is
						// inserted.
						if (val == null || Convert.IsDBNull(val) ||
							Convert.ToInt64(val) == 0)
						{
							FillInsertAccountQuery(insert, row);
							commandExecuter.ExecuteNonQuery(insert);
						}
						else
						{
							// Skips updating an existing account when HasNewDocuments finds a
							// result for it, leaving the local values in place.
							if (HasNewDocuments(row, hasNewDocs))
								continue;

							FillUpdateAccountQuery(update, row);
							commandExecuter.ExecuteNonQuery(update);
						}
					}
				}
				
				// Saves the window's upper bound after its rows are applied, so the next call
				// starts above it.
				setUpdateNum.Parameters[SyncConst.UpdateNumField].ParamValue = toUpdateNum;
				commandExecuter.ExecuteNonQuery(setUpdateNum);

				TimeSpan ts = DateTime.Now - utcNow;
				string msg = string.Format(CultureStrings.AccountReceiveFinished,
					table.Rows.Count,
					ts.Hours,
					ts.Minutes,
					ts.Seconds);

				Log.Write(
					msg,
					Log.MessageType.Notification,
					Globals.MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.ACCSyncServiceStarting));
				SendInfo(msg);
				fromUpdateNum = toUpdateNum + 1;

				if (fromUpdateNum >= remoteUpdateNum)
					break;
			}
			
			return true;
		}
		
		//////////////////////////////////////////////////////////////////////////
		private bool HasNewDocuments(DataRow rowAccount, PrepQuery accountDocSentStatusQuery)
		{
			IMPDbCommandExecuter commandExecuter = (IMPDbCommandExecuter)dataBase;

			// The document status query is keyed by the account's two IDs, taken from the received
			// row.
			accountDocSentStatusQuery.Parameters[SyncConst.AccountTrans.AccountID1].ParamValue =
				rowAccount[SyncConst.Account.AccountID1];
			accountDocSentStatusQuery.Parameters[SyncConst.AccountTrans.AccountID2].ParamValue =
				rowAccount[SyncConst.Account.AccountID2];

			object val = commandExecuter.GetScalar(accountDocSentStatusQuery);

			// Any non-null, non-DBNull scalar counts as new documents; the value itself is not
			// inspected.
			if (val == null || Convert.IsDBNull(val))
				return false;

			return true;
		}

		//////////////////////////////////////////////////////////////////////////
		private static void FillUpdateAccountQuery(PrepQuery query, DataRow accountRow)
		{
			// Fills only the changeable fields; type, client, currency, IsLocal and sync flag are
			// left as stored.
			query.Parameters[SyncConst.Account.AccountID1].ParamValue =
				accountRow[SyncConst.Account.AccountID1];

			query.Parameters[SyncConst.Account.AccountID2].ParamValue =
				accountRow[SyncConst.Account.AccountID2];

			query.Parameters[SyncConst.Account.AccountSum].ParamValue =
				accountRow[SyncConst.Account.AccountSum];

			query.Parameters[SyncConst.Account.CloseTime].ParamValue =
				accountRow[SyncConst.Account.CloseTime];

			query.Parameters[SyncConst.Account.Description].ParamValue =
				accountRow[SyncConst.Account.Description];

			query.Parameters[SyncConst.Account.IsBlocked].ParamValue =
				accountRow[SyncConst.Account.IsBlocked];

			query.Parameters[SyncConst.Account.IsClosed].ParamValue =
				accountRow[SyncConst.Account.IsClosed];

			query.Parameters[SyncConst.Account.MaxCredit].ParamValue =
				accountRow[SyncConst.Account.MaxCredit];

			query.Parameters[SyncConst.Account.OpenTime].ParamValue =
				accountRow[SyncConst.Account.OpenTime];

			query.Parameters[SyncConst.UpdateNumField].ParamValue =
				accountRow[SyncConst.UpdateNumField];
		}
		
		//////////////////////////////////////////////////////////////////////////
		private static void FillInsertAccountQuery(PrepQuery query, DataRow accountRow)
		{
			query.Parameters[SyncConst.Account.AccountID1].ParamValue =
				accountRow[SyncConst.Account.AccountID1];

			query.Parameters[SyncConst.Account.AccountID2].ParamValue =
				accountRow[SyncConst.Account.AccountID2];

			query.Parameters[SyncConst.Account.AccountSum].ParamValue =
				accountRow[SyncConst.Account.AccountSum];

			query.Parameters[SyncConst.Account.AccountTypeID].ParamValue =
				accountRow[SyncConst.Account.AccountTypeID];

			query.Parameters[SyncConst.Account.ClntID].ParamValue =
				accountRow[SyncConst.Account.ClntID];

			query.Parameters[SyncConst.Account.CloseTime].ParamValue =
				accountRow[SyncConst.Account.CloseTime];

			query.Parameters[SyncConst.Account.Description].ParamValue =
				accountRow[SyncConst.Account.Description];

			query.Parameters[SyncConst.Account.CurrencyID].ParamValue =
				accountRow[SyncConst.Account.CurrencyID];

			query.Parameters[SyncConst.Account.IsBlocked].ParamValue =
				accountRow[SyncConst.Account.IsBlocked];

			query.Parameters[SyncConst.Account.IsClosed].ParamValue =
				accountRow[SyncConst.Account.IsClosed];

			query.Parameters[SyncConst.Account.IsLocal].ParamValue =
				accountRow[SyncConst.Account.IsLocal];

			query.Parameters[SyncConst.Account.MaxCredit].ParamValue =
				accountRow[SyncConst.Account.MaxCredit];

			query.Parameters[SyncConst.Account.OpenTime].ParamValue =
				accountRow[SyncConst.Account.OpenTime];

			// Received accounts are stored with a sync flag of 0 rather than a value copied from
			// the row.
			query.Parameters[SyncConst.Account.SyncStatusFlag].ParamValue = 0;

			query.Parameters[SyncConst.UpdateNumField].ParamValue =
				accountRow[SyncConst.UpdateNumField];
		}
		
		//////////////////////////////////////////////////////////////////////////
		private AccountDocSync CreateAccountDocSync(DataRow accountDocRow)
		{
			AccountDocSync an = new AccountDocSync();

			an.AccountDocID1 = Convert.ToInt64(
				accountDocRow[SyncConst.AccountDoc.AccountDocID1]);

			an.AccountDocID2 = Convert.ToInt64(
				accountDocRow[SyncConst.AccountDoc.AccountDocID2]);

			an.AccountDocSource = Convert.ToInt32(
				accountDocRow[SyncConst.AccountDoc.AccountDocSource]);

			an.AccountDocTime = Convert.ToString(
				accountDocRow[SyncConst.AccountDoc.AccountDocTime]);

			an.AccountDocType = Convert.ToInt32(
				accountDocRow[SyncConst.AccountDoc.AccountDocType]);

			an.CurrencyID = Convert.ToInt32(
				accountDocRow[SyncConst.AccountDoc.CurrencyID]);

			an.CurrencyRate = Convert.ToDecimal(
				accountDocRow[SyncConst.AccountDoc.CurrencyRate]);

			// DBNull becomes an empty card ID, while the optional parent, area and system IDs
			// below become null.
			if (accountDocRow[SyncConst.AccountDoc.DCardID] is DBNull)
				an.DCardID = "";
			else
				an.DCardID = (string)
					accountDocRow[SyncConst.AccountDoc.DCardID];

			an.DocSum = Convert.ToDecimal(
				accountDocRow[SyncConst.AccountDoc.DocSum]);

			if (accountDocRow[SyncConst.AccountDoc.ParentDocID1] is DBNull)
				an.ParentDocID1 = null;
			else
				an.ParentDocID1 = Convert.ToInt64(
					accountDocRow[SyncConst.AccountDoc.ParentDocID1]);
				
			if (accountDocRow[SyncConst.AccountDoc.ParentDocID2] is DBNull)
				an.ParentDocID2 = null;
			else
				an.ParentDocID2 = Convert.ToInt64(
					accountDocRow[SyncConst.AccountDoc.ParentDocID2]);

			if (accountDocRow[SyncConst.AccountDoc.SAreaID] is DBNull)
				an.SAreaID = null;
			else
				an.SAreaID = Convert.ToInt32(
					accountDocRow[SyncConst.AccountDoc.SAreaID]);
				
			if (accountDocRow[SyncConst.AccountDoc.SystemID] is DBNull)
				an.SystemID = null;
			else
				an.SystemID = Convert.ToInt32(
					accountDocRow[SyncConst.AccountDoc.SystemID]);

			an.TransItemsCount = Convert.ToInt32(
				accountDocRow[SyncConst.AccountDoc.TransItemsCount]);

			// The update number is set from isRoot, not read from the row.
			an.UpdateNum = isRoot ? 1000 : 0;

			return an;
		}
		
		//////////////////////////////////////////////////////////////////////////
		private AccountTransSync CreateAccountTransSync(DataRow accountTransRow)
		{
			AccountTransSync at = new AccountTransSync();

			at.AccountDocID1 = Convert.ToInt64(
				accountTransRow[SyncConst.AccountTrans.AccountDocID1]);

			at.AccountDocID2 = Convert.ToInt64(
				accountTransRow[SyncConst.AccountTrans.AccountDocID2]);

			at.AccountID1 = Convert.ToInt64(
				accountTransRow[SyncConst.AccountTrans.AccountID1]);

			at.AccountID2 = Convert.ToInt64(
				accountTransRow[SyncConst.AccountTrans.AccountID2]);

			at.ActionType = Convert.ToInt32(
				accountTransRow[SyncConst.AccountTrans.ActionType]);

			at.CurrencyRate = Convert.ToDecimal(
				accountTransRow[SyncConst.AccountTrans.CurrencyRate]);

			at.DocTransSum = Convert.ToDecimal(
				accountTransRow[SyncConst.AccountTrans.DocTransSum]);

			// The value comes from the column named by SyncConst.Account.IsLocal.
			at.IsLocal = Convert.ToInt32(
				accountTransRow[SyncConst.Account.IsLocal]);

			at.ItemOrder = Convert.ToInt32(
				accountTransRow[SyncConst.AccountTrans.ItemOrder]);

			at.TransSum = Convert.ToDecimal(
				accountTransRow[SyncConst.AccountTrans.TransSum]);

			// Unlike documents, each transaction keeps the update number read from its row.
			at.UpdateNum = Convert.ToInt64(
				accountTransRow[SyncConst.UpdateNumField]);

			return at;
		}
		
		//////////////////////////////////////////////////////////////////////////
		private void Sleep(int time)
		{
			// Deadline for the wait. Polling every 50 ms lets Stop interrupt it; Sleep(2000) takes
			// about forty polls.
			DateTime utcNow = DateTime.UtcNow + new TimeSpan(0, 0, 0, 0, time);
			while (!isTerminated && DateTime.UtcNow < utcNow)
				Thread.Sleep(50);

			// Turns a stop during the wait into AbortException so callers unwind to ThreadProc.
			if (isTerminated)
				throw new AbortException(CultureStrings.OperationAborted);
		}
		
		//////////////////////////////////////////////////////////////////////////
		private bool RefreshDBConnection()
		{
			try
			{
				// Opens only when closed; an open connection is reused across cycles.
				if (!dataBase.IsOpened())
				{
					SendInfo(CultureStrings.RefreshDBConnection);
					dataBase.Open(null, false, false);
				}
				return true;
			}
			catch (Exception ex)
			{
				// Logged and reported as false so ThreadProc retries next cycle instead of
				// failing.
				Log.Write(ex);
				return false;
			}
		}
		
		//////////////////////////////////////////////////////////////////////////
		private long GetAccountUpdateNum()
		{
			IMPDbCommandExecuter commandExecuter = (IMPDbCommandExecuter)dataBase;

			PrepQuery getUpdateNum =
				SystemQueryBuilder.LoadPCDataSyncDirsUpdateNumQuery();

			getUpdateNum.Parameters[SyncConst.PCDataSyncDirs.DirName].ParamValue =
				SyncConst.Account.TableName;

			// Convert.ToInt64 maps a null scalar to 0.
			return Convert.ToInt64(commandExecuter.GetScalar(getUpdateNum));
		}

		//////////////////////////////////////////////////////////////////////////
		private bool GetIsTerminated()
		{
			return isTerminated;
		}

		//////////////////////////////////////////////////////////////////////////
		private void SafeUnregisterClient()
		{
			try
			{
				// Errors are logged and swallowed so the stop path and the cleaning step still go
				// on.
				if (regToken != Guid.Empty)
					syncService.UnregisterClient(regToken);
			}
			catch (Exception ex)
			{
				Log.Write(ex);
			}
		}
		
		//////////////////////////////////////////////////////////////////////////
		private void SendInfo(string msg)
		{
			// Copied to a local so a handler removed on another thread cannot leave a null between
			// the check and the call.
			EventHandler<ProcessingInfoEventArgs> handler = sendInfoEventHandler;
			if (handler != null)
				handler(this, new ProcessingInfoEventArgs(ProcessingServiceTypes.ACCSync, msg));
		}
	}	
}
