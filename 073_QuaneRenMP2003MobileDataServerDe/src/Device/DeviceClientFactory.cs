/*
 * Maps a parameter object to the client class matching its DeviceType, so callers can build a
 * socket or IrDA client from settings without naming either class.
 */
namespace QuaneRen.MP2003.MobileDataServer.Devices.IO.Device
{
	#region using
	using QuaneRen.MP2003.MobileDataServer.Devices.IO.SocketDevice;
	using QuaneRen.MP2003.MobileDataServer.Devices.IO.IrDADevice;
	#endregion
	/// <summary>
	/// Summary description for DeviceClientFactory.
	/// </summary>
	public class DeviceClientFactory
	{
		public static DeviceClient Instance (DeviceClient.ParamsBase paramBase)
		{
			switch (paramBase.DeviceType)
			{
				case DeviceClient.DeviceTypeEnum.eSocket:
					// The cast expects the params object to be the subclass that matches its
					// DeviceType; any other combination throws InvalidCastException here.
					return new SocketClient ((SocketClient.Params)paramBase);
				case DeviceClient.DeviceTypeEnum.eIrda:
					return new IrDAClient ((IrDAClient.Params)paramBase);
				default:
					throw new DeviceException (CultureStrings.UnknownDeviceType);
			}
		}
	}
}
