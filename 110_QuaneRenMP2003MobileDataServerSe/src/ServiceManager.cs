using System;
using System.Collections.Generic;
using QuaneRen.Globals;
using static QuaneRen.Globals.Threads.SafeThread;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.LicManager;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using QuaneRen.MP2003.MobileDataServer.Service.ReportMailer.InternalAction;

namespace QuaneRen.MP2003.MobileDataServer.Service.ReportMailer
{
	/// <summary>
	/// Выполняет действия с сервисом - запуск/остановка
	/// и регистрацию лицензий.
	/// Если по каким-то причинам действия не могут быть
	/// выполнены, отлавливает exception'ы и генерирует событие окончания работы.
	/// Интерфейс IRunableService является обязательным для всех сервисов.
	/// Синглетон. Потокобезопасен.
	/// </summary>
	internal class ServiceManager : IRunableService, ILicConsumer
	{
		#region Static stuff

		/// <summary>
		/// Holds the single instance created by GetUniqueInstance; it stays null until the first
		/// call.
		/// </summary>
		private static ServiceManager serviceManager = null;
		#endregion

		// события

		// сообщает об окончании работы сервиса (в том числе по исключению в потоке)
		private EventHandler<EndEventArgs> serviceEndEvent;

		// идентификатор сервиса
		private IServiceContainer serviceContainer;

		// флаг запуска
		private bool isRunning;
		// параметры
		private Settings.SettingsProvider settingsProvider;
		
		// монитор
		private InternalAction.MailProcessor mailProcessor;
		// запускатель таймеров
		private InternalAction.SchedulerLauncher schedulerLauncher;

		// объект для взаимной блокировки
		private readonly object startStopGuard = new object();

		/// <summary>
		/// Private so that instances come only from GetUniqueInstance. The settings provider, mail
		/// processor and scheduler launcher are created once and reused by every later Start/Stop
		/// cycle.
		/// </summary>
		private ServiceManager() : base()
		{
			isRunning = false;

			settingsProvider = new Settings.SettingsProvider();
			mailProcessor = new MailProcessor();
			schedulerLauncher = new SchedulerLauncher();
		}

		#region IRunableService Members

		/// <summary>
		/// Synchronized locks on the type for the whole call, so two threads calling at the same
		/// time cannot each create their own instance.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		internal static ServiceManager GetUniqueInstance()
		{
			if(serviceManager == null)
			{
				serviceManager = new ServiceManager();
			}

		    return serviceManager;
		}

		/// <summary>
		/// The container is only stored here. A later call replaces the earlier one.
		/// </summary>
		internal void RegisterServiceContainer(IServiceContainer serviceContainer)
		{
			this.serviceContainer = serviceContainer;
		}

