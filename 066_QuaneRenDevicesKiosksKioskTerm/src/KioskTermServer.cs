using System;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;

using QuaneRen.Globals;
using QuaneRen.Devices.IO;

namespace QuaneRen.Devices.Kiosks.KioskTerm
{
	/// <summary>
	///  ассылка устройств дл€ терминала клиента
	/// </summary>
	public class KioskTermServer : IKioskServer, IDevice
	{
		#region private members

		/// <summary> Ёкземпл€р рассылщика
		/// </summary>
		KioskClient kioskClient = new KioskClient();

		/// <summary>
		/// ќбъект дл€ синхронизации запуска-остановки
		/// </summary>
		object startStopGuard = new object();

		/// <summary>
		/// ќбъект дл€ синхронизации событий
		/// </summary>
		object eventGuard = new object();

		/// <summary>
		/// Settings
		/// </summary>
		Settings settings = new Settings();

		#endregion // private members

		#region IKioskServer members

		/// <summary>
		/// ”становленна€ св€зь с клиентом
		/// </summary>
		EventHandler<KioskConnectedEventArgs> connectedEvent;
		/// <summary>
		/// The add and remove accessors lock eventGuard, so handlers can change while the polling
		/// thread raises events through a copied delegate.
		/// </summary>
		public event EventHandler<KioskConnectedEventArgs> Connected
		{
			add { lock (eventGuard) { connectedEvent += value; } }
			remove { lock (eventGuard) { connectedEvent -= value; } }
		}

		/// <summary>
		/// “ерминал клиента отсоединилс€
		/// </summary>
		EventHandler<KioskDisconnectedEventArgs> disconnectedEvent;
		public event EventHandler<KioskDisconnectedEventArgs> Disconnected
		{
			add { lock (eventGuard) { disconnectedEvent += value; } }
			remove { lock (eventGuard) { disconnectedEvent -= value; } }
		}

		/// <summary>
		/// —ервер закрыт
		/// </summary>
		EventHandler<KioskServerShutdownEventArgs> serverShutdownEvent;
		public event EventHandler<KioskServerShutdownEventArgs> ServerShutdown
		{
			add { lock (eventGuard) { serverShutdownEvent += value; } }
			remove { lock (eventGuard) { serverShutdownEvent -= value; } }
		}

		/// <summary>
		/// Scanned barcode
		/// </summary>
		EventHandler<KioskScannedEventArgs> scannedEvent;
		public event EventHandler<KioskScannedEventArgs> Scanned
		{
			add { lock (eventGuard) { scannedEvent += value; } }
			remove { lock (eventGuard) { scannedEvent -= value; } }
		}

		/// <summary>
		/// ќшибка обработки запроса
		/// </summary>
		EventHandler<KioskErrorEventArgs> errorEvent;
		public event EventHandler<KioskErrorEventArgs> Error
		{
			add { lock (eventGuard) { errorEvent += value; } }
			remove { lock (eventGuard) { errorEvent -= value; } }
		}

		/// <summary>
		/// «апрос на сумму корзины клиента
		/// </summary>
		public event EventHandler<KioskSumEventArgs> RequestBasketSum {add {} remove {}}

		/// <summary>
		/// «апрос на очистку корзины
		/// </summary>
		public event EventHandler<KioskClearBasketEventArgs> ClearBasket {add {} remove {}}

		/// <summary>
		/// Ќаличие атрабута корзина
		/// </summary>
		public bool IsServerBasketMode { get { return false; } }

		/// <summary>
		/// ¬озвращает им€ устройства
		/// </summary>
		public  string DeviceName { get { return "3C8F2892-1BAB-4ee4-B1B8-78AD5DDE4F4A"; } }

		/// <summary>
		/// –усскоезвание сервиса
		/// </summary>
		public  string DeviceFriendlyName { get { return CultureStrings.DeviceFriendlyName; } }

		/// <summary>
		/// ѕорт по умолчанию
		/// </summary>
		public  Port DefaultPort { get { return new Port(PortType.Serial, 1); } }

		/// <summary>
		/// ѕоддерживаемые порты
		/// </summary>
		public  PortType[] PortTypes { get { PortType[] tt = new PortType[1]; return tt; } }

		/// <summary>
		/// ѕараметры
		/// </summary>
		public Parameter[] Parameters { get { return settings.Parameters; } set { settings.Parameters = value; } }

		/// <summary>
		/// ѕроверка поддержки порта
		/// </summary>
		public  bool IsPortSupported(PortType portType)
		{
			// Lists only the types in PortTypes; any other type makes Open and GetParameters
			// throw.
			foreach (PortType t in PortTypes) if (t == portType) return true; return false;
		}

		/// <summary>
		/// ѕроверка запуска
		/// </summary>
		public bool IsOpened { get { return kioskClient!=null && kioskClient.IsRunning; } }

