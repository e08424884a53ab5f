/*
 * Bridges a U3Server to subscribers through a U3Parser. Server connect and disconnect events are
 * re-raised with this layer as the sender. Each incoming packet is either a client ping, which
 * records the client ID and is answered with the stored ping time, or data fed to the parser,
 * whose U3pcPST packets are raised as PacketEvt. The client ID is shared state: pings set it,
 * disconnects reset it to 0, and SendBytes addresses it.
 */
using System;
using System.Runtime.CompilerServices;
using IODevices;
using IODriver;

namespace QuaneRen.Devices.U3
{
    class U3ComLayer
    {
        U3Server u3Server = new U3Server();
        U3Parser u3Parser = new U3Parser();

        ushort clientID;
        byte pingTime;

        public delegate void OnPacketEventHandler(object sender, U3ParserEventArgs args);
        OnPacketEventHandler OnPacketEvt;
        public event OnPacketEventHandler PacketEvt
        {
            // Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
            // cannot lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnPacketEvt += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnPacketEvt -= value; }
        }

        public delegate void OnClientConnectEventHandler(object sender, U3ConnectEventArgs args);
        OnClientConnectEventHandler OnClientConnectEvt;
        public event OnClientConnectEventHandler ClientConnectEvt
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnClientConnectEvt += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnClientConnectEvt -= value; }
        }

        public delegate void OnClientDisconnectEventHandler(object sender, U3ConnectEventArgs args);
        OnClientDisconnectEventHandler OnClientDisconnectEvt;
        public event OnClientDisconnectEventHandler ClientDisconnectEvt
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnClientDisconnectEvt += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnClientDisconnectEvt -= value; }
        }            
        
        public U3ComLayer()
		{
            u3Server.ClientConnected += new EventHandler<U3ConnectEventArgs>(OnClientConnect);
            u3Server.ClientDisconnected += new EventHandler<U3ConnectEventArgs>(OnClientDisconnect);
            u3Server.PacketReceived += new EventHandler<U3PacketEventArgs>(OnServerPacket);           
            u3Parser.PacketReceived += new EventHandler<U3ParserEventArgs>(OnParserPacket);
		}

		public void Start(int port, byte pingTime)
		{
            // Stored before the server starts because every later ping reply reuses this value.
            this.pingTime = pingTime;
			u3Server.Start(port, pingTime, 0, 0);
		}
		public void Stop()
		{
			u3Server.Stop();
		}
		public bool IsRunning
		{
			get { return u3Server.IsRunning; }
		}
        public bool SendBytes(byte[] data)
        {
            // Sends to the client that pinged last; before any ping, or after a disconnect, this
            // is client 0.
            return u3Server.SendBytes(clientID, data);
        }

        void OnClientConnect(object sender, U3ConnectEventArgs args)
        {
            if(OnClientConnectEvt != null)
                OnClientConnectEvt(this, args);
        }

        void OnClientDisconnect(object sender, U3ConnectEventArgs args)
        {
            // Cleared before notifying, so disconnect handlers that call SendBytes do not reach
            // the old client.
            clientID = 0;
            if(OnClientDisconnectEvt != null)
                OnClientDisconnectEvt(this, args);
        }

		void OnServerPacket(object sender, U3PacketEventArgs args)
		{
			// A ping is answered only while PacketEvt has a subscriber; otherwise its data goes to
			// the parser like other packets.
			if(args.OPType == QuaneRen.Devices.U3.OPType.OP_CLIENT_PING && OnPacketEvt != null)
			{
				clientID = args.ClientID;
				u3Server.SendPingTimeout(clientID, pingTime);
			}
			else
				u3Parser.Add(args.Data);
		}

		void OnParserPacket(object sender, U3ParserEventArgs args)
		{
			// Parsed packets of any other type are dropped here.
			if(args.OPType == QuaneRen.Devices.U3.OPType.U3pcPST && OnPacketEvt != null)
			{
				OnPacketEvt(this, args);
			}
		}
    }

}
