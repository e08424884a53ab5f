// Stand-in for the Compact Framework's IrDAEndPoint, which the MobileDataServer IrDA client (073)
// connects to. Neither the desktop framework nor Mono has IrDA sockets: the end point is built,
// and a connect through it fails like one with no device in range. The TCP client is what runs.
using System;

namespace System.Net.Sockets
{
	public class IrDAEndPoint : EndPoint
	{
		private byte[] deviceID;
		private string serviceName;

		public IrDAEndPoint(byte[] irdaDeviceID, string serviceName)
		{
			this.deviceID = irdaDeviceID;
			this.serviceName = serviceName;
		}

		public byte[] DeviceID { get { return deviceID; } }

		public string ServiceName { get { return serviceName; } }

		public override AddressFamily AddressFamily { get { return AddressFamily.Irda; } }
	}
}
