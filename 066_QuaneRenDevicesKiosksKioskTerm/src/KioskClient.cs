using System;
using System.Collections.Generic;
using System.Threading;

using QuaneRen.Globals;
using QuaneRen.Devices.IO;


namespace QuaneRen.Devices.Kiosks.KioskTerm
{
	/// <summary>
	/// Клиент сервиса
	/// </summary>
	class KioskClient
	{
		#region private members

		private readonly object eventGuard = new object();
		private Thread thread;
		private AutoResetEvent terminateEvent;
		Settings settings;
		private ComPortEx portListener = new ComPortEx();

		#endregion // private members
		
		#region Events

        /// <summary>
		/// Старт сеанса обработки клиента
		/// </summary>
		private EventHandler startedEvent;
		public event EventHandler Started
		{
			add { lock ( eventGuard ) startedEvent += value; }
			remove { lock ( eventGuard ) startedEvent -= value; }
		}

		/// <summary>
		/// Сеанс обработки клиента закончен
		/// </summary>
		private EventHandler finishedEvent;
		public event EventHandler Finished
		{
			add { lock ( eventGuard ) finishedEvent += value; }
			remove { lock ( eventGuard ) finishedEvent -= value; }
		}

		/// <summary>
		/// Сканирован штрихкод
		/// </summary>
		private EventHandler<KioskScannedEventArgs> scannedEvent;
		public event EventHandler<KioskScannedEventArgs> Scanned
		{
			add { lock ( eventGuard ) scannedEvent += value; } remove { lock ( eventGuard ) scannedEvent -= value; }
		}

		/// <summary>
		/// Ошибка выполнения
		/// </summary>
		private EventHandler<KioskErrorEventArgs> errorEvent;
		public event EventHandler<KioskErrorEventArgs> Error
		{
			add { lock ( eventGuard ) errorEvent += value; } remove { lock ( eventGuard ) errorEvent -= value; }
		}

		#endregion // Events

		#region Start/stop member functions

