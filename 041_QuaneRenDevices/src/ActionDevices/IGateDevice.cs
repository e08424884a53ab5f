/*
 * A gate device that can be sent open, close, or open-and-close with or without a time, plus a
 * settable GateOpenTimeout.
 */
namespace QuaneRen.Devices.ActionDevices
{
	public interface IGateDevice : IActionDevice, IDevice
	{
		void SendOpen();
		void SendOpenAndClose(int time);
		void SendOpenAndClose();
		void SendClose();

		int GateOpenTimeout{ get; set;}
	}
}
