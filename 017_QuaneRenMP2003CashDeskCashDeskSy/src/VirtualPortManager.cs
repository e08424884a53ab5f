using System.Collections.Generic;

using QuaneRen.MP2003.CashDesk.Globals;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys
{
	/// <summary>
	/// Routes input to devices that sit on a virtual port (a bank terminal during a transaction):
	/// while such a device is registered, what the input device it names (IODeviceId) sends goes to
	/// it and not to the cash desk's subsystems. The 017 original is missing; this follows the
	/// processing cash desk's copy (098 DeviceManagement/VirtualPortManager.cs) for CashProfile.Device.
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
		/// Hands the device's input to the virtual ports it feeds, as the processing cash desk's copy of
		/// this manager (098) does: pieces of a message are collected until a carriage return, a whole
		/// message goes at once. Returns false when no virtual port takes the device's input.
		/// </summary>
		public bool VirtualPortEnter(string message, bool pieceOfMessage, CashProfile.Device device)
		{
			lock (ports)
			{
				bool result = false;
				foreach (IVirtualPort port in ports)
				{
					if (port.IODeviceId == device.IdDevice)
					{
						if (pieceOfMessage)
						{
							if (message == "\r")
							{
								port.VirtualPort(port.MessageForVirtualPort);
								port.MessageForVirtualPort = "";
							}
							else
							{
								port.MessageForVirtualPort += message;
							}
						}
						else
						{
							port.VirtualPort(message);
						}
						result = true;
					}
				}
				return result;
			}
		}
	}
}