		/// <summary>
		/// Запускает сервис.
		/// </summary>
		public void Start()
		{
			// Start and Stop share this lock, so a start cannot interleave with a stop.
			lock(startStopGuard)
			{
				try
				{
					// A second Start without a Stop in between is an error. The exception is
					// logged by the catch below and then rethrown.
					if(IsRunning)
					{
						throw new MPOnlineException(CultureStrings.ServiceAlreadyRunning);
					}

					// запускаем компоненты сервиса

					// запуск почтового писца
					if (!mailProcessor.IsRunning)
					{
						// The mail processor starts before the timers. Configuration is read again
						// from the provider on every start, so changed settings take effect after
						// a restart.
						mailProcessor.Start(settingsProvider.GetConfigParams());
					}

					// запуск таймеров
					if (!schedulerLauncher.IsRunning)
					{
						// взываем получить список задач
						TaskFeature[] taskFeatures = settingsProvider.GetSettings();

						// данная схема (сначала запрет, потом выставление кол-ва,
						// потом разрешение) обусловлена изменением поведения менеджера лицензий
						// при внесении изменений в версии плагина.
						LicManager.GetInstance().DenyLicences();
						// при первом запуске (или после клирирования очереди) лицензий нет,
						// запрашиваем у менеджера
						LicManager.GetInstance().LicQuantity = taskFeatures.Length;

						// The licence quantity has already been set to the number of tasks. With 3
						// tasks, the licence manager reports 3 before any timer fires.
						schedulerLauncher.Start(taskFeatures);
					}

					// The flag is set only after every component has started. If any step throws,
					// the service stays marked as not running.
					isRunning = true;

					Log.Write(CultureStrings.ServerStarted, Log.MessageType.APIInformation,
						MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.ServerStarted));
				}
				catch(Exception exp)
				{
					Log.Write(exp,
						MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.ErrorOnStartingService));
					// The exception is rethrown after logging so that the caller sees the start
					// failure.
					throw;
				}
			}
		}

		/// <summary>
		/// Останавливает сервис.
		/// </summary>
		public void Stop()
		{
			lock(startStopGuard)
			{
				// Stopping a service that is not running does nothing and raises no end event.
				if(!IsRunning)
				{
					return;
				}

				try
				{
					// останавливаем компоненты сервиса
					if (schedulerLauncher.IsRunning)
					{
						// Timers stop before the mail processor, so no new task is scheduled while
						// the processor is shutting down.
						schedulerLauncher.Stop();
					}

					if (mailProcessor.IsRunning)
					{
						mailProcessor.Stop();
					}
					// очищаем очередь задач
					TaskQueue.GetInstance().Clear();

					// забрали лицензии через API - пора их вернуть
					LicManager.GetInstance().LicQuantity = 0;
				}
				catch(Exception exp)
				{
					Log.Write(exp,
						MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.ErrorOnStartingService));

					// вызываем событие окончания работы сервиса
					this.OnEndService(new EndEventArgs(true, exp));

					// On failure, the end event is raised with the error flag set. isRunning stays
					// true, so a later Stop will try again.
					throw;
				}
				
				// Subscribers are notified while IsRunning still returns true and while the
				// start/stop lock is held.
				OnEndService(new EndEventArgs(false, null));
				isRunning = false;
				
				Log.Write(CultureStrings.ServerStopped, Log.MessageType.APIInformation,
					MPLogInfoHolder.GetLogInfo(LogEventCodes.PDTService.ServerStarted));
			}
		}

		/// <summary>
		/// Флаг запуска.
		/// </summary>
		public bool IsRunning
		{
			get { return isRunning; }
		}

		/// <summary>
		/// Возникает при окончании работы сервиса.
		/// </summary>
		public event EventHandler<EndEventArgs> EndService
		{
			add
			{
				serviceEndEvent += value;
			}
			remove
			{
				serviceEndEvent -= value;
			}
		}

		/// <summary>
		/// Вызывает подписчиков события окончания работы объекта.
		/// </summary>
		/// <param name="args">Аргументы.</param>
		protected virtual void OnEndService(EndEventArgs args)
		{
			// The delegate is copied to a local first, so a subscriber removed on another thread
			// cannot null it between the check and the call.
			EventHandler<EndEventArgs> listeners = serviceEndEvent;
			if(listeners != null)
			{
				listeners(this, args);
			}
		}
		#endregion

		#region ILicConsumer Members

		/// <summary>
		/// Требуемые лицензии.
		/// </summary>
		public System.Collections.Generic.Dictionary<int, int> RequiredLic
		{
			get 
			{
				// A new dictionary is built on each read. Key 8 maps to the current licence
				// quantity, which is 0 after Stop.
				System.Collections.Generic.Dictionary<int, int> dict =
					new System.Collections.Generic.Dictionary<int, int>();
				// п-нт "Сервер обработки очереди сообщений"
				dict.Add(8,
					LicManager.GetInstance().LicQuantity);

				return dict;
			}
		}

		/// <summary>
		/// Метод-делегат запрета для менеджера лицензий.
		/// </summary>
		public void DenyAll()
		{
			LicManager.GetInstance().DenyLicences();
		}

		/// <summary>
		/// Метод-делегат разрешения для менеджера лицензий.
		/// </summary>
		public void AllowAll()
		{
			LicManager.GetInstance().AllowLicenses();
		}
		#endregion
	}
}
