/*
 * Exception for socket stream failures such as read or write timeouts and a closed peer; it
 * derives from DeviceException, so general device handlers also catch it.
 */
namespace QuaneRen.MP2003.MobileDataServer.Devices.IO.SocketDevice
{
	#region using

	using System;
	using Device;

	#endregion

	/// <summary>
	/// Summary description for SocketDeviceException.
	/// </summary>
	public class SocketDeviceException : DeviceException
	{
		#region Constructors

		public SocketDeviceException(): base ()
		{
		}

		public SocketDeviceException(String message): base (message)
		{
		}

		public SocketDeviceException(String message, Exception innerException): base (message, innerException)
		{
		}

		#endregion
	}
}
