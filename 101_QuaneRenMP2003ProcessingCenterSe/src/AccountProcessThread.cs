/*
 * Runs a background loop that periodically synchronizes accounts and account documents. Start
 * stores the settings, builds a RootSyncManager and starts ThreadProc on a background thread. Each
 * cycle reopens the local connection if needed, then runs ProcessAccounts, ProcessDocuments,
 * ProcessRootDocument and ClearRecords in that order. ProcessAccounts and ProcessRootDocument read
 * local rows in packets and pass them to the RootSyncManager. ProcessDocuments applies each
 * pending document's transaction lines to account sums in one local transaction. Stop sets
 * isTerminated, which Sleep, the per-row loop, and the cleaner and root manager (through
 * GetIsTerminated) check; progress text reaches ProcessingInfo subscribers through SendInfo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;
using QuaneRen.MP2003.ProcessingCenter.RootSyncService;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	internal sealed class AccountProcessThread
	{
		private IMPDataBase dataBaseLocal = new MPBaseMediator();
		/// <summary>
		/// Wait between cycles in milliseconds (Sleep builds a millisecond TimeSpan from it), so
		/// the default is ten minutes; Start overwrites it.
		/// </summary>
		private int processPeriod = 600000;
		/// <summary>
		/// Retention in days: ProcessDocuments and ClearRecords both use now minus this many days
		/// as their cutoff.
		/// </summary>
		private int storePeriod;
		private bool isTerminated;
		private Thread thread;
		private Hashtable remoteDBParam;
		private readonly object eventGuard = new object();
		private EventHandler<ProcessingInfoEventArgs> sendInfoEventHandler;
		/// <summary>
		/// Maximum rows requested per GetDir call; a packet with fewer rows than this is taken to
		/// be the last one.
		/// </summary>
		private int packetSize = 10000;
		/// <summary>
		/// Cap on full packets sent to the root manager per cycle; zero means no cap.
		/// </summary>
		private int rootSyncMaxPacketsCount = 1;
		private CleanerCalculator cleanerCalculator = new CleanerCalculator();
		private TableCleaner cleaner;
		private RootSyncManager rootSyncManager;

		/// <summary>
		/// Each query is built once and reused; its parameter values are overwritten before each
		/// execution.
		/// </summary>
		private PrepQuery reserveUNQuery = SystemQueryBuilder.GetReservePCDataSyncDirsUpdateNumQuery();
		private PrepQuery selectUNQuery = SystemQueryBuilder.LoadPCDataSyncDirsUpdateNumQuery();
		private PrepQuery setAccountDocSyncStatusCodeQuery = AccountDocQueryBuilder.SetAccountsDocSyncStatusCodeQuery();
		private PrepQuery accountSyncDirQuery = AccountQueryBuilder.GetAccountsSyncQuery();
		private PrepQuery selectAccountDocSyncToProcessQuery = AccountDocQueryBuilder.GetAccountsDocSyncToProcessQuery();
		private PrepQuery selectAccountDocSyncForRootQuery = AccountDocQueryBuilder.GetAccountsDocSyncForRootQuery();
		private PrepQuery selectFullAccountByIDQuery = AccountQueryBuilder.GetFullAccountByIDQuery();
		private PrepQuery selectAccountTransSyncQuery = AccountDocQueryBuilder.GetAccountsTransSyncQuery();
		private PrepQuery resetFailedAccountDocSyncStatusQuery = AccountDocQueryBuilder.ResetFailedAccountsDocSyncStatusCodeQuery();
		private PrepQuery deleteRootProcessedAccountDocSyncQuery = AccountDocQueryBuilder.DeleteRootProcessedAccountDocSyncQuery();
		private PrepQuery increaseAccountSumQuery = AccountQueryBuilder.GetIncreaseAccountSumAndSyncStatusFlagQuery();

		public AccountProcessThread()
		{
			// The cleaner gets GetIsTerminated so it can see a Stop request while it runs.
			cleaner = new TableCleaner(new CheckTerminatedHandler(GetIsTerminated));
		}

		/// <summary>
		/// Subscribing and unsubscribing lock eventGuard; SendInfo reads the delegate into a local
		/// without the lock.
		/// </summary>
		public event EventHandler<ProcessingInfoEventArgs> ProcessingInfo
		{
			add
			{
				lock (eventGuard)
				{
					sendInfoEventHandler += value;
				}
			}
			remove
			{
				lock (eventGuard)
				{
					sendInfoEventHandler -= value;
				}
			}
		}

		/// <summary>
		/// Throws if the thread is still alive. isTerminated is reset so a stopped instance can be
		/// started again, and a new RootSyncManager is made on each start.
		/// </summary>
		public void Start(
			Hashtable remoteDBParam,
			int rootSyncThreadsCount,
			int packetSize,
			int rootSyncMaxPacketsCount,
			int processPeriod,
			int storePeriod,
			TimeSpan cleanerStartTime)
		{
			if (IsRunning)
			{
				throw new ProcessingException(CultureStrings.ProcessThreadAlreadyRunning);
			}

			isTerminated = false;
			this.remoteDBParam = remoteDBParam;
			this.packetSize = packetSize;
			this.rootSyncMaxPacketsCount = rootSyncMaxPacketsCount;
			this.processPeriod = processPeriod;
			this.storePeriod = storePeriod;
			cleanerCalculator.Init(cleanerStartTime);

			rootSyncManager = new RootSyncManager(
				rootSyncThreadsCount, remoteDBParam, new CheckTerminatedHandler(GetIsTerminated));
			
			thread = new Thread(new ThreadStart(ThreadProc));
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop()
		{
			if (!IsRunning)
			{
				return;
			}
			isTerminated = true;
			// Blocks with no timeout, polling every 100 ms, until the worker reaches a point where
			// it checks the flag and exits.
			while (IsRunning)
			{
				Thread.Sleep(100);
			}
		}

		public bool IsRunning
		{
			get
			{
				return thread != null && thread.IsAlive;
			}
		}

		private void ThreadProc()
		{
			try
			{
				bool firstCycle = true;
				ServerAccountSyncService service = ServerAccountSyncService.Instance; // для запуска статического конструктора


				while (true)
				{
					try
					{
						SendInfo(CultureStrings.InfoSyncCycleWait);
						// The first cycle runs at once; later ones wait processPeriod. Sleep
						// throws AbortException once terminated, which ends the loop below.
						if (!firstCycle)
						{
							Sleep(processPeriod);
						}
						firstCycle = false;

						if (isTerminated)
						{
							break;
						}

						// If the local database cannot be opened, the cycle is skipped and the
						// next one waits the full period again.
						if (!RefreshLocalDBConnection())
						{
							continue;
						}

						ProcessAccounts();
						ProcessDocuments();
						ProcessRootDocument();
						ClearRecords();
					}
					catch (ThreadAbortException ex)
					{
						Log.Write(ex, Log.MessageType.Warning);
						break;
					}
					catch (AbortException absEx)
					{
						Log.Write(absEx, Log.MessageType.Warning);
						break;
					}
					catch (Exception ex)
					{
						Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.LocalDBConnectionError));
						dataBaseLocal.Close();
						rootSyncManager.ReleaseDBConnections();
						SendInfo(ex.Message);
					}
				}

			}
			finally
			{
				// Runs on every exit path, including the break after an abort.
				dataBaseLocal.Close();
				rootSyncManager.ReleaseDBConnections();
				SendInfo(CultureStrings.InfoServiceStopped);
			}
		}

		/// <summary>
		/// Repeatedly reads a packet of changed accounts and hands it to ProcessRootAccounts. The
		/// loop stops on an empty packet, when the manager returns false, on a packet shorter than
		/// packetSize, or at the cap. For example, with packetSize 10000 and cap 1, a first packet
		/// of 10000 rows makes rootItterations 1, 1 &lt;= 1 logs a warning and stops, and the rest
		/// waits for the next cycle; a first packet of 3000 rows just ends the loop.
		/// </summary>
		private void ProcessAccounts()
		{
			// Подготовительные действия

			SendInfo(CultureStrings.RefreshDBConnection);
			if (!rootSyncManager.RefreshConnections())
			{
				return;
			}

			IMPDbCommandExecuter dataBaseCmdLocal = (IMPDbCommandExecuter)dataBaseLocal;

			DateTime startTime = DateTime.Now;
			int rowsProcessed = 0;
			int rootItterations = 0;

			SendInfo(CultureStrings.AccountRootProcessingStarted);
		
			DataTable table;
			while (true)
			{
				table = dataBaseLocal.GetDir(accountSyncDirQuery, this.packetSize);
				table.TableName = SyncConst.Account.SyncTableName;
				if (table.Rows.Count == 0)
				{
					break;
				}
				// The start is logged only once, at the first non-empty packet, so idle cycles
				// write nothing to the log.
				if (rowsProcessed == 0)
				{
					Log.Write(
						CultureStrings.AccountRootProcessingStarted,
						Log.MessageType.Information,
						MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.ProcessingStatus));
				}

				if (!rootSyncManager.ProcessRootAccounts(table))
				{
					break;
				}
				
				rowsProcessed += table.Rows.Count;
				SendInfo(String.Format(CultureStrings.AccountRootProcessing, rowsProcessed));

				rootItterations++;

				if (table.Rows.Count >= this.packetSize)
				{
					if (rootSyncMaxPacketsCount <= rootItterations && rootSyncMaxPacketsCount != 0)
					{
						Log.Write(
							CultureStrings.RootAccountSyncMaxPacketsExceed,
								Log.MessageType.Warning,
								MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.RootAccountSyncMaxPacketsExceed));
						break;
					}
				}
				else
				{
					break;
				}
			}

			TimeSpan timeSpan = DateTime.Now - startTime;
			
			string message = String.Format(
				CultureStrings.AccountRootProcessingFinished,
				rowsProcessed,
				timeSpan.Hours,
				timeSpan.Minutes,
				timeSpan.Seconds);

			if (rowsProcessed > 0)
			{
				Log.Write(
					message,
					Log.MessageType.Information,
					MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.ProcessingStatus));
			}

			SendInfo(message);
		}

		/// <summary>
		/// One non-local transaction line of a document, checked against the local account row and
		/// kept until all lines pass, then applied.
		/// </summary>
		struct AccountData
		{
			public long AccountID1;
			public long AccountID2;
			public bool IsLocal;
			public int ClientID;
			public AccountTargetType AccountType;
			public decimal TransSum;
			public AccountActionType ActionType;
		}

		/// <summary>
		/// Resets failed document statuses, deletes root-processed documents older than storePeriod
		/// days, then pages through documents to process. Each document whose status is Created is
		/// checked line by line and, if every line passes, applied inside one transaction together
		/// with its Processed status.
		/// </summary>
		private void ProcessDocuments()
		{
			IMPDbCommandExecuter com = (IMPDbCommandExecuter)dataBaseLocal;

			reserveUNQuery.Parameters[SyncConst.PCDataSyncDirs.DirName].ParamValue = SyncConst.Account.TableName;
			selectUNQuery.Parameters[SyncConst.PCDataSyncDirs.DirName].ParamValue = SyncConst.Account.TableName;
			// Cutoff for deletion: with storePeriod 30, documents timed more than 30 days ago are
			// removed.
			deleteRootProcessedAccountDocSyncQuery.Parameters[SyncConst.AccountDoc.AccountDocTime].ParamValue = 
				DateTimeHelper.ToLogDate(DateTime.Now - TimeSpan.FromDays(storePeriod));
			dataBaseLocal.GetDirSchema(SyncConst.AccountDoc.SyncTableName);

			string message;
						

			SendInfo(String.Format(CultureStrings.AccountDocSyncPrepareStepStarted, 1));
			DateTime startTime = DateTime.Now;
			com.ExecuteNonQuery(resetFailedAccountDocSyncStatusQuery);

			SendInfo(String.Format(CultureStrings.AccountDocSyncPrepareStepStarted, 2));
			com.ExecuteNonQuery(deleteRootProcessedAccountDocSyncQuery);
			
			TimeSpan timeSpan = DateTime.Now - startTime;
			message = String.Format(
				CultureStrings.AccountDocSyncPrepareFinished, 
				timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);


			SendInfo(CultureStrings.AccountDocSyncProcessingStarted);
			
			startTime = DateTime.Now;
			int rowsCount = 0;
			int transFailed = 0;
			try
			{
				while (true)
				{
					DataTable table = dataBaseLocal.GetDir(selectAccountDocSyncToProcessQuery, this.packetSize);
					if (table.Rows.Count == 0)
					{
						break;
					}
					if (rowsCount == 0)
					{
						Log.Write(
							CultureStrings.AccountDocSyncProcessingStarted,
							Log.MessageType.Information,
							MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.ProcessingStatus));
					}

					foreach (DataRow row in table.Rows)
					{
						// Checked for every row so Stop can interrupt a packet; the AbortException
						// reaches the outer catch, which rolls back.
						if (isTerminated)
						{
							throw new AbortException(CultureStrings.OperationAborted);
						}
						rowsCount++;
						long docID1 = Convert.ToInt64(row[SyncConst.AccountDoc.AccountDocID1]);
						long docID2 = Convert.ToInt64(row[SyncConst.AccountDoc.AccountDocID2]);
						int transCount = Convert.ToInt32(row[SyncConst.AccountDoc.TransItemsCount]);

						AccountSyncStatusCode statusCode =
							TypeConverter.ToSyncStatusCode(Convert.ToInt64(row[SyncConst.UpdateNumField]));

						// Rows with any other status are skipped but are already counted in
						// rowsCount.
						if (statusCode != AccountSyncStatusCode.Created)
						{
							continue;
						}

						// каждый документ обрабатывается в отдельной транзакции,
						// которая обрабатывается целиком или отменяется целиком

						// 1. Для каждой проводки в транзакции должен быть обработан соответствующий счет
						selectAccountTransSyncQuery.Parameters[SyncConst.AccountTrans.AccountDocID1].ParamValue = docID1;
						selectAccountTransSyncQuery.Parameters[SyncConst.AccountTrans.AccountDocID2].ParamValue = docID2;

						DataTable transTable = dataBaseLocal.GetDir(selectAccountTransSyncQuery, false);

						// If the number of line rows found differs from the document's line count,
						// the document is marked NotAllTransRecords and counted as failed, and no
						// sums change.
						if (transTable.Rows.Count != transCount)
						{
							transFailed++;
							SyncHelper.SetAccountDocSyncStatusCode(
								dataBaseLocal, setAccountDocSyncStatusCodeQuery,
								docID1, docID2, AccountSyncStatusCode.NotAllTransRecords);
							continue;
						}

						// 2. Можно начинать обработку транзакции

						// Все проводки должны относится по одному типу учета к одному и тому же клиенту
						bool invalidTransFound = false;

						// Все данные по найденным счетам
											
						List<AccountData> accountDataList = new List<AccountData>();

						foreach (DataRow transRow in transTable.Rows)
						{
							long accountID1 = Convert.ToInt64(transRow[SyncConst.AccountTrans.AccountID1]);
							long accountID2 = Convert.ToInt64(transRow[SyncConst.AccountTrans.AccountID2]);
							bool isLocal = Convert.ToInt32(transRow[SyncConst.Account.IsLocal]) == 1;

							decimal transSum = Convert.ToDecimal(transRow[SyncConst.AccountTrans.TransSum]);
							AccountActionType actionType =
								TypeConverter.ToAccountActionType(
								Convert.ToInt32(transRow[SyncConst.AccountTrans.ActionType]));
						

							// Lines marked local are left out of accountDataList, so their
							// accounts are neither looked up nor updated.
							if (isLocal)
							{
								// данную транзакцию обрабатывать не надо
								continue;
							}
							
							selectFullAccountByIDQuery.Parameters[SyncConst.Account.AccountID1].ParamValue = accountID1;
							selectFullAccountByIDQuery.Parameters[SyncConst.Account.AccountID2].ParamValue = accountID2;
							DataTable accountTable = dataBaseLocal.GetDir(selectFullAccountByIDQuery, false);

							// A missing account marks the document and stops checking its
							// remaining lines.
							if (accountTable.Rows.Count == 0)
							{
								SyncHelper.SetAccountDocSyncStatusCode(
									dataBaseLocal, setAccountDocSyncStatusCodeQuery,
									docID1, docID2, AccountSyncStatusCode.AccountNotFoundLocal);
								invalidTransFound = true;
								break;
							}
							
							AccountData accountData;
							accountData.AccountID1 = accountID1;
							accountData.AccountID2 = accountID2;
							accountData.ClientID = Convert.ToInt32(accountTable.Rows[0][SyncConst.Account.ClntID]);
							accountData.IsLocal = Convert.ToInt32(accountTable.Rows[0][SyncConst.Account.IsLocal]) == 1;
							accountData.TransSum = transSum;
							accountData.ActionType = actionType;
							accountData.AccountType = TypeConverter.ToAccountType(
								Convert.ToInt32(accountTable.Rows[0][SyncConst.AccountType.AccountTypeValue]));

							// Here the line was marked non-local, so a mismatch means the stored
							// account is local.
							if (accountData.IsLocal != isLocal)
							{
								SyncHelper.SetAccountDocSyncStatusCode(
									dataBaseLocal, setAccountDocSyncStatusCodeQuery,
									docID1, docID2, AccountSyncStatusCode.LocalAccountExpected);
								invalidTransFound = true;
								break;
							}
							accountDataList.Add(accountData);
						}

						if (invalidTransFound)
						{
							transFailed++;
							continue;
						}


						// One client ID per collected line, in list order, duplicates kept, passed
						// to ClientAccountsAccessContext.
						int[] accessClients = FillClients(accountDataList).ToArray();

						using (ClientAccountsAccessContext aCtxt = new ClientAccountsAccessContext(accessClients))
						{
							// All sum updates and the Processed status are committed together; if
							// an exception escapes before Commit, the outer catch calls
							// EndTransaction(false).
							using (TransactionContext tc = new TransactionContext(dataBaseLocal))
							{
								foreach (AccountData accountData in accountDataList)
								{
									// получение или увеличение счетчика и его обработка
									com.ExecuteNonQuery(reserveUNQuery);
									long updateNum = Convert.ToInt64(com.GetScalar(selectUNQuery));

									decimal sum = accountData.TransSum;
									increaseAccountSumQuery.Parameters[SyncConst.Account.AccountID1].ParamValue = accountData.AccountID1;
									increaseAccountSumQuery.Parameters[SyncConst.Account.AccountID2].ParamValue = accountData.AccountID2;
									increaseAccountSumQuery.Parameters[SyncConst.UpdateNumField].ParamValue = updateNum;
									// The sum is negated once for a Debit account and once for an
									// Increment action, so both together cancel. With 100: Debit
									// and Increment gives +100, Debit alone -100, Increment alone
									// -100, neither +100.
									if (accountData.AccountType == AccountTargetType.Debit)
									{
										sum = -sum;
									}
									if (accountData.ActionType == AccountActionType.Increment)
									{
										sum = -sum;
									}
									increaseAccountSumQuery.Parameters[SyncConst.Account.AccountSum].ParamValue = sum;
									com.ExecuteNonQuery(increaseAccountSumQuery);
								}

								// Транзакция обработана
								SyncHelper.SetAccountDocSyncStatusCode(
									dataBaseLocal, setAccountDocSyncStatusCodeQuery,
									docID1, docID2, AccountSyncStatusCode.Processed);

								tc.Commit();
							}
						}
					}

					SendInfo(String.Format(CultureStrings.AccountDocSyncProcessing, rowsCount));
					
					// A packet shorter than packetSize is the last one; a full packet triggers
					// another read.
					if (table.Rows.Count < this.packetSize)
					{
						break;
					}
				}
			}
			catch (Exception)
			{
				// Rolls back any transaction left open, then rethrows so ThreadProc logs the error
				// and closes the connections.
				dataBaseLocal.EndTransaction(false);
				throw;
			}

			timeSpan = DateTime.Now - startTime;
			message = String.Format(
				CultureStrings.AccountDocSyncProcessingFinished, 
				rowsCount, transFailed,
				timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);

			if (rowsCount > 0)
			{
				Log.Write(
					message,
					Log.MessageType.Information,
					MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.ProcessingStatus));
			}

			SendInfo(message);
		}
	
		/// <summary>
		/// Same packet loop as ProcessAccounts, but it reads documents for the root and calls
		/// ProcessRootDocuments. It shares the same cap and, when the cap is hit, logs the
		/// RootDocSyncMaxPacketsExceed text under the account event code.
		/// </summary>
		private void ProcessRootDocument()
		{
			// Подготовительные действия
			SendInfo(CultureStrings.RefreshDBConnection);
			if (!rootSyncManager.RefreshConnections())
			{
				return;
			}

			IMPDbCommandExecuter dataBaseCmdLocal = (IMPDbCommandExecuter)dataBaseLocal;
									
			SendInfo(CultureStrings.AccountDocRootProcessingStarted);
			DateTime startTime = DateTime.Now;
			int rowsProcessed = 0;
			int rootItterations = 0;
			

			DataTable table;
			while (true)
			{
				table = dataBaseLocal.GetDir(selectAccountDocSyncForRootQuery, this.packetSize);
				if (table.Rows.Count == 0)
				{
					break;
				}
				if (rowsProcessed == 0)
				{
					Log.Write(
						CultureStrings.AccountDocRootProcessingStarted,
						Log.MessageType.Information,
						MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.ProcessingStatus));
				}

				if (!rootSyncManager.ProcessRootDocuments(table))
				{
					break;
				}
				
				rowsProcessed += table.Rows.Count;
				SendInfo(String.Format(CultureStrings.AccountDocRootProcessing, rowsProcessed));

				rootItterations++;

				if (table.Rows.Count >= this.packetSize)
				{
					if (rootSyncMaxPacketsCount <= rootItterations && rootSyncMaxPacketsCount != 0)
					{
						Log.Write(
							CultureStrings.RootDocSyncMaxPacketsExceed,
								Log.MessageType.Warning,
							MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.RootAccountSyncMaxPacketsExceed));
						break;
					}
				}
				else
				{
					break;
				}
			}


			TimeSpan timeSpan = DateTime.Now - startTime;
			
			string message = String.Format(
				CultureStrings.AccountDocRootProcessingFinished,
				rowsProcessed,
				timeSpan.Hours,
				timeSpan.Minutes,
				timeSpan.Seconds);

			if (rowsProcessed > 0)
			{
				Log.Write(
					message,
					Log.MessageType.Information,
					MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.ProcessingStatus));
			}

			SendInfo(message);
		}

		/// <summary>
		/// Copies each entry's ClientID in order with duplicates kept; an empty list gives an empty
		/// result.
		/// </summary>
		private static List<int> FillClients(List<AccountData> accountDataList)
		{
			List<int> clientIDs = new List<int>();
			foreach (AccountData accountData in accountDataList)
			{
				clientIDs.Add(accountData.ClientID);
			}
			return clientIDs;
		}

		/// <summary>
		/// Opens only when not already open; an open failure is logged and reported as false
		/// instead of being thrown.
		/// </summary>
		private bool RefreshLocalDBConnection()
		{
			try
			{
				if (!dataBaseLocal.IsOpened())
				{
					SendInfo(CultureStrings.RefreshDBConnection);
					dataBaseLocal.Open(null, false, false);
				}
				return true;
			}
			catch (Exception ex)
			{
				Log.Write(ex, MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.LocalDBConnectionError));
				return false;
			}
		}

		/// <summary>
		/// Polls every 50 ms, so a Stop request is seen within about that long. The deadline uses
		/// UTC so local clock changes do not shift it. It throws whenever the flag is set, even if
		/// the full time has passed.
		/// </summary>
		private void Sleep(int time)
		{
			DateTime start = DateTime.UtcNow + new TimeSpan(0, 0, 0, 0, time);
			while (!isTerminated && DateTime.UtcNow < start)
			{
				Thread.Sleep(50);
			}

			if (isTerminated)
			{
				throw new AbortException(CultureStrings.OperationAborted);
			}
		}

		private void SendInfo(string msg)
		{
			// The local copy keeps the check and the call on the same delegate if another thread
			// unsubscribes in between; handlers run on the worker thread.
			EventHandler<ProcessingInfoEventArgs> tmp = sendInfoEventHandler;
			if (tmp != null)
			{
				tmp(
					this, new ProcessingInfoEventArgs(ProcessingServiceTypes.AccountSyncProcess, msg));
			}
		}

		private bool GetIsTerminated()
		{
			return isTerminated;
		}

		private void ClearRecords()
		{
			// cleanerCalculator.Step decides whether the cleaner runs in this cycle; the cutoff is
			// now minus storePeriod days.
			if (cleanerCalculator.Step())
			{
				cleaner.Execute(this.dataBaseLocal,
					DateTime.Now - TimeSpan.FromDays((double)storePeriod));
			}
		}

	}
}
