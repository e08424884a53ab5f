/*
 * Holds one discovered IrDA device as a four-byte ID and a name.
 */
namespace QuaneRen.MP2003.MobileDataServer.Devices.IO.IrDADevice
{
	using System;

	/// <summary>
	/// Summary description for IrDADeviceInfo.
	/// </summary>
	internal class IrDADeviceInfo
	{
		const int deviceIdLength = 4;

		#region Constructors
		public IrDADeviceInfo (
			byte[] id,
			string name)
		{
			deviceID = new byte[deviceIdLength];
			// The ID is copied, so later changes to the caller's buffer leave it unchanged; an
			// array shorter than four bytes makes Array.Copy throw.
			Array.Copy (id, 0, deviceID, 0, deviceIdLength);
			deviceName = name;
		}
		#endregion

		private byte[] deviceID;
		private string deviceName;
		public byte[] DeviceID
		{
			get { return deviceID;}
		}
		public string DeviceName 
		{
			get { return deviceName;}
		}
	}
}
