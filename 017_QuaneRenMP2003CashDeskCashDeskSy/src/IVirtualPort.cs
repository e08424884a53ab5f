/*
 * Internal contract pairing a virtual-port message call with a device id and a message property.
 */
namespace QuaneRen.MP2003.CashDesk.CashDeskSys
{
	interface IVirtualPort
	{
		void VirtualPort(string message);
		int IODeviceId { get; }
		string MessageForVirtualPort { get; set; }
	}
}
