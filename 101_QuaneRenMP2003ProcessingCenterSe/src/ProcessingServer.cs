/*
 * Keeps one process-wide service object that builds a synchronization core from a settings
 * container, starts and stops it, and relays the core's three events to its own subscribers. Start
 * picks ProcessingRoot when CommonSettings.RootFlag is set and ProcessingChild otherwise, filling
 * parameter objects through the static helpers at the end. Instance, Start, Stop and IsRunning all
 * lock the same static guard, so these calls run one at a time. Event subscription uses a separate
 * per-instance lock. CreateProcessingSyncClientsList works on the core that Start created.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.ProcessingCenter.DataHandlers;
using QuaneRen.MP2003.ProcessingCenter.Settings;


namespace QuaneRen.MP2003.ProcessingCenter.Service
{
	public sealed class ProcessingServer
	{
		/// <summary>
		/// Created lazily by Instance and only read or written while guard is held.
		/// </summary>
		static ProcessingServer processingServer;
		static readonly object guard = new Object();

		/// <summary>
		/// Assigned by Start and not cleared by Stop, so after Stop it still refers to the stopped
		/// core until the next Start replaces it.
		/// </summary>
		ProcessingBase processingCore;
		/// <summary>
		/// Kept apart from guard so subscribing or unsubscribing does not wait for a Start or Stop
		/// in progress.
		/// </summary>
		readonly object eventGuard = new Object();

		/// <summary>
		/// Subscriber delegates for the public events; the relay methods copy these fields before
		/// invoking them.
		/// </summary>
		EventHandler<ProcessingInfoEventArgs>         infoEventHandler;
		EventHandler<ProcessingStartCycleEventArgs>   startCycleEventHandler;
		EventHandler<ProcessingStopCycleEventArgs>    stopCycleEventHandler;



		/// <summary>
		/// Private, so instances can only come from Instance.
		/// </summary>
		ProcessingServer()
		{
		}


		/// <summary>
		/// Событие появления новой информации о текущем состоянии процесса синхронизации документов
		/// </summary>
		public event EventHandler<ProcessingInfoEventArgs> ProcessingInfo
		{
			// Adding to a delegate produces a new delegate that is stored back; the lock stops two
			// concurrent adds or removes from losing one of them.
			add { lock (eventGuard) { infoEventHandler += value; } }
			remove { lock (eventGuard) { infoEventHandler -= value; } }
		}

		/// <summary>
		/// Событие начала сеанса синхронизации документов с одним внешним Мастер-Песечатлением
		/// </summary>
		public event EventHandler<ProcessingStartCycleEventArgs> ProcessingStartCycle
		{
			add { lock (eventGuard) { startCycleEventHandler += value; } }
			remove { lock (eventGuard) { startCycleEventHandler -= value; } }
		}

		/// <summary>
		/// Событие окончания сеанса синхронизации документов с внешним Мастер-Песечатлением
		/// </summary>
		public event EventHandler<ProcessingStopCycleEventArgs> ProcessingStopCycle
		{
			add { lock (eventGuard) { stopCycleEventHandler += value; } }
			remove { lock (eventGuard) { stopCycleEventHandler -= value; } }
		}

		/// <summary>
		/// Сингл на сервис
		/// </summary>
		public static ProcessingServer Instance
		{
			get
			{
				lock (guard)
				{
					// The first caller creates the instance; every later caller gets the same
					// object because the check and the assignment both happen under guard.
					if (processingServer == null) processingServer = new ProcessingServer();
					return processingServer;
				}
			}
		}


		#region Создание ProcessingServer и Core

		/// <summary>
		/// Инициализация и запуск служб ProcessingServer
		/// </summary>
		/// <param name="settingsContainer">контейнер настроек ProcessingServer</param>
		public void Start(SettingsContainer settingsContainer)
		{
			// The lock is held through the whole start; the Stop call in the catch block takes
			// guard again on the same thread, which a C# lock permits.
			lock (guard)
			{
				// проверяем, не запущен ли сервис
				// Checked before the try, so the handler below does not stop the running core.
				if (IsRunning) throw new ProcessingException(CultureStrings.ProcessingServerAlreadyRunning);

				try
				{
					QuaneRen.Globals.Log.Write(CultureStrings.ProcessingServerStarting, QuaneRen.Globals.Log.MessageType.Notice, MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.Info));

					// создаем ядро соответсвующего типа
					int port = settingsContainer.SynchronizationSettings.Port;
					// The child parameters are built in both modes, because the root core takes
					// them as well.
					int poolSize = settingsContainer.SynchronizationSettings.ThreadPoolSize;
					ChildAccountSyncServiceParam childAccountServiceParam = GetChildAccountSyncServiceParam(settingsContainer);

					// In root mode the core also gets root account and loyalty parameters; in
					// child mode only port, pool size and child parameters.
					if (settingsContainer.CommonSettings.RootFlag)
					{
						RootAccountSyncServiceParam rootAccountServiceParam = GetRootAccountSyncServiceParam(settingsContainer);
						LoyaltyIntegrationParam loyaltyParam = GetLoyaltyIntegrationParam(settingsContainer);
						processingCore = new ProcessingRoot(port, poolSize, childAccountServiceParam, rootAccountServiceParam, loyaltyParam);
					}
					else
						processingCore = new ProcessingChild(port, poolSize, childAccountServiceParam);
					// подключаем обработчики внутреннего ядра к обработчикам сервиса
					processingCore.ProcessingInfo += OnInfoEvent;
					// Handlers are attached before processingCore.Start(), so events raised while
					// the core starts are relayed.
					processingCore.ProcessingStartCycle += OnStartCycleEvent;
					processingCore.ProcessingStopCycle += OnStopCycleEvent;

					// стартуем синхронизацию
					processingCore.Start();

					QuaneRen.Globals.Log.Write(CultureStrings.ProcessingServerStarted, QuaneRen.Globals.Log.MessageType.Notice, MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.Info));
				}
				catch (Exception exc)
				{
					QuaneRen.Globals.Log.Write(exc, MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.ProcessingException));
					// On any failure the partly built core is stopped and unsubscribed before the
					// exception is rethrown to the caller.
					Stop();
					// A bare throw rethrows the same exception object to the caller after the log
					// entry and Stop.
					throw;
				}
			}
		}


		/// <summary>
		/// Остановить синхронизацию документов
		/// </summary>
		public void Stop()
		{
			lock (guard)
			{
				QuaneRen.Globals.Log.Write(CultureStrings.ProcessingServerStopping, QuaneRen.Globals.Log.MessageType.Notice, MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.Info));

				// Null when no core has been built yet, for example when Start failed while
				// reading settings; Stop then only writes its two log entries.
				if (processingCore != null)
				{
					// The core is stopped before the handlers are detached, so events it raises
					// while shutting down still reach subscribers.
					processingCore.Stop();

					// отписываемся от обработчиков внутреннего ядра
					processingCore.ProcessingInfo -= OnInfoEvent;
					processingCore.ProcessingStartCycle -= OnStartCycleEvent;
					processingCore.ProcessingStopCycle -= OnStopCycleEvent;
				}

				QuaneRen.Globals.Log.Write(CultureStrings.ProcessingServerStopped, QuaneRen.Globals.Log.MessageType.Notice, MPLogInfoHolder.GetLogInfo(LogEventCodes.ProcessingServer.Info));
			}
		}


		/// <summary>
		/// Проверка - запущен ли процесс синхронизации документов
		/// </summary>
		public bool IsRunning
		{
			get
			{
				lock (guard)
				{
					// False before the first successful core creation; after that it depends only
					// on the core's own IsRunning.
					return (processingCore != null && processingCore.IsRunning);
				}
			}
		}

		/// <summary>
		/// Forwards to the current core, so Start must have created one first.
		/// </summary>
		public List<ProcessingSyncInfo> CreateProcessingSyncClientsList()
		{
			return processingCore.CreateProcessingSyncClientsList();
		}


		#region Handle core events

		void OnInfoEvent(object sender, ProcessingInfoEventArgs args)
		{
			// Copying to a local means a concurrent unsubscribe between the null test and the call
			// cannot leave a null delegate to invoke.
			EventHandler<ProcessingInfoEventArgs> handler = infoEventHandler;
			// Subscribers receive the server, not the inner core, as sender.
			if (handler != null) handler(this, args);
		}


		void OnStartCycleEvent(object sender, ProcessingStartCycleEventArgs args)
		{
			EventHandler<ProcessingStartCycleEventArgs> handler = startCycleEventHandler;
			if (handler != null) handler(this, args);
		}


		void OnStopCycleEvent(object sender, ProcessingStopCycleEventArgs args)
		{
			EventHandler<ProcessingStopCycleEventArgs> handler = stopCycleEventHandler;
			if (handler != null) handler(this, args);
		}

		#endregion





		#region Get processing parameters

		/// <summary>
		/// Copies root synchronization settings one to one; the archive database connection is
		/// passed as a Hashtable keyed by DBConst names, with the database type turned into a
		/// string.
		/// </summary>
		static RootAccountSyncServiceParam GetRootAccountSyncServiceParam(SettingsContainer settingsContainer)
		{
			RootAccountSyncServiceParam param = new RootAccountSyncServiceParam();

			param.PacketSize = settingsContainer.SynchronizationSettings.AccountSynchronizationPacketRecordsLimit;
			param.PoolSize = settingsContainer.SynchronizationSettings.AccountSynchronizationThreadPoolSize;
			param.ProcessingPeriod = settingsContainer.SynchronizationSettings.AccountSynchronizationFrequency;
			param.RootSyncThreadsCount = settingsContainer.SynchronizationSettings.RootSyncThreadsCount;

			param.CleanerStartTime = settingsContainer.SynchronizationSettings.AccountSynchronizationDocumentCleanerLaunchTime;
			param.StorePeriod = settingsContainer.SynchronizationSettings.AccountSynchronizationDocumentLifeLimitDays;
            param.RootSyncMaxPacketsCount = settingsContainer.SynchronizationSettings.AccountRootSyncMaxPacketsCount;

			param.RemoteDBParam = new Hashtable();
			param.RemoteDBParam[DBConst.dbType] = settingsContainer.DbSettings.ArchiveDbParam.DBType.ToString();
			param.RemoteDBParam[DBConst.srvLocation] = settingsContainer.DbSettings.ArchiveDbParam.ServerLocation;
			param.RemoteDBParam[DBConst.dbName] = settingsContainer.DbSettings.ArchiveDbParam.DBName;
			param.RemoteDBParam[DBConst.login] = settingsContainer.DbSettings.ArchiveDbParam.Login;
			param.RemoteDBParam[DBConst.psw] = settingsContainer.DbSettings.ArchiveDbParam.Password;


			return param;
		}


		/// <summary>
		/// Collects the identity data sent as client info, together with cleaner and timing
		/// settings for the child side.
		/// </summary>
		static ChildAccountSyncServiceParam GetChildAccountSyncServiceParam(SettingsContainer settingsContainer)
		{
			Hashtable clientInfo = new Hashtable();
			clientInfo[SyncConst.ClientInfo.SystemID] = settingsContainer.CommonSettings.SystemId;
			clientInfo[SyncConst.ClientInfo.SystemName] = settingsContainer.CommonSettings.SystemName;
			// The host name comes from the running machine, not from settings.
			clientInfo[SyncConst.ClientInfo.HostName] = Environment.MachineName;

			ChildAccountSyncServiceParam childAccountSyncParam = new ChildAccountSyncServiceParam();
			childAccountSyncParam.ClientInfo = clientInfo;

			childAccountSyncParam.CleanerStartTime = settingsContainer.SynchronizationSettings.AccountSynchronizationDocumentCleanerLaunchTime;
			childAccountSyncParam.StorePeriod = settingsContainer.SynchronizationSettings.AccountSynchronizationDocumentLifeLimitDays;

			// In root mode the child module talks to the local root, so fixed values are used and
			// no remote address is set.
			if (settingsContainer.CommonSettings.RootFlag)
			{
				// возьмем для мастера такие вот параметры
				childAccountSyncParam.PacketSize = 10000; // для своего локального дочернего модуля берем самый максимум
				childAccountSyncParam.ProcessingPeriod = 60*1000; // и максимально часто, чтоб не ждать
				// Twice the processing period: 60*1000 gives 60000, so the reply timeout is
				// 120000.
				childAccountSyncParam.ReplyTimeout = childAccountSyncParam.ProcessingPeriod * 2;
			}
			else
			{
				// In child mode the address, packet limit, period and timeout all come from the
				// delivery settings.
				childAccountSyncParam.RootProcessingLocation = settingsContainer.DeliverySettings.AccountServerAddress;
				childAccountSyncParam.PacketSize = settingsContainer.DeliverySettings.AccountServerPacketsLimit;
				childAccountSyncParam.ProcessingPeriod = settingsContainer.DeliverySettings.AccountServerSynchronizationPeriod;
				childAccountSyncParam.ReplyTimeout = settingsContainer.DeliverySettings.AccoutServerTimeout;
			}

			// Written after the branch so client info carries whichever period and timeout that
			// branch set; in root mode this gives 60000 and 120000.
			clientInfo[SyncConst.ClientInfo.PingTime] = childAccountSyncParam.ProcessingPeriod;
			clientInfo[SyncConst.ClientInfo.ReplyTimeout] = childAccountSyncParam.ReplyTimeout;

			return childAccountSyncParam;
		}


		/// <summary>
		/// Called only in root mode; maps the request processing limits and frequency onto the
		/// loyalty parameters.
		/// </summary>
		static LoyaltyIntegrationParam GetLoyaltyIntegrationParam(SettingsContainer settingsContainer)
		{
			LoyaltyIntegrationParam param = new LoyaltyIntegrationParam();

			param.MaxPacketsCount = settingsContainer.SynchronizationSettings.RequestProcessingDirPacketLimit;
			param.PacketSize = settingsContainer.SynchronizationSettings.RequestProcessingPacketRecordsLimit;
			param.ProcessingPeriod = settingsContainer.SynchronizationSettings.RequestProcessingFrequency;

			return param;
		}


		#endregion
		#endregion
	}
}
