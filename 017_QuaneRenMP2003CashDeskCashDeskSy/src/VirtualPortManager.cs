using System.Collections.Generic;

using QuaneRen.MP2003.CashDesk.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys
{
	/// <summary>
	/// Routes input to devices that sit on a virtual port (a bank terminal during a transaction):
	/// while such a device is registered, what the input device it names (IODeviceId) sends goes to
	/// it and not to the cash desk's subsystems.
	/// </summary>
	internal sealed class VirtualPortManager
	{
		private static VirtualPortManager uniqueInstance;
		private readonly List<IVirtualPort> ports = new List<IVirtualPort>();

		private VirtualPortManager()
		{
		}

		public static VirtualPortManager GetUniqueInstance()
		{
			lock (typeof(VirtualPortManager))
			{
				if (uniqueInstance == null)
					uniqueInstance = new VirtualPortManager();
				return uniqueInstance;
			}
		}

		public void AddVirtualPort(IVirtualPort port)
		{
			lock (ports)
			{
				if (!ports.Contains(port))
				{
					port.MessageForVirtualPort = "";
					ports.Add(port);
				}
			}
		}

		public void RemoveVirtualPort(IVirtualPort port)
		{
			lock (ports)
			{
				ports.Remove(port);
			}
		}

		/// <summary>
		/// Hands the message to the virtual port fed by this device. Pieces of a message are
		/// collected until the last one comes. Returns false when no virtual port takes the device's
		/// input.
		/// </summary>
		public bool VirtualPortEnter(string message, bool pieceOfMessage, CashProfile.Device device)
		{
			IVirtualPort target = null;
			lock (ports)
			{
				foreach (IVirtualPort port in ports)
				{
					if (port.IODeviceId == device.IdDevice)
					{
						target = port;
						break;
					}
				}
				if (target == null)
					return false;
				target.MessageForVirtualPort += message;
				if (pieceOfMessage)
					return true;
				message = target.MessageForVirtualPort;
				target.MessageForVirtualPort = "";
			}
			target.VirtualPort(message);
			return true;
		}
	}
}
