/*
 * Runs one kiosk connection on its own background thread. Start launches a loop that raises
 * Started, then calls the subclass's ProcessCycle until it returns false or AsyncStop signals the
 * terminate event, and finally closes the socket and raises Finished. Subclasses implement the
 * protocol inside ProcessCycle, using ReadFullPacket and SendPacket for length-prefixed framing.
 * The Send* helpers raise Scanned, Error, RequestBasketSum and ClearBasket on the client thread.
 * Event accessors share one lock, and each raiser copies the delegate to a local before testing it
 * for null.
 */
using System;
using System.Threading;
using QuaneRen.Globals;
using QuaneRen.Devices;

namespace QuaneRen.Devices.Kiosks {
	public abstract class KioskClient {
		private SocketClient		socketClient;
		private readonly object		eventGuard 						= new object();
		private Thread 				threadSrv;
		/// <summary>
		/// Signalled by AsyncStop and polled without waiting; ThreadProc's finally closes it, so an
		/// instance cannot be run a second time.
		/// </summary>
		private AutoResetEvent 		terminateEvent 					= 
			new AutoResetEvent(false);
		private EventHandler 		startedEvent;
		private EventHandler 		finishedEvent;
		private EventHandler<KioskScannedEventArgs>		scannedEvent;
		private EventHandler<KioskErrorEventArgs>		errorEvent;
		private EventHandler<KioskSumEventArgs>			requestBasketSumEvent;
		private EventHandler<KioskClearBasketEventArgs>	clearBasketEvent;
		/// <summary>
		/// When true the length byte counts itself; when false it counts only the bytes after it
		/// (see ReadFullPacket).
		/// </summary>
		private bool				headerInLength;
		private bool				isFirstPacket			= true;
		
		protected KioskClient(SocketClient socketClient, bool headerInLength) {
			this.socketClient = socketClient;
			this.headerInLength = headerInLength;
		}
		
		public abstract string StationID{get;}
		
		public event EventHandler Started {
			add {
				lock(eventGuard) {
					startedEvent += value;
				}
			}
			remove {
				lock(eventGuard) {
					startedEvent -= value;
				}
			}
		}
		
		public event EventHandler Finished {
			add {
				lock(eventGuard) {
					finishedEvent += value;
				}
			}
			remove {
				lock(eventGuard) {
					finishedEvent -= value;
				}
			}
		}
		
		public event EventHandler<KioskScannedEventArgs> Scanned {
			add {
				lock(eventGuard) {
					scannedEvent += value;
				}
			}
			remove {
				lock(eventGuard) {
					scannedEvent -= value;
				}
			}
		}
		
		public event EventHandler<KioskErrorEventArgs> Error {
			add {
				lock(eventGuard) {
					errorEvent += value;
				}
			}
			remove {
				lock(eventGuard) {
					errorEvent -= value;
				}
			}
		}
		
		public event EventHandler<KioskSumEventArgs> RequestBasketSum {
			add {
				lock(eventGuard) {
					requestBasketSumEvent += value;
				}
			}
			remove {
				lock(eventGuard) {
					requestBasketSumEvent -= value;
				}
			}
		}

		public event EventHandler<KioskClearBasketEventArgs> ClearBasket {
			add {
				lock(eventGuard) {
					clearBasketEvent += value;
				}
			}
			remove {
				lock(eventGuard) {
					clearBasketEvent -= value;
				}
			}
		}

		public void Start() {
			// threadSrv is never cleared, so Start succeeds only once per instance, even after the
			// thread has ended.
			if(threadSrv != null) {
				throw new DeviceException(CultureStrings.
					KioskStartDenied);
			}
			// Reset before the thread starts so ProcessCycle sees IsFirstPacket true for the first
			// packet of this run.
			isFirstPacket = true;
			threadSrv = new Thread(new ThreadStart(ThreadProc));
			// A background thread does not keep the process alive when it exits.
			threadSrv.IsBackground = true;
			threadSrv.Start();
		}
		
		public void AsyncStop() {
			// Once the thread has ended, ThreadProc's finally has already closed the event, so it
			// is not signalled then.
			if(!IsRunning) {
				return;
			}
			
			terminateEvent.Set();
		}
		
		public bool IsRunning {
			get {
				return threadSrv != null && threadSrv.IsAlive;
			}
		}
		
		protected internal SocketClient SocketClient {
			get {
				return socketClient;
			}
		}
		
		protected abstract bool ProcessCycle();

		protected bool IsTerminsted {
			get {
				// Zero-timeout poll. Because the event auto-resets, a true result here consumes
				// the stop signal, so the loop in ThreadProc will not also see it; stopping then
				// depends on ProcessCycle returning false.
				return terminateEvent.WaitOne(0, false);
			}
		}
		
