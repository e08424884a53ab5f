/*
 * TCP implementation of DeviceClient. A client is either built disconnected from an address string
 * and a port and opened later by Connect, or wrapped around an already connected socket by the
 * internal constructor. Connect creates the socket, so until then the socket field is null.
 * GetStream hands that socket to a SocketStream, and Close shuts it down and closes it before
 * clearing the connected flag.
 */
namespace QuaneRen.MP2003.MobileDataServer.Devices.IO.SocketDevice
{
	#region using

	using System;
	using System.Net.Sockets;
	using System.Net;
	using Device;
	using System.Text;

	#endregion

	/// <summary>
	/// Summary description for SocketClient.
	/// </summary>
	public class SocketClient : DeviceClient
	{
		#region Types
		/// <summary>
		/// Parameters of the socket client
		/// </summary>
		public class Params : DeviceClient.ParamsBase
		{
			private string address;
			private int port;

			#region Constructors

			/// <summary>
			/// Parameters of the socket type client
			/// </summary>
			/// <param name="address">Ip address</param>
			/// <param name="port">TCP port</param>
			public Params (string address, int port) : base (DeviceTypeEnum.eSocket)
			{
				this.address = address;
				this.port = port;
			}

			#endregion
			#region Public members
			/// <summary>Remote server's ip address</summary>
			public string Address
			{
				get {return address;}
			}
			
			/// <summary>Remote server's port</summary>
			public int Port
			{
				get {return port;}
			}
			#endregion
		}
		#endregion

		private Socket socket;
		private int port;
		/// <summary>
		/// The internal constructor sets no address, so this empty default and a port of 0 are what
		/// GetState prints when that client has no local endpoint.
		/// </summary>
		private string address = "";

		#region Constructors
		/// <summary>
		/// Internal constructor of connected client
		/// </summary>
		/// <param name="socket">Socket object</param>
		internal SocketClient(Socket socket)
		{
			if (socket == null)
				throw new ArgumentNullException ("socket can't be null");
			this.socket = socket;
			// A wrapped socket counts as connected at once, so GetStream works immediately and
			// Connect on this instance throws.
			IsConnected = true;
		}

		/// <summary>
		/// Public constructor of disconnected client
		/// </summary>
		public SocketClient(
			string address,
			int port)
		{
			this.address = address;
			this.port = port;
			// Leaving the socket null is how GetState recognises a client that has not connected
			// yet.
			socket = null;
		}

		/// <summary>
		/// Public constructor of disconnected client gets its parameters from Params object
		/// </summary>
		/// <param name="param">
		/// An instance of the Params for the socket client
		/// </param>
		public SocketClient(
			Params param) : this (param.Address, param.Port) 
		{
		}
		#endregion

		public IPEndPoint LocalEndPoint
		{
			get
			{	
				CheckConnected ();
				// CheckConnected throws DeviceException before the socket is touched when the
				// client is not connected.
				return (IPEndPoint) socket.LocalEndPoint;
			}
		}

		public IPEndPoint RemoteEndPoint
		{
			get
			{	
				return (IPEndPoint) socket.RemoteEndPoint;
			}
		}

		#region DeviceClient

		public override void Close()
		{
			if (socket!=null)
			{
				try
				{
					// Shutdown sits inside try so that Close and the reset of the flag in finally
					// still run when Shutdown throws.
					socket.Shutdown (SocketShutdown.Both);
				}
				finally
				{
					socket.Close ();
					IsConnected = false;
				}
			}			
		}

		public override void Connect()
		{
			if (IsConnected)
				throw new DeviceException (CultureStrings.ClientAlreadyConnected);

			IPEndPoint endPoint = new IPEndPoint (IPAddress.Parse (address), port);
			socket = new Socket (endPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
			socket.Connect (endPoint);
			// The flag is set only after socket.Connect returns, so a failed attempt leaves
			// IsConnected false and Connect can be called again.
			IsConnected = true;
		}

		public override DeviceStream GetStream ()
		{
			CheckConnected ();
			return new SocketStream (socket);
		}

		public override string GetState()
		{
			StringBuilder res = new StringBuilder();
			res.Append (CultureStrings.DeviceType);
			res.Append (CultureStrings.NetPort);

			// With no socket, Connect has not run yet, so the configured address and port are
			// shown instead.
			if (socket==null)
			{
				res.Append (CultureStrings.LocalAddress);
				res.Append (address);
				res.Append (" ");
				res.Append (CultureStrings.LocalPort);
				res.Append (port.ToString());
			}
			else
			{
				IPEndPoint remoteEP = (IPEndPoint) socket.RemoteEndPoint ;
				IPEndPoint localEP = (IPEndPoint) socket.LocalEndPoint ;
				// Each endpoint is appended only when the socket reports one; when there is no
				// local endpoint, the configured address and port take its place.
				if (remoteEP!=null)
				{
					res.Append (" ");
					res.Append (CultureStrings.RemoteAddress);
					res.Append (remoteEP.Address.ToString());
					res.Append (" ");
					res.Append (CultureStrings.RemotePort);
					res.Append (remoteEP.Port.ToString());
				}
				
				if (localEP!=null)
				{
					res.Append (" ");
					res.Append (CultureStrings.LocalAddress);
					res.Append (localEP.Address.ToString());
					res.Append (" ");
					res.Append (CultureStrings.LocalPort);
					res.Append (localEP.Port.ToString());
				}
				else
				{
					res.Append (" ");
					res.Append (CultureStrings.LocalAddress);
					res.Append (address);
					res.Append (" ");
					res.Append (CultureStrings.LocalPort);
					res.Append (port.ToString());
				}
			}
			return res.ToString();
		}

		public override DeviceTypeEnum DeviceType
		{
			get	{return DeviceTypeEnum.eSocket;}
		}
		#endregion
	}
}
