/*
 * A barcode scanner with keyboard-style message input, which can also be opened on a port with an
 * added prefix string.
 */
namespace QuaneRen.Devices.InputDevices.BarcodeScaners
{
	public interface IBarcodeScaner : IDevice, IDeviceMessage
	{
		void Open(Port port, string prefix);
	}
}