		/// <summary>
		/// Start polling
		/// </summary>
		public void Start(Port port, Settings settings)
		{
			if ( IsRunning ) throw new DeviceException(CultureStrings.ServiceAlreadyRuning);
			this.settings = settings;

			// Init port
			ComPortSettings portSettings = new ComPortSettings();
			// The line settings are fixed here and do not come from Settings.
			portSettings.baudrate		 = 4800;
			portSettings.databits		 = 8;
			portSettings.flowControl	 = FlowControl.DtrDsr;
			portSettings.stopbits		 = StopBits.OneBit;
			portSettings.parity			 = Parity.NoParity;
			portSettings.DTRControlEnable= true;
			portSettings.timeouts		 = new SerialTimeouts(0, 0, 100, 0, 100);
			portListener.Init(portSettings);
			portListener.Open(port.Number);

			// Create terminate event
			terminateEvent = new AutoResetEvent(false);

			// Start thread
			thread = new Thread(ThreadProc);
			// A background thread does not keep the process alive if Close is never called.
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>
		/// Stop polling asynchronously
		/// </summary>
		public void AsyncStop()
		{
			// Only signals the thread. It stops after the current pass over all terminals has
			// finished.
			if ( false == IsRunning ) return; terminateEvent.Set();
		}

        /// <summary>
		/// Проверка на запуск сервера рассылки
		/// </summary>
		public bool IsRunning
		{
			get
			{
				if ( thread == null || false == thread.IsAlive ) return false;
				return true;
			}
		}
		
		#endregion // Start/stop member functions

		#region Data exchange

		/// <summary>
		/// Процедура созвона 
		/// </summary>
		private void ThreadProc()
		{
			try
			{
				// Start
				SendStarted();

				// разбиваем строку на отдельные номера устройств:  0;2;3;
				string[] list = settings.DeviceNumList.Split(Settings.Delimiter);

				// Main loop
				while ( false == terminateEvent.WaitOne(100, false) )
				{
                    // по очереди посылаем запросы на каждый номер	
					foreach (string num in list)
						ProcessClient(num);
				
				} // end of while( true != terminateEvent.WaitOne(100, false) )				
			}
			catch(ThreadAbortException e)
			{
				Log.Write(e);
				SendError("", e);
			}
			finally
			{
				// Runs on every exit: the port is closed and Finished is raised before
				// terminateEvent is disposed.
				portListener.Close();
				SendFinished();
				terminateEvent.Close();
			}
		}
		/// <summary>
		/// Обработка одного клиента в течении одной рассылки
		/// </summary>
		/// <param name="clientNum"></param>
		private void ProcessClient(string clientNum)
		{
			byte num;

			try
			{
				// Entries that are not 0..255, including empty ones from a trailing delimiter, are
				// skipped without a request.
				if (!Byte.TryParse(clientNum,out num))
					return;

				// послать запрос
				portListener.Reset();
				portListener.Write(Packet.CreateTake(num));

				// считать данные
				byte[] data = ReadData();
				// With timeout 0, ReadData returns at the first empty read. No data means the
				// terminal is skipped for this round.
				if ( data.Length == 0 ) return;
                
				// проверка, возможно в этом пакете уже есть штрих-код
				string barcode = Packet.TryGetBarcode(data);
				// NAK is sent when no complete frame is found or its CRC fails.
				if ( barcode.Length == 0 )
				{
					portListener.Write( Packet.CreateNAK());
					return;
				}

				// дали устройству понять, что все верно
				portListener.Write(Packet.CreateACK());

				// определение сервером ответа
				string hostResponse = "";
				EventHandler<KioskScannedEventArgs> eventHandler = scannedEvent;
				if ( eventHandler != null )
				{
					KioskScannedEventArgs args = new KioskScannedEventArgs(clientNum, barcode, null, null);
					eventHandler(this, args); hostResponse = args.HostResponse;
				}
				else return;
					
				// An empty host reply sends nothing back to the terminal.
				if ( hostResponse.Length == 0 ) return;

				// !переместил отсыл ответа, чтобы меньше данных, которые нужно ждать устройству
				byte[] responsePacket = Packet.CreateResponse(hostResponse);
				// Sent one byte at a time with a 10 ms gap, so a 30-byte packet takes at least 300
				// ms.
				foreach (byte b in responsePacket)
				{
					portListener.Write(new byte[] {b});
					Thread.Sleep(10);
				}
				// считать данные
				data = ReadData(1000);
			}
			catch(Exception e)
			{
				// A failure is reported with the terminal number, and polling goes on with the
				// next terminal.
				Log.Write(e);
				SendError(clientNum, e);
			}
		}

		/// <summary>
		/// Чтение данных при обмене
		/// </summary>
		/// <param name="timeout"></param>
		/// <returns></returns>
		private byte[] ReadData(int timeout)
		{
			List<byte> data = new List<byte>();
			DateTime lastReadTime = DateTime.Now;
			byte b;
			
			while ( true )
			{
				try
				{
					// The timer restarts on each byte, so the timeout measures the silence after
					// the last byte, not the total time.
					if ( this.portListener.Read(out b) ) { data.Add(b); lastReadTime = DateTime.Now; }
					else
					{
						TimeSpan sp = DateTime.Now - lastReadTime;
						if ( timeout==0 || sp.TotalMilliseconds > timeout ) return data.ToArray();
					}
				}
				catch (Exception e)
				{
					// Timeouts are handled like an empty read. Any other exception goes up to
					// ProcessClient.
					if ( e is TimeoutException || e.InnerException is TimeoutException )
					{
						TimeSpan sp = DateTime.Now - lastReadTime;
						if ( timeout==0 || sp.TotalMilliseconds > timeout ) return data.ToArray();
					}
					else throw;
				}
			}
		}

		/// <summary>
		/// Чтение данных при обмене
		/// </summary>
		/// <returns></returns>
		private byte[] ReadData()
		{
			return ReadData(0);
		}

		/// <summary>
		/// Сообщение о старте
		/// </summary>
		private void SendStarted()
		{
            EventHandler eventHandler = startedEvent;
            if (eventHandler != null) eventHandler(this, new EventArgs());
		}

		/// <summary>
		/// Сообщение о финише
		/// </summary>
		private void SendFinished()
		{
            EventHandler eventHandler = finishedEvent;
            if (eventHandler != null) eventHandler(this, new EventArgs());
		}

        /// <summary>
        /// Сообщение об ошибке
        /// </summary>
        private void SendError(string clientNum, Exception ex)
        {
            EventHandler<KioskErrorEventArgs> eventHandler = errorEvent;
            if (eventHandler != null) eventHandler(this, new KioskErrorEventArgs(clientNum, ex));
        }

		#endregion
	}
}
