/*
 * Listens for kiosk connections through a SocketServer and keeps one KioskClient per remote MAC
 * address in a synchronized table. Open hooks the accept and shutdown handlers and starts
 * listening. Each accepted socket is turned into a subclass-specific client by CreateKioskClient,
 * registered under its MAC and started on its own thread. Client events are re-raised from the
 * server: Started becomes Connected, Finished unhooks the client, removes it and becomes
 * Disconnected, and the rest pass through with their arguments unchanged. When the socket server
 * raises ErrorShutdown, all clients are stopped and awaited before Error and ServerShutdown are
 * raised.
 */
using System;
using System.Collections;
using System.Threading;

using QuaneRen.Globals;
using QuaneRen.Devices;

namespace QuaneRen.Devices.Kiosks {
	public abstract class KioskServer : IKioskServer, IDevice {
		/// <summary>
		/// Keyed by the upper-case MAC string from SocketClient.RemoteMACAddress; filled by the
		/// accept handler and emptied by client threads in OnClientFinished.
		/// </summary>
		private Hashtable		clientsList 		= 
			Hashtable.Synchronized(new Hashtable());
		private SocketServer	socketServer 		= new SocketServer();
		/// <summary>
		/// Serialises Open and Close; the event accessors use the separate eventGuard.
		/// </summary>
		private object 			startStopGuard 		= new object();
		private object 			eventGuard 			= new object();
		private EventHandler<KioskConnectedEventArgs> 		connectedEvent;
		private EventHandler<KioskDisconnectedEventArgs> 	disconnectedEvent;
		private EventHandler<KioskServerShutdownEventArgs> 	serverShutdownEvent;
		private EventHandler<KioskScannedEventArgs>			scannedEvent;
		private EventHandler<KioskErrorEventArgs>			errorEvent;
		private EventHandler<KioskSumEventArgs>				requestBasketSumEvent;
		private EventHandler<KioskClearBasketEventArgs>		clearBasketEvent;
		
		protected KioskServer() {}
		
		public abstract bool IsServerBasketMode{get;}
		
		public event EventHandler<KioskConnectedEventArgs> Connected {
			add {
				lock(eventGuard) {
					connectedEvent += value;
				}
			}
			remove {
				lock(eventGuard) {
					connectedEvent -= value;
				}
			}
		}
		
		public event EventHandler <KioskDisconnectedEventArgs> Disconnected {
			add {
				lock(eventGuard) {
					disconnectedEvent += value;
				}
			}
			remove {
				lock(eventGuard) {
					disconnectedEvent -= value;
				}
			}
		}

