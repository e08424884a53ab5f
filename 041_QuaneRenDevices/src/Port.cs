/*
 * Describes a device connection as an immutable value made of a port type, a number and an
 * optional IP address. Every constructor stores its arguments and then calls Check, which throws
 * ArgumentException when the number or address does not suit the type. ToString turns the value
 * into a device name, and for serial types that name depends on the operating system. Equality
 * compares all three fields, while the hash uses only the type and the number.
 */
using System;

namespace QuaneRen.Devices
{
	[Serializable]
	public struct Port
	{
		private int number;
		private PortType type;
		private string ipAddress;

		/// <summary>
		/// Passes number 0, so this throws for VIRTUAL, ETHERNET, UDP, LPT and, outside Unix, COM.
		/// It fits types that need no number, such as KEYBOARD or USB.
		/// </summary>
		public Port(PortType type)
		{
			this.type = type;
			number = 0;
			ipAddress = "";
			Check(type, 0, "");
		}

		public Port(PortType type, int number, string ipAddress)
		{
			this.type = type;
			this.number = number;
			this.ipAddress = ipAddress;
			Check(type, number, ipAddress);
		}
		
		/// <summary>
		/// The empty address fails Check only for ETHERNET; UDP accepts it.
		/// </summary>
		public Port(PortType type, int number)
		{
			this.type = type;
			this.number = number;
			ipAddress = "";
			Check(type, number, "");
		}

		public int Number
		{
			get
			{
				return number;
			}
		}

		public PortType Type
		{
			get
			{
				return type;
			}
		}

		public string IPAddress
		{
			get
			{
				return ipAddress;
			}
		}

		/// <summary>
		/// Types with no case here, such as None or Custom, give an empty string.
		/// </summary>
		public override string ToString()
		{
			string result = "";

			switch (type)
			{
				case PortType.COM:
				case PortType.VirtualCom:
				case PortType.RawSerial:
					// Number 0 on Unix gives "/dev/ttyS0", while number 3 on Windows gives "COM3".
					result = Environment.OSVersion.Platform == PlatformID.Unix
						? "/dev/ttyS" + Number
						: "COM" + Number;
					break;
				case PortType.COMAdapter:
					result = Environment.OSVersion.Platform == PlatformID.Unix
						? "/dev/ttyUSB" + Number
						: "COM" + Number;
					break;
				case PortType.LPT:
					result = "LPT" + Number;
					break;
				case PortType.KEYBOARD:
					result = CultureStrings.Keyboard;
					break;
				case PortType.ETHERNET:
				case PortType.UDP:
					// An address A with number 502 gives "A:502".
					result = string.Format("{0}:{1}", IPAddress, Number);
					break;
				case PortType.VIRTUAL:
					result = CultureStrings.VirtualPort;
					break;
				case PortType.USB:
					result = "USB";
					break;
			}

			return result;
		}

		public bool Equals(Port obj)
		{
			if (!number.Equals(obj.number))
				return false;

			if (!type.Equals(obj.type))
				return false;

			// object.Equals treats two null addresses as equal, and a null against a non-null as
			// unequal.
			if (!object.Equals(ipAddress, obj.ipAddress))
				return false;

			return true;
		}

		public static bool operator ==(Port p1, Port p2)
		{
			return p1.Equals(p2);
		}

		public static bool operator !=(Port p1, Port p2)
		{
			return !(p1 == p2);
		}

		public override bool Equals(Object obj)
		{
			if (obj == null || !(obj is Port))
				return false;

			else
				return Equals((Port)obj);
		}
		
		public override int GetHashCode()
		{
			// The address is left out, so ports that differ only by address share a hash, which
			// still agrees with Equals. LPT number 1 hashes the string "LPT1".
			return (type.ToString() + number).GetHashCode();
		}

		private static void Check(PortType type, int number, string ipAddress)
		{
			switch (type)
			{
				case PortType.VIRTUAL:
					if (number < 1)
					{
						throw new ArgumentException("Задан некорректный номер устройства для виртуального порта");
					}
					break;
				case PortType.ETHERNET:
					if (number < 1)
					{
						throw new ArgumentException("Задан некорректный номер сетевого порта");
					}
					// An address made only of spaces counts as missing.
					if (ipAddress.Trim().Length == 0)
					{
						throw new ArgumentException("IP-адрес не указан");
					}
					break;
				case PortType.COM:
					// Unix numbers ttyS devices from 0, while Windows numbers COM ports from 1.
					if (number < (Environment.OSVersion.Platform == PlatformID.Unix ? 0 : 1))
					{
						throw new ArgumentException("Задан некорректный номер СОМ-порта");
					}
					break;
				case PortType.COMAdapter:
				case PortType.VirtualCom:
				case PortType.RawSerial:
					if (number < 0)
					{
						throw new ArgumentException("Задан некорректный номер порта COM-адаптера");
					}
					break;
				case PortType.LPT:
					if (number < 1 || number > 2)
					{
						throw new ArgumentException("Задан некорректный номер LPT-порта");
					}
					break;
				case PortType.UDP:
					if (number < 1)
					{
						throw new ArgumentException("Задан некорректный номер сетевого порта");
					}
					break;
				case PortType.KEYBOARD:
				case PortType.USB:
				case PortType.None:
				case PortType.WinGraph:
				case PortType.External:
				case PortType.SAP:
				case PortType.Custom:
				case PortType.LinuxFile:
					break;
				// Any type not listed above, including integers cast to PortType outside its
				// defined values, is rejected.
				default:
					throw new ArgumentException("Задан некорректный тип порта");
			}
		}
	}
}
