/*
 * Abstract stream that adds Reset and Read and Write overloads with a wait limit in microseconds
 * to the usual Stream members.
 */
namespace QuaneRen.MP2003.MobileDataServer.Devices.IO.Device
{
	#region using

	using System.IO;

	#endregion

	/// <summary>
	/// Summary description for IDeviceStream.
	/// </summary>
	public abstract class DeviceStream : Stream
	{
		#region Abstract methods

		public abstract void Reset ();

		public abstract int Read(byte[] buffer, int offset, int size, int microSeconds);

		public abstract void Write(byte[] buffer, int offset, int size, int microSeconds);

		#endregion
	}
}