		public event EventHandler <KioskServerShutdownEventArgs> ServerShutdown {
			add {
				lock(eventGuard) {
					serverShutdownEvent += value;
				}
			}
			remove {
				lock(eventGuard) {
					serverShutdownEvent -= value;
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
	    
		#region IDevice Members
		public abstract string DeviceName{get;}
		public abstract string DeviceFriendlyName{get;}
		
		public PortType[] PortTypes {
			get {
				// Only attached ports are supported; a new array is built on each read.
				return new PortType[]{PortType.Attached};
			}
		}
		
		public abstract Port DefaultPort{get;}
		
		public bool IsPortSupported(PortType portType) {
			// Returns true only for PortType.Attached, the single entry in PortTypes.
			foreach(PortType pt in PortTypes) {
				if(pt == portType) {
					return true;
				}
			}
			return false;
		}
		
		public abstract Parameter[] Parameters{get; set;}
		public abstract Parameter[] GetParameters(PortType portType);
		public abstract Parameter[] GetDefaultParameters(PortType portType);

        public void Open(Port port) {
            lock(startStopGuard) {
                // Уже запущены 
                if(IsOpened) {
                    throw new DeviceException(CultureStrings.
                        DriverAlreadyRunning);
                }
                
                // Не поддерживаемый порт
                if(!IsPortSupported(port.Type)) {
                    throw new DeviceException(string.Format(CultureStrings.
                        PortNotSuppored, port.Type));
                }
                
                try {
                    // Starts each run with an empty client table.
                    clientsList.Clear();
                
                    // Handlers are attached before Start so no accepted connection or shutdown is
                    // missed; the catch detaches them again so a later Open does not attach them
                    // twice.
                    socketServer.Accept += OnSocketServerAccept;
                    socketServer.ErrorShutdown += OnSocketServerShutdown;
                    socketServer.Start(port.IPAddress, port.Number);
                    
                } catch(Exception ex) {
                    Log.Write(ex);
                    socketServer.Accept -= OnSocketServerAccept;
                    socketServer.ErrorShutdown -= OnSocketServerShutdown;
                    throw;
                }
            }
		}
        
		public void Close() {
			lock(startStopGuard) {
                // Не запущены
                if(!IsOpened) {
                    return;
                }
                
                // Only the listener is stopped here; clients are stopped in OnSocketServerShutdown
                // when the socket server raises ErrorShutdown.
                socketServer.Stop();
				
			}
		}
		
		public int ClientsCount {
			get {
				return clientsList.Count;
			}
		}
		
		public bool IsOpened {
			get {
				// Follows the socket server's own running flag rather than any field of this
				// class.
				return socketServer != null && socketServer.IsServiceRunning;
			}
		}
		#endregion
		
		/// <summary>
		/// A second connection from a MAC already in the table is logged and closed, leaving the
		/// first kiosk active.
		/// </summary>
		private void OnSocketServerAccept(object sender, AcceptEventArgs args) {
			if(clientsList.ContainsKey(args.SocketClient.RemoteMACAddress)) {
				string error = string.Format(CultureStrings.
					ClientMACDouble, args.SocketClient.RemoteMACAddress);
				Log.Write(error, Log.MessageType.Error);
				args.SocketClient.Close();
				return;
			}
			
			try	{
				// Handlers are attached before Start so Started cannot fire before OnClientStarted
				// is listening.
				KioskClient	kioskClient = CreateKioskClient(args.SocketClient);
				kioskClient.Started += OnClientStarted;
				kioskClient.Finished += OnClientFinished;
				kioskClient.Scanned += OnClientScanned;
				kioskClient.Error += OnClientError;
				kioskClient.RequestBasketSum += OnRequestBasketSum;
				kioskClient.ClearBasket += OnClearBasket;
				
				// Registered before Start so the entry already exists when the client's thread
				// finishes and OnClientFinished removes it.
				clientsList[args.SocketClient.RemoteMACAddress] = kioskClient;
				kioskClient.Start();
				
			} catch(Exception ex) {
				Log.Write(ex);
				// Removing the entry on failure lets the same MAC connect again; the exception
				// goes out as a server-level error.
				if(clientsList.ContainsKey(args.SocketClient.RemoteMACAddress)) {
					clientsList.Remove(args.SocketClient.RemoteMACAddress);
				}
				SendError(ex);
			}
		}
		
		private void OnSocketServerShutdown(
			object sender, KioskServerShutdownEventArgs args) {
			
			// Detached first so no further accepted socket becomes a client while the existing
			// ones are shut down.
			socketServer.Accept -= OnSocketServerAccept;
			socketServer.ErrorShutdown -= OnSocketServerShutdown;
			
			ArrayList clients;
			// A synchronized Hashtable does not lock enumeration, and client threads remove
			// entries concurrently, so the values are copied under SyncRoot before iterating.
			lock(clientsList.SyncRoot) {
				clients = new ArrayList(clientsList.Values);
			}
			// AsyncStop only signals; each client finishes on its own thread after its current
			// cycle.
			foreach (KioskClient kioskClient in clients) {
				kioskClient.AsyncStop();
			}
			
			// Returns only once every client's OnClientFinished has removed its entry, polling
			// every 100 ms.
			while(clientsList.Count > 0) {
				Thread.Sleep(100);
			}
			
			// Error is raised before ServerShutdown, and only when the shutdown carried an
			// exception.
			if(args.Exception != null) {
				SendError(args.Exception);
			}
			
			SendShutdown(args);
		}
		
		private void OnClientStarted(object sender, EventArgs args) {
			SendClientConnected((KioskClient)sender);
		}

		/// <summary>
		/// Runs on the client's thread from ThreadProc's finally; detaching the handlers drops the
		/// client's delegates that point back into the server.
		/// </summary>
		private void OnClientFinished(object sender, EventArgs args) {
			KioskClient kioskClient = (KioskClient)sender;
				
			kioskClient.Started -= OnClientStarted;
			kioskClient.Finished -= OnClientFinished;
			kioskClient.Scanned -= OnClientScanned;
			kioskClient.Error -= OnClientError;
			kioskClient.RequestBasketSum -= OnRequestBasketSum;
			kioskClient.ClearBasket -= OnClearBasket;
				
			// Removing the entry frees the MAC for a new connection and lets the wait loop in
			// OnSocketServerShutdown move on.
			clientsList.Remove(kioskClient.SocketClient.RemoteMACAddress);
			SendClientDisconnected(kioskClient);
		}
		
		/// <summary>
		/// Re-raised with the server as sender; the args, including the station ID, are passed on
		/// unchanged.
		/// </summary>
		private void OnClientScanned(object sender, KioskScannedEventArgs args) {
			EventHandler<KioskScannedEventArgs> sendEvent = scannedEvent;
			if(sendEvent != null) {
				sendEvent(this, args);
			}
		}
		
		private void OnClientError(object sender, KioskErrorEventArgs args) {
			SendError(args);
		}
		
		/// <summary>
		/// The same args object goes to server subscribers, so a SumInfo they set is what the
		/// client's SendRequestBasketSum reads back.
		/// </summary>
		private void OnRequestBasketSum(object sender, KioskSumEventArgs args) {
			SendRequestBasketSum(args);
		}
		
		private void OnClearBasket(object sender, KioskClearBasketEventArgs args) {
			SendClearBasket(args);
		}
		
		/// <summary>
		/// Called once per accepted, non-duplicate connection; the returned client takes over the
		/// socket.
		/// </summary>
		protected abstract KioskClient CreateKioskClient(SocketClient socketClient);
		
		private void SendClientConnected(KioskClient kioskClient) {
			EventHandler<KioskConnectedEventArgs> sendEvent = connectedEvent;
			if(sendEvent != null) {
				sendEvent(this, new KioskConnectedEventArgs(
					kioskClient.StationID));
			}
		}

		private void SendClientDisconnected(KioskClient kioskClient) {
			EventHandler<KioskDisconnectedEventArgs> sendEvent = disconnectedEvent;
			if(sendEvent != null) {
				sendEvent(this, new KioskDisconnectedEventArgs(
					kioskClient.StationID));
			}
		}

		private void SendError(KioskErrorEventArgs args) {
			EventHandler<KioskErrorEventArgs> sendEvent = errorEvent;
			if(sendEvent != null) {
				sendEvent(this, args);
			}
		}
		
		/// <summary>
		/// Used for errors not tied to one kiosk: failures while creating a client and the socket
		/// server's shutdown exception.
		/// </summary>
		private void SendError(Exception ex) {
			EventHandler<KioskErrorEventArgs> sendEvent = errorEvent;
			if(sendEvent != null) {
				sendEvent(this, new KioskErrorEventArgs("", ex));
			}
		}
		
		private void SendShutdown(KioskServerShutdownEventArgs args) {
			EventHandler<KioskServerShutdownEventArgs> sendEvent = serverShutdownEvent;
			if(sendEvent != null) {
				sendEvent(this, args);
			}
		}
		
		private void SendRequestBasketSum(KioskSumEventArgs args) {
			EventHandler<KioskSumEventArgs> sendEvent = requestBasketSumEvent;
			if(sendEvent != null) {
				sendEvent(this, args);
			}
		}
		
		private void SendClearBasket(KioskClearBasketEventArgs args) {
			EventHandler<KioskClearBasketEventArgs> sendEvent = clearBasketEvent;
			if(sendEvent != null) {
				sendEvent(this, args);
			}
		}
	}
}
