using System;
using System.Data;
using System.Threading;
using System.Runtime.Remoting;
using System.Collections;
using System.Collections.Generic;
using QuaneRen.MP2003.ProcessingCenter.AccountManagement;

namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	using MPLog = QuaneRen.Globals.Log;

	internal sealed class ServerAccountSyncService : IAccountSyncService
	{
		private static ServerAccountSyncService service;

		#region Управлятельные поля

		private static object startStopGuard;

		private bool isServiceRegistered;

		private List<AccountSyncThread> poolList = new List<AccountSyncThread>();

		private bool isStopping;

		private CheckTerminatedHandler checkTerminatedHandler;
		private ActionQueue<SyncAction> actionQueue = new ActionQueue<SyncAction>(0);
		private ClientInfoList clientInfoList = new ClientInfoList();

		private readonly object eventGuard = new object();
		private System.EventHandler<ProcessingInfoEventArgs> sendInfoEventHandler;

		private RootAccountSyncServiceParam syncParam;

		private ClientActivityThread activityThread = new ClientActivityThread();
		private AccountProcessThread accountProcessThread;

		#endregion

		#region Управлятельные методы

		static ServerAccountSyncService()
		{
			startStopGuard = new object();
		}
		private ServerAccountSyncService()
		{
			this.checkTerminatedHandler = new CheckTerminatedHandler(GetIsTerminated);
			this.accountProcessThread = new AccountProcessThread();
			this.accountProcessThread.ProcessingInfo += new EventHandler<ProcessingInfoEventArgs>(OnSendInfo);
		}

		public event EventHandler<ProcessingInfoEventArgs> ProcessingInfo
		{
			add
			{
				lock (this.eventGuard)
				{
					this.sendInfoEventHandler += value;
				}
			}
			remove
			{
				lock (this.eventGuard)
				{
					this.sendInfoEventHandler -= value;
				}
			}
		}

		/// <summary>
		/// Глобальный экземпляр службы.
		/// </summary>
		/// <value>Экземпляр службы.</value>
		/// <remarks>Если глобальный экземпляр еще не создан, то он
		/// создается при вызове данного свойства.</remarks>
		public static ServerAccountSyncService Instance
		{
			get 
			{
				// The instance is created lazily under the same lock used for start and stop.
				lock (startStopGuard)
				{
					if (service == null)
					{
						service = new ServerAccountSyncService();
					}

					return service;
				}
			}
		}

		/// <summary>
		/// Запускает службу. Службу следует вызывать в двух вариантах: либо из потока,
		/// производящего управление жизненным циклом [Например, из основного потока приложения, DynamicLicenseManger'а],
		/// либо из специального exclusive user потока, создаваемого для передачи сообщений об исключениях.
		/// В самом запускаемом потоке исключения никакие не обсуживаются.
		/// </summary>
		/// <exception cref="ProcessingException">В процессе запуска возникла ошибка.</exception>
		public void Start(RootAccountSyncServiceParam syncParam)
		{
			lock (startStopGuard)
			{
				if (this.IsRunning)
				{
					throw new ProcessingException(CultureStrings.ServerAccountSyncServiceAlreadyRunning);
				}

				try
				{
					MPLog.Write(CultureStrings.ServerAccountSyncServiceStarting, MPLog.MessageType.Info,
						Globals.MPLogInfoHolder.GetLogInfo(Globals.LogEventCodes.ProcessingServer.AccountSyncService));
					this.isStopping = false;
					this.syncParam = syncParam;

					RegisterRemoteService();
					// A new queue sized to PoolSize is created on each Start. The field's initial
					// capacity-0 queue is replaced here.
					this.actionQueue = new ActionQueue<SyncAction>(syncParam.PoolSize);
					// Clients registered before an earlier Stop are not carried over.
					this.clientInfoList.Clear();
					for (int i = 0; i < syncParam.PoolSize; i++)
					{
						AccountSyncThread thread = new AccountSyncThread();
						this.poolList.Add(thread);
						thread.Start(this.actionQueue);
					}
					this.activityThread.Start(this.clientInfoList);
					this.accountProcessThread.Start(syncParam.RemoteDBParam,
						syncParam.RootSyncThreadsCount, syncParam.PacketSize, syncParam.RootSyncMaxPacketsCount, syncParam.ProcessingPeriod,
						syncParam.StorePeriod, syncParam.CleanerStartTime);

					MPLog.Write(CultureStrings.ServerAccountSyncServiceStarted, MPLog.MessageType.Info,
						Globals.MPLogInfoHolder.GetLogInfo(Globals.LogEventCodes.ProcessingServer.AccountSyncService));
				}
				catch (Exception exc)
				{
					MPLog.Write(exc, Globals.MPLogInfoHolder.GetLogInfo(Globals.LogEventCodes.ProcessingServer.AccountSyncService));
					// Monitor is reentrant, so Stop can take startStopGuard again on this thread.
					// It shuts down any pool threads already started. If none is running yet,
					// IsRunning is false and Stop returns at once.
					this.Stop();
					throw;
				}
			}
		}

		/// <summary>
		/// Останавливает службу ожидая окончания выполнения текущих действий.
		/// </summary>
		public void Stop()
		{
			lock (startStopGuard)
			{
				if (!this.IsRunning)
				{
					return;
				}

				MPLog.Write(CultureStrings.ServerAccountSyncServiceStopping, MPLog.MessageType.Info,
					Globals.MPLogInfoHolder.GetLogInfo(Globals.LogEventCodes.ProcessingServer.AccountSyncService));
				this.isStopping = true;
				// The processing and activity threads are stopped first; the pool threads are only
				// asked to stop asynchronously and are then awaited below.
				this.accountProcessThread.Stop();
				this.activityThread.Stop();

				foreach (AccountSyncThread thread in this.poolList)
					thread.AsyncStop();

				// Ожидаем остановки всех потоков
				bool bAllStopped;
				do
				{
					// The pool is polled once a second with no upper limit, so Stop blocks until
					// every thread reports it is no longer running.
					Thread.Sleep(1000);
					bAllStopped = true;

					foreach (AccountSyncThread thread in this.poolList)
						if (thread.IsRunning)
						{
							bAllStopped = false;
							break;
						}
				}
				while (!bAllStopped);

				// The queue is drained only after every pool thread has stopped. Any item still
				// queued then gets the stopping exception here instead of waiting out
				// SyncActionWaitTimeout.
				this.poolList.Clear();
				this.ClearActionQueue();
				this.clientInfoList.Clear();

				MPLog.Write(CultureStrings.ServerAccountSyncServiceStopped, MPLog.MessageType.Info,
					Globals.MPLogInfoHolder.GetLogInfo(Globals.LogEventCodes.ProcessingServer.AccountSyncService));
			}
		}

		/// <summary>
		/// Возобновляет выполнение выполнение задачи приостановленной с помощью TrySuspend.
		/// </summary>
		/// <exception cref="ProcessingException">Служба остановлена.</exception>
		/// <remarks><seealso cref="TrySuspend"/></remarks>
		public void Resume()
		{
			lock (startStopGuard)
			{
				this.CheckIsRunning();
				this.CheckIsStopping();

				foreach (AccountSyncThread thread in this.poolList)
				{
					thread.Resume();
				}
			}
		}

		/// <summary>
		/// Попытка приостановить выполнение службы с ожиданием текущих действий.
		/// </summary>
		/// <param name="timeout">Максимальный срок ожидания для захвата объекта синхронизации</param>
		/// <returns>true если выполнение службы остановлено, иначе false</returns>
		/// <exception cref="ProcessingException">Служба остановлена.</exception>
		/// <remarks>
		/// <para>Если метод возвращает true, то метод Resume должен вызваться принудительно.</para>
		/// <para><seealso cref="Resume"/></para>
		/// </remarks>
		public bool TrySuspend(int timeout)
		{
			// This check runs outside the lock, so the state can change before TryEnter succeeds.
			if (!this.IsRunning || this.isStopping)
			{
				return false;
			}

			// В случае если не получилось приостановить - объект не будет заблокирован

			bool bLocked = false;
			try
			{
				// If the lock is not acquired within the timeout, nothing is suspended and false
				// is returned. The lock is released before returning true, and the threads stay
				// suspended until Resume is called.
				bLocked = Monitor.TryEnter(startStopGuard, timeout);
				if (!bLocked)
				{
					return false;
				}

				foreach (AccountSyncThread thread in this.poolList)
				{
					thread.AsyncSuspend();
				}

				bool bAllSuspended;
				do
				{
					// Waits without a limit until every pool thread reports suspended.
					Thread.Sleep(1000);
					bAllSuspended = true;

					foreach (AccountSyncThread thread in this.poolList)
					{
						if (!thread.IsSuspended)
						{
							bAllSuspended = false;
							break;
						}
					}
				}
				while(!bAllSuspended);

				return true;
			}
			finally
			{
				if (bLocked)
				{
					Monitor.Exit(startStopGuard);
				}
			}
		}

		/// <summary>
		/// Показывает приостановлено ли выполнение службы.
		/// </summary>
		public SuspendedType IsSuspended
		{
			get
			{
				lock (startStopGuard)
				{
					// An empty pool, as after Stop or before Start, counts as Suspended.
					if (this.poolList.Count == 0)
						return SuspendedType.Suspended;

					bool bAllSuspended = true;
					bool bSomeSuspended = false;
					foreach (AccountSyncThread thread in this.poolList)
					{
						if (!thread.IsSuspended)
						{
							bAllSuspended = false;
						}
						else
						{
							bSomeSuspended = true;
						}
					}

					// All threads suspended gives Suspended, some gives Suspending, none gives
					// NotSuspended.
					if (bAllSuspended)
						return SuspendedType.Suspended;
					if (bSomeSuspended)
						return SuspendedType.Suspending;

					return SuspendedType.NotSuspended;
				}
			}
		}

		/// <summary>
		/// Показывает работает ли служба в данный момент.
		/// </summary>
		public bool IsRunning
		{
			get
			{
				lock (startStopGuard)
				{
					// The service counts as running while at least one pool thread is running.
					// There is no separate flag.
					foreach (AccountSyncThread thread in this.poolList)
					{
						if (thread.IsRunning)
						{
							return true;
						}
					}
					return false;
				}
			}
		}

		#endregion

		#region Методы, предоставляемые клиенту

		public List<ProcessingSyncInfo> CreateClientsList()
		{
			return this.clientInfoList.CreateClientsList();
		}

		/// <summary>
		/// Начинает цикл синхронизации. Может быть вызван только после вызова метода RegisterClient!
		/// </summary>
		/// <param name="regToken">Token полученный во время регистрации.</param>
		public void StartCycle(Guid regToken)
		{
			this.CheckIsRunning();
			this.CheckIsStopping();

			lock (this.clientInfoList.SyncObject)
			{
				ClientInfo client = this.clientInfoList.FindClient(regToken);
				if (client == null)
				{
					throw new ProcessingException(CultureStrings.ProcessingClientNotFound);
				}

				client.LastError = null;
				client.LastActivityTime = DateTime.Now;
				client.IsInCycle = true;
			}
		}

		/// <summary>
		/// Завершает цикл синхронизации. Может быть вызван только после вызова метода RegisterClient!
		/// </summary>
		/// <param name="regToken">Token полученный во время регистрации.</param>
		public void EndCycle(Guid regToken)
		{
			this.CheckIsRunning();
			this.CheckIsStopping();

			lock (this.clientInfoList.SyncObject)
			{
				ClientInfo client = this.clientInfoList.FindClient(regToken);
				if (client == null)
				{
					throw new ProcessingException(CultureStrings.ProcessingClientNotFound);
				}

				client.LastError = null;
				client.LastActivityTime = DateTime.Now;
				client.IsInCycle = false;
			}
		}

		/// <summary>
		/// Регистрирует клиента на сервере.
		/// </summary>
		/// <param name="clientInfo">Информация о процессинговом клиенте.</param>
		/// <returns>Уникальный идентификатор полученный при регистрации, который должен передаваться всеми методами службы.</returns>
		public Guid RegisterClient(Hashtable clientInfo)
		{
			this.CheckIsRunning();
			this.CheckIsStopping();

			ClientInfo client = new ClientInfo(Guid.NewGuid(), clientInfo);

			lock (this.clientInfoList.SyncObject)
			{
				// Убеждаемся в том, что не происходит дублирования SystemID
				ClientInfo clientByID = this.clientInfoList.FindClient(client.SystemID);
				if (clientByID == null)
				{
					this.clientInfoList.Add(client);
					return client.RegToken;
				}

				// A repeat registration with the same SystemID and HostName returns the existing
				// token. The same SystemID from another host is rejected.
				if (clientByID.HostName != client.HostName)
				{
					string message = String.Format(CultureStrings.SystemIDDoubling, client.SystemID);
					throw new ProcessingException(message);
				}

				// A returning client keeps its counters and sync times; only activity time and
				// error are refreshed.
				clientByID.UpdateActivityTime();
				clientByID.LastError = null;

				return clientByID.RegToken;
			}
		}

		/// <summary>
		/// Разрегистрирует клиента на сервере.
		/// </summary>
		/// <param name="regToken">Id, полученный во время регистрации клиента.</param>
		public void UnregisterClient(Guid regToken)
		{
			// Unregistering while stopped or stopping is silently ignored rather than raising an
			// error.
			if (!this.IsRunning || this.isStopping)
			{
				return;
			}

			this.clientInfoList.Remove(regToken);
		}

		/// <summary>
		/// Возвращает серверный номер обновления счетов.
		/// </summary>
		/// <param name="regToken">Id, полученный во время регистрации клиента.</param>
		/// <returns>Серверный номер обновления счетов.</returns>
		public long GetAccountUpdateNum(Guid regToken)
		{
			this.CheckIsRunning();
			this.CheckIsStopping();

			// Looked up without the list lock, unlike StartCycle and EndCycle.
			ClientInfo client = this.clientInfoList.FindClient(regToken);
			if (client == null)
			{
				throw new ProcessingException(CultureStrings.ProcessingClientNotFound);
			}

			client.UpdateActivityTime();
			client.LastError = null;

			return UpdateNumLoader.Instance.LoadUpdateNum(Globals.SyncConst.Account.TableName);
		}

		/// <summary>
		/// Открывает сессию синхронизации.
		/// </summary>
		/// <param name="regToken">Id, полученный во время регистрации клиента.</param>
		/// <returns>Статус сессии. Если сессия успешно открыта <see cref="AccountSyncStatus.Active"/>, иначе статус ожидания.</returns>
		public AccountSyncStatus StartSession(Guid regToken)
		{
			// A stopped service answers with a status instead of an exception so that clients can
			// keep polling.
			if (!this.IsRunning || this.isStopping)
			{
				return AccountSyncStatus.Stopped;
			}

			ClientInfo client = null;
			try
			{
				lock (this.clientInfoList.SyncObject)
				{
					client = this.clientInfoList.FindClient(regToken);
					if (client == null)
					{
						throw new ProcessingException(CultureStrings.ProcessingClientNotFound);
					}
					client.LastError = null;
					client.LastActivityTime = DateTime.Now;

					// IsSuspended takes startStopGuard while clientInfoList.SyncObject is already
					// held here. Any other path that needs both locks must take them in this same
					// order.
					if (this.IsSuspended == SuspendedType.Suspended)
					{
						client.SyncStatus = AccountSyncStatus.Waiting;
						return AccountSyncStatus.Suspended;
					}

					// Status is set to Waiting before the admission check, so a client refused
					// below is left in Waiting rather than keeping an earlier Active.
					client.SyncStatus = AccountSyncStatus.Waiting;

					int processingClientsCount = 0;
					int prioritiesProcessingClientsCount = 0;
					foreach (DictionaryEntry clientEntry in this.clientInfoList)
					{
						ClientInfo clientInfo = (ClientInfo) clientEntry.Value;
						if (clientInfo.RegToken == regToken)
						{
							continue;
						}

						if (clientInfo.SyncStatus == AccountSyncStatus.Active)
						{
							processingClientsCount++;
						}

						if (client.LastSyncTime > clientInfo.LastSyncTime && clientInfo.IsInCycle)
						{
							prioritiesProcessingClientsCount++;
						}
					}

					// A client is admitted only while the other Active clients plus the other
					// in-cycle clients that synced less recently than it number fewer than
					// PoolSize. For example, with PoolSize 4, 2 Active clients and 2 older
					// in-cycle clients give 4 >= 4, so the caller gets Waiting. Clients that have
					// gone longer without syncing thus take priority.
					if (prioritiesProcessingClientsCount + processingClientsCount >= this.syncParam.PoolSize)
					{
						return AccountSyncStatus.Waiting;
					}

					client.SyncStatus = AccountSyncStatus.Active;
					return AccountSyncStatus.Active;
				}
			}
			catch (Exception exc)
			{
				// The error is recorded on the client for later reporting and then rethrown
				// unchanged.
				if (client != null)
				{
					client.LastError = exc;
				}
				throw;
			}
		}

		/// <summary>
		/// Записывает данные из процессинговой "копии"  в БД root-сервера.
		/// </summary>
		/// <param name="regToken">Токен полученный при регистрации </param>
		/// <param name="dirAccount">Список изменений в БД клиента с момента последней синхронизации.</param>
		/// <param name="accountDocList">Список счетов с пакетом транзакций для каждого.</param>
		/// <remarks>Перед вызовом этого метода обязательно должен быть вызван <see cref="AccountSyncStatus StartSession(Guid)"/>.</remarks>
		/// <exception cref="ProcessingException">Возникает, когда необходимо передать процессингу данные исключения.</exception>
		public void WriteAccount(Guid regToken, DataTable dirAccount, List<KeyValuePair<AccountDocSync, AccountTransSync[]>> accountDocList)
		{
			this.CheckIsRunning();
			this.CheckIsStopping();

			ClientInfo client = null;
			try
			{
				client = this.clientInfoList.FindClient(regToken);
				if (client == null)
				{
					throw new ProcessingException(CultureStrings.ProcessingClientNotFound);
				}

				// Writing requires an Active session from StartSession. The status goes back to
				// Waiting afterwards, so every write needs a new StartSession.
				if (client.SyncStatus != AccountSyncStatus.Active)
				{
					ProcessingException processingException = new ProcessingException(CultureStrings.InvalidClientSyncStatus);
					client.UpdateActivityTime();
					client.LastError = processingException;
					throw processingException;
				}

				// Sync time is updated before and after the action so that a long write does not
				// look idle to activity tracking.
				client.UpdateSyncTime();
				client.LastError = null;

				AccountWriteAction action = new AccountWriteAction(client.SystemID, dirAccount, accountDocList, this.checkTerminatedHandler);
				this.ProcessAction(action);

				// SentPackets is counted only after the action finishes without an exception.
				client.UpdateSyncTime();
				client.SentPackets++;
				client.SyncStatus = AccountSyncStatus.Waiting;
			}
			catch (Exception exc)
			{
				if (client != null)
				{
					client.UpdateSyncTime();
					client.LastError = exc;
					client.SyncStatus = AccountSyncStatus.Waiting;
				}
				throw;
			}
		}

		/// <summary>
		/// Получает данные из БД root-сервера в процессинговую "копию" для последующей передачи в БД клиента.
		/// </summary>
		/// <param name="regToken">Токен полученный при регистрации </param>
		/// <param name="updateNumFrom">Номер последнего обновления допустимый на клиенте (максимальный).</param>
		/// <param name="updateNumTo">Номер последнего обновления допустимый на сервере (минимальный).</param>
		/// <returns>Таблица, содержащая данные из БД root-сервера.</returns>
		/// <remarks>Перед вызовом этого метода обязательно должен быть вызван <see cref="AccountSyncStatus StartSession(Guid)"/>.</remarks>
		/// <exception cref="ProcessingException">Возникает, когда необходимо передать процессингу данные исключения.</exception>
		public DataTable ReadAccount(Guid regToken, long updateNumFrom, long updateNumTo)
		{
			this.CheckIsRunning();
			this.CheckIsStopping();

			ClientInfo client = null;
			try
			{
				client = this.clientInfoList.FindClient(regToken);
				if (client == null)
				{
					throw new ProcessingException(CultureStrings.ProcessingClientNotFound);
				}

				// Unlike WriteAccount, reading does not require Active status, yet it still resets
				// the status to Waiting.
				client.UpdateSyncTime();
				client.LastError = null;

				AccountReadAction action = new AccountReadAction(updateNumFrom, updateNumTo);
				this.ProcessAction(action);

				client.UpdateSyncTime();
				client.ReceivedPackets++;
				client.SyncStatus = AccountSyncStatus.Waiting;

				return action.Result;
			}
			catch (Exception exc)
			{
				if (client != null)
				{
					client.UpdateSyncTime();
					client.LastError = exc;
					client.SyncStatus = AccountSyncStatus.Waiting;
				}
				throw;
			}
		}

		#endregion

		#region Внутренние методы

		private void CheckIsRunning()
		{
			if (!this.IsRunning)
			{
				throw new ProcessingException(CultureStrings.ServerAccountSyncServiceNotRunning);
			}
		}

		private void CheckIsStopping()
		{
			if (this.isStopping)
			{
				throw new ProcessingException(CultureStrings.ServerAccountSyncServiceStopping);
			}
		}

		/// <summary>
		/// Завершено ли выполнение задания.
		/// </summary>
		/// <returns>true если задание требуется прервать, иначе false.</returns>
		private bool GetIsTerminated()
		{
			// Handed to write actions through checkTerminatedHandler so they can break off once
			// Stop has begun.
			return this.isStopping;
		}

		/// <summary>
		/// Передает задание на выполнение в другие потоки.
		/// </summary>
		private void ProcessAction(SyncAction action)
		{
			AutoResetEvent notifier = new AutoResetEvent(false);
			ActionQueue<SyncAction>.ActionItem actionItem = 
				new ActionQueue<SyncAction>.ActionItem(action, notifier);

			// The stopping check and Enqueue share the lock that Stop holds while it sets
			// isStopping and drains the queue. Once Stop has started, no new item can enter the
			// queue and be left without a result.
			lock (startStopGuard)
			{
				this.CheckIsStopping();
				this.actionQueue.Enqueue(actionItem);
			}

			try
			{
				// exitContext is true, so the synchronization context is left while waiting.
				// Missing SyncActionWaitTimeout is logged and raised as TimeoutException.
				if (!notifier.WaitOne(Timeout.SyncActionWaitTimeout, true))
				{
					MPLog.Write(CultureStrings.SyncActionTimeout, 
						MPLog.MessageType.Error, null);
					throw new TimeoutException(CultureStrings.SyncActionTimeout);
				}

				// An exception raised in the worker thread is rethrown on the calling client
				// thread.
				if (actionItem.RuntimeException != null)
				{
					throw actionItem.RuntimeException;
				}
			}
			finally
			{
				// The notifier is closed on every path, including timeout and rethrown errors.
				actionItem.CloseNotifier();
			}
		}

		/// <summary>
		/// Информирует потоки синхронизации об окончании их работы (ожидающие потоки).
		/// </summary>
		private void ClearActionQueue()
		{
			while(true)
			{
				ActionQueue<SyncAction>.ActionItem actionItem = this.actionQueue.Dequeue();
				if (actionItem == null)
				{
					break;
				}

				// Each pending caller of ProcessAction is released with its own exception, which
				// ProcessAction rethrows.
				ProcessingException processingException = new ProcessingException(CultureStrings.ServerAccountSyncServiceStopping);
				actionItem.RuntimeException = processingException;
				actionItem.NotifyActionFinished();
			}
		}

		/// <summary>
		/// Регистрация удаленного сервиса.
		/// </summary>
		private void RegisterRemoteService()
		{
			// Remoting well-known types are registered once per process, so a restart after Stop
			// skips registration.
			if (this.isServiceRegistered)
			{
				return;
			}

			RemotingConfiguration.RegisterWellKnownServiceType(
				typeof(RemoteAccountSyncService), Globals.ServiceConst.RemoteAccountSyncServiceName,
				WellKnownObjectMode.Singleton);

			this.isServiceRegistered = true;
		}

		private void OnSendInfo(object senser, ProcessingInfoEventArgs args)
		{
			// The handler is copied first so that an unsubscribe between the null check and the
			// call cannot cause a null call.
			EventHandler<ProcessingInfoEventArgs> handler = this.sendInfoEventHandler;
			if (handler != null)
			{
				handler(senser, args);
			}
		}
		#endregion
	}
}
