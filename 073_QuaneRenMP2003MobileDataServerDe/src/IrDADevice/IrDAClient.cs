namespace QuaneRen.MP2003.MobileDataServer.Devices.IO.IrDADevice
{
	using System;
	using System.Net.Sockets ;
	using System.Text ;
	using Device;

	using QuaneRen.MP2003.MobileDataServer.Devices.IO.SocketDevice;

	/// <summary>
	/// Summary description for IrDAClient.
	/// </summary>
	public class IrDAClient : DeviceClient
	{
		#region Types
		public class Params : DeviceClient.ParamsBase
		{
			private string serviceName;

			#region Constructors

			public Params(
				string serviceName) : base (DeviceTypeEnum.eIrda)
			{
				this.serviceName = serviceName;
			}

			#endregion
			#region Public members
			public string ServiceName 
			{
				get {return serviceName;}
			}
			#endregion
		}
		#endregion

		#region Const
	
		/// <summary>
		/// Option code passed in as the socket option name used for the device discovery query.
		/// </summary>
		private const int irdaDiscoveryOption = 0x10;
		
		private const int irdaOptionLevel = 0xFF;

		/// <summary>
		/// The discovery reply starts with a 4-byte device count, followed by 32-byte records each
		/// holding a 4-byte id and a name of up to 22 bytes.
		/// </summary>
		private const int deviceNumSize = 4;
		
		private const int deviceIDSize = 4;
			
		private const int deviceNameSize = 22;

		private const int deviceHintSize = 2;
		
		private const int deviceIDOffset = 0;

		private const int deviceNameOffset = 4;
			
		private const int deviceInfoSize = 32;
	
		#endregion

		private Socket socket;
		private string serviceName;
		private int maxDevices = 10;

		#region Constructors

		/// <summary>
		/// Internal constructor of connected client
		/// </summary>
		/// <param name="socket">Socket object</param>
		internal IrDAClient(Socket socket, string serviceName)
		{
			if (socket == null)
				throw new ArgumentNullException ("socket can't be null");

			this.serviceName = serviceName;
			this.socket = socket;
			IsConnected = true;
		}

		/// <summary>
		/// Public constructor of disconnected client
		/// </summary>
		public IrDAClient(string serviceName)
		{
			this.serviceName = serviceName;
			// The socket is made at construction, so discovery can run on it before connecting.
			socket = new Socket (AddressFamily.Irda, SocketType.Stream, ProtocolType.IP);
		}

		/// <summary>
		/// Public constructor of disconnected client
		/// </summary>
		public IrDAClient(
			string serviceName,
			int maxDevices) : this(serviceName)
		{
			this.maxDevices = maxDevices;
		}

		/// <summary>
		/// Public constructor of disconnected client gets its parameters from Params object
		/// </summary>
		/// <param name="param">
		/// An instance of the Params for the IrDaClient
		/// </param>
		public IrDAClient(
			Params param) 
			: this (param.ServiceName) 
		{
		}
		#endregion

		#region Public members
		public string ServiceName
		{
			get	{return serviceName;}
		}
		#endregion

		#region DeviceClient
		/// <summary>
		/// Keeps discovering and trying each device until one accepts the service or 5 seconds
		/// pass.
		/// </summary>
		public override void Connect ()
		{
			if (IsConnected)
				throw new DeviceException (CultureStrings.ClientAlreadyConnected);

			// цикл по времени: SocketException с кодом 10061 пропускается,
			// устройства ищутся через DiscoverDevices

			DateTime beginTime = DateTime.Now;

			while (!IsConnected &&
				   (DateTime.Now-beginTime).TotalSeconds<5) // 5 секунд ожидания
			{
				IrDADeviceInfo[] devList = DiscoverDevices (maxDevices);

				if (devList.Length>=1)
				{
					for (int i=0; i<devList.Length && !IsConnected; i++)
					{
						try
						{
							IrDAEndPoint ep = new IrDAEndPoint (devList[i].DeviceID, serviceName);
							// A connect that fails with error 10061, connection refused, moves on
							// to the next device; any other socket error is rethrown.
							socket.Connect (ep);
							IsConnected = true;
						}
							// если устройство не найдено, нужно попробовать перейти к следующему
						catch (SocketException e)
						{
							if (e.ErrorCode!=10061) throw;
						}
					}
				}

			}

			// Reached when no device accepted the service within the time limit, including when
			// none were discovered.
			if (!IsConnected)
				throw new IrDADeviceException (CultureStrings.DeviceNotFound);
		}
		
		public override void Close()
		{
			if (socket!=null)
			{
				try
				{
					if (IsConnected)
						socket.Shutdown (SocketShutdown.Both);
				}
				finally
				{
					socket.Close ();
					IsConnected = false;
				}
			}
		}

		public override DeviceStream GetStream()
		{
			CheckConnected ();
			return new QuaneRen.MP2003.MobileDataServer.Devices.IO.SocketDevice.SocketStream (socket);
		}

		public override string GetState()
		{
			StringBuilder res = new StringBuilder();
			// This fixed text comes before the localized device-type label, so that label ends up
			// in the result twice.
			res.Append ("Тип устр.:");
			res.Append (CultureStrings.DeviceType);
			res.Append (CultureStrings.IrDAPort);
			res.Append (" ");
			res.Append (CultureStrings.Service);
			res.Append (serviceName);
			return res.ToString();
		}

		public override DeviceTypeEnum DeviceType
		{
			get	{return DeviceTypeEnum.eIrda;}
		}
		#endregion

		#region Private members
		/// <summary>
		/// Queries the IrDA socket for the devices in range.
		/// </summary>
		/// <param name="maxDevices">Maximum number of devices to discover upon each call.</param>
		/// <returns>array of the discovered devices.</returns>
		private IrDADeviceInfo[] DiscoverDevices(int maxDevices)
		{
			// Determine the size of the buffer to make based on the maximum number of devices desired.
			int optLen = DeviceListSize(maxDevices);

			// Retrieve the results of the query with the size of buffer needed to store the maximum
			//  number of desired devices.
			byte[] optionValue = socket.GetSocketOption((SocketOptionLevel)irdaOptionLevel, SocketOptionName.DontRoute, optLen);

			// Find out how many devices were written to the buffer.
			int deviceCount = IntFromHostBytes (optionValue, 0);
			// The count comes from the reply; a zero count gives an empty array.
			IrDADeviceInfo[] deviceList = new IrDADeviceInfo[deviceCount];

			if (deviceCount != 0)
			{// Fill list with devices.
				for (int i=0; i < deviceCount; i++)
				{
					deviceList[i] = BuildDevice (optionValue, i);
				}
			}
			return deviceList;
		}

		private static int DeviceListSize(int maxDevices)
		{
			// The 4 extra bytes hold the count; for 10 devices the buffer is 32*10+4 = 324 bytes.
			return deviceInfoSize * maxDevices + deviceNumSize;
		}

		private static int IntFromHostBytes (byte[] bytes, int offset)
		{
			// Reads the value in the host's native byte order.
			return BitConverter.ToInt32 (bytes, offset);
		} 

		private static IrDADeviceInfo BuildDevice (byte[] option, int number)
		{
			// Reuses DeviceListSize as an offset: record n starts at 32*n+4, so record 1 begins at
			// byte 36.
			int offset = DeviceListSize (number);

			byte[] id = new byte[deviceIDSize];
			
			Array.Copy (option, offset, id, 0, id.Length);

			int nameLength;
			// The name ends at the first zero byte or after 22 bytes, whichever comes first.
			for (nameLength = 0; nameLength < deviceNameSize; nameLength++)
				if (option[offset + deviceNameOffset + nameLength] == 0)
					break;

			string name = Encoding.ASCII.GetString (option, offset + deviceNameOffset, nameLength);

			return new IrDADeviceInfo (id, name);
		}

		#endregion

	}
}
