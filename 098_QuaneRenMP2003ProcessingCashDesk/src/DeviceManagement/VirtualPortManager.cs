/*
 * Routes text arriving from devices to registered virtual-port listeners, matched by device id.
 * One shared instance holds the listener list. AddVirtualPort and RemoveVirtualPort change that
 * list, VirtualPortEnter walks it, and all three do so under a lock on the list.
 * Character-by-character input is buffered per listener until a carriage return, while whole
 * messages go straight through.
 */
using System;
using System.Collections.Generic;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;

namespace QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement
{
	class VirtualPortManager
	{
		#region Fields

		private static VirtualPortManager uniqueInstance;
		private List<IVirtualPort> virtualPorts = new List<IVirtualPort>();

		#endregion

		#region Ctors

		private VirtualPortManager()
		{ }

		#endregion

		#region Methods

		/// <summary>
		/// Synchronized on a static method serializes concurrent callers, so the lazy check and
		/// creation yield a single instance.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static VirtualPortManager GetUniqueInstance()
		{
			if (uniqueInstance == null)
			{
				uniqueInstance = new VirtualPortManager();
			}
			return uniqueInstance;
		}

		/// <summary>
		/// Returns true when at least one listener has this device's id, and every matching
		/// listener gets the text. In piece mode, the pieces 1, 2 and then a carriage return hand
		/// 12 to VirtualPort and empty the buffer; the carriage return itself is never stored.
		/// Listener callbacks run while the lock is held.
		/// </summary>
		public bool VirtualPortEnter(string message, bool pieceOfMessage, Device device)
		{
			lock (virtualPorts)
			{
				bool result = false;
				foreach (IVirtualPort item in virtualPorts)
				{
					if (item.IODeviceId == device.IdDevice)
					{
						if (pieceOfMessage)
						{
							if (message == "\r")
							{
								item.VirtualPort(item.MessageForVirtualPort);
								item.MessageForVirtualPort = "";
							}
							else
							{
								item.MessageForVirtualPort += message;
							}
						}
						else
						{
							item.VirtualPort(message);
						}
						result = true;
					}
				}
				return result;
			}
		}
		public void AddVirtualPort(IVirtualPort virtualPort)
		{
			lock (virtualPorts)
			{
				// The partial buffer is cleared even when the listener is already registered.
				virtualPort.MessageForVirtualPort = "";
				if (!virtualPorts.Contains(virtualPort))
				{
					virtualPorts.Add(virtualPort);
				}
			}
		}

		public void RemoveVirtualPort(IVirtualPort virtualPort)
		{
			lock (virtualPorts)
			{
				if (virtualPorts.Contains(virtualPort))
				{
					virtualPorts.Remove(virtualPort);
				}
			}
		}
		#endregion
	}
}
