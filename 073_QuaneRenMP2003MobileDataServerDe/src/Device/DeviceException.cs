/*
 * Base exception for device client errors; the IrDA and socket exception classes derive from it,
 * so one handler can catch both.
 */
namespace QuaneRen.MP2003.MobileDataServer.Devices.IO.Device
{
	#region using
	using System;
	#endregion

	/// <summary>
	/// Summary description for IODeviceException.
	/// </summary>
	public class DeviceException : Exception
	{
		#region Constructors

		public DeviceException(): base ()
		{
		}

		public DeviceException(String message): base (message)
		{
		}

		public DeviceException(String message, Exception innerException): base (message, innerException)
		{
		}

		#endregion
	}
}