		/// <summary>
		/// Returns true only when a Scanned handler was attached and called.
		/// </summary>
		protected virtual bool SendBarcode(KioskScannedEventArgs args) {
			EventHandler<KioskScannedEventArgs> sendEvent = scannedEvent;
			if(sendEvent != null) {
				sendEvent(this, args);
				return true;
			} else {
				return false;
			}
		}
		
		protected virtual string ReplaceSymbols(string hostResponse) {
			hostResponse = hostResponse.Replace('ё', 'е');
			hostResponse = hostResponse.Replace('і', 'i');
			hostResponse = hostResponse.Replace('ї', 'i');
			hostResponse = hostResponse.Replace('є', 'е');
				
			hostResponse = hostResponse.Replace('Ё', 'Е');
			hostResponse = hostResponse.Replace('І', 'I');
			hostResponse = hostResponse.Replace('Ї', 'I');
			hostResponse = hostResponse.Replace('Є', 'E');		
			
			return hostResponse;
		}

		protected bool IsFirstPacket {
			get {
				return isFirstPacket;
			}
			set {
				isFirstPacket = value;
			}
		}

		protected void SendError(Exception ex) {
			EventHandler<KioskErrorEventArgs> sendEvent = errorEvent;
			if(sendEvent != null) {
				sendEvent(this, new KioskErrorEventArgs(StationID, ex));
			}
		}
		
		protected void SendPacket(byte[] hostPacket) {
			socketClient.Write(hostPacket, 0, hostPacket.Length, SocketTimeout);
		}
		
		/// <summary>
		/// Handlers run synchronously and fill args.SumInfo, which is read back after they return;
		/// null means no handler was attached.
		/// </summary>
		protected string SendRequestBasketSum() {
			EventHandler<KioskSumEventArgs> sendEvent = requestBasketSumEvent;
			if(sendEvent != null) {
				KioskSumEventArgs args = new KioskSumEventArgs(StationID);
				sendEvent(this, args);
				return args.SumInfo;
			} else {
				return null;
			}
		}
		
		protected void SendClearBasket() {
			EventHandler<KioskClearBasketEventArgs> sendEvent = clearBasketEvent;
			if(sendEvent != null) {
				sendEvent(this, new KioskClearBasketEventArgs(StationID));
			}
		}
		
		protected virtual int SocketTimeout {
			get {
				// 2 s is 2000 ms, and times 1000 gives 2,000,000 microseconds, the unit
				// Socket.Select takes through SocketClient.Read and Write.
				return (int)TimeSpan.FromSeconds(
					2
				).TotalMilliseconds * 1000; //in microseconds
			}
		}
		
		protected virtual byte[] ReadFullPacket() {
			byte[] headerBuffer = new byte[1];
				
			//get packet size
			socketClient.Read(headerBuffer, 0, headerBuffer.Length, SocketTimeout);
			// A zero length byte is rejected before any packet buffer is sized.
			if(headerBuffer[0] == 0) {
				throw new DeviceException(CultureStrings.
					ZerroPacketSize);
			}
			
			byte[] hostPacket;
			// Example: length byte 5 gives a 5-byte packet with headerInLength (4 more bytes
			// read), or a 6-byte packet without it (5 more read); index 0 keeps the length byte in
			// both cases.
			if(headerInLength) {
				hostPacket = new byte[headerBuffer[0]];
			} else {
				hostPacket = new byte[headerBuffer[0] + 1];
			}
			hostPacket[0] = headerBuffer[0];
				
			//read packet
			socketClient.Read(hostPacket, 1, hostPacket.Length - 1, SocketTimeout);
			return hostPacket;
		}
		
		private void ThreadProc() {
			try {
				SendStarted();
				// Checked before each cycle, so a stop request takes effect only after the current
				// ProcessCycle returns.
				while(!terminateEvent.WaitOne(0, false)) {
					//process
					if(!ProcessCycle()) {
						return;
					}
					continue;
				
				}
			} catch(ThreadAbortException ex) {
				Log.Write(ex);
				SendError(ex);
			} catch(DeviceAbortException ex) {
				// DeviceAbortException is logged as an error but is not raised through Error.
				Log.Write(ex, Log.MessageType.Error);
			} catch(Exception ex) {
				Log.Write(ex);
				SendError(ex);
			} finally {
				socketClient.Close();
				SendFinished();
				terminateEvent.Close();
			}
		}
		
		private void SendStarted() {
			EventHandler sendEvent = startedEvent;
			if(sendEvent != null) {
				sendEvent(this, new EventArgs());
			}
		}
		
		private void SendFinished() {
			EventHandler sendEvent = finishedEvent;
			if(sendEvent != null) {
				sendEvent(this, new EventArgs());
			}
		}
	}
}
