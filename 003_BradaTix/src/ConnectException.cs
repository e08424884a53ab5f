using System;

using QuaneRen.Devices;

namespace BradaTix
{
	/// <summary>
	/// The display's port could not be opened or closed.
	/// </summary>
	public class ConnectException : DeviceException
	{
		public ConnectException(string message) : base(message) {}
		public ConnectException(string message, Exception innerException) : base(message, innerException) {}
	}
}