		/// <summary>
		/// ¬озвращает список параметров доступных дл€ задани€ у порта заданного типа
		/// </summary>
		public Parameter[] GetParameters(PortType portType)
		{
			if ( !IsPortSupported(portType) ) throw new DeviceException(string.Format(CultureStrings.PortNotSuppored, portType)); return settings.Parameters;
		}

		/// <summary>
		/// ¬озвращает список параметров по умолчанию доступных дл€ задани€ у порта заданного типа
		/// </summary>
		public Parameter[] GetDefaultParameters(PortType portType)
		{
			if ( !IsPortSupported(portType) ) throw new DeviceException(string.Format(CultureStrings.PortNotSuppored, portType)); return Settings.DefaultParameters;
		}

		/// <summary>
		/// ‘изическое подключение к устройству
		/// </summary>
		/// <param name="port"></param>
		public void Open(Port port)
		{
			lock (startStopGuard)
			{
				// A second Open is refused while the previous polling thread is still alive.
				if ( IsOpened ) throw new DeviceException(CultureStrings.DriverAlreadyRunning);
				if ( !IsPortSupported(port.Type) ) throw new DeviceException(string.Format(CultureStrings.PortNotSuppored, port.Type));

				try
				{
					// Handlers are attached before Start, so the Started event raised by the new
					// thread is not missed.
					SubscribeEvents();
					kioskClient.Start(port, settings);
				}
				catch(Exception e)
				{
					Log.Write(e);
					// Detach on failure so a later Open does not attach the same handlers twice.
					UnSubscribeEvents(); throw;
				}
			}
		}

		/// <summary>
		/// «акрытие св€зи с устройством
		/// </summary>
		public void Close()
		{
			lock (startStopGuard)
			{
				if ( !IsOpened ) return;

				// Stopping is only signalled; the loop below waits, in 100 ms steps, for the
				// polling thread to exit. Holding startStopGuard keeps Open from overlapping.
				kioskClient.AsyncStop();
				while (kioskClient.IsRunning) Thread.Sleep(100);
			}
		}

		#endregion

		/// <summary>
		/// ќпределение количества терминалов
		/// </summary>
		public int ClientsCount
		{
			get
			{
				// Split on an empty string yields one element, hence the check. "0;2;3" gives 3,
				// but "0;2;3;" gives 4 because the trailing delimiter adds an empty entry.
				if ( settings.DeviceNumList.Length == 0 ) return 0;
				return settings.DeviceNumList.Split(Settings.Delimiter).Length;
			}
		}

		#region Event handlers

		/// <summary>
		/// ѕодписка на собы€
		/// </summary>
		private void SubscribeEvents()
		{
			kioskClient.Started += OnClientStarted;
			kioskClient.Finished += OnClientFinished;
			kioskClient.Scanned += OnClientScanned;
			kioskClient.Error += OnClientError;
		}

		/// <summary>
		/// ќтписка от событий
		/// </summary>
		private void UnSubscribeEvents()
		{
			kioskClient.Started -= OnClientStarted;
			kioskClient.Finished -= OnClientFinished;
			kioskClient.Scanned -= OnClientScanned;
			kioskClient.Error -= OnClientError;
		}

		/// <summary>
		/// —тарт рассылщика
		/// </summary>
		private void OnClientStarted(object sender, EventArgs args)
		{
		}

		/// <summary>
		/// Client finished
		/// </summary>
		private void OnClientFinished(object sender, EventArgs args)
		{
			// Raised from the polling thread's finally block. Detaching here lets the next Open
			// subscribe afresh.
			UnSubscribeEvents(); SendShutdown(new KioskServerShutdownEventArgs(false, null));
		}

		/// <summary>
		/// —компирован штриход
		/// </summary>
		private void OnClientScanned(object sender, KioskScannedEventArgs args)
		{
			// The delegate is copied to a local, so an unsubscribe between the null check and the
			// call cannot clear it.
			EventHandler<KioskScannedEventArgs> eventHandler = scannedEvent; if ( eventHandler != null ) eventHandler(this, args);
		}

		/// <summary>
		/// ќшибка
		/// </summary>
		private void OnClientError(object sender, KioskErrorEventArgs args)
		{
			SendError(args);
		}

		/// <summary>
		/// ќшибка
		/// </summary>
		private void SendError(KioskErrorEventArgs args)
		{
            // Runs on the polling thread, like every event raised by this class.
            EventHandler<KioskErrorEventArgs> eventHandler = errorEvent; if ( eventHandler != null ) eventHandler(this, args);
		}

		/// <summary>
		/// —ервер закрыт
		/// </summary>
		private void SendShutdown(KioskServerShutdownEventArgs args)
		{
            EventHandler<KioskServerShutdownEventArgs> eventHandler = serverShutdownEvent; if ( eventHandler != null ) eventHandler(this, args);
		}
	
		#endregion // Event handlers
	}
}
