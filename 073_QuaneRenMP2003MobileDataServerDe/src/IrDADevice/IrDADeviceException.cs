/*
 * Exception for IrDA client failures; it derives from DeviceException, so handlers written for the
 * general device exception also catch it.
 */
namespace QuaneRen.MP2003.MobileDataServer.Devices.IO.IrDADevice
{
	using System;
	using Device;

	/// <summary>
	/// Summary description for IrDADeviceException.
	/// </summary>
	public class IrDADeviceException : DeviceException
	{
		#region Constructors

		public IrDADeviceException(): base ()
		{
		}

		public IrDADeviceException(String message): base (message)
		{
		}

		public IrDADeviceException(String message, Exception innerException): base (message, innerException)
		{
		}

		#endregion
	}
}
