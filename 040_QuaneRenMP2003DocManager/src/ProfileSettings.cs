using System;
using System.Collections.Generic;
using System.Text;
using QuaneRen.Devices;
using QuaneRen.Globals;

namespace QuaneRen.MP2003.DocManager
{
	/// <summary>
	/// Подсистемы, к которым привязываются устройства
	/// </summary>
	public enum SubsystemType
	{
		DataTerminals,
		Package,
		Receive,
		Product
	}

	/// <summary>
	/// Устройство профиля: драйвер и порт
	/// </summary>
	public class Device
	{
		private int deviceID;
		private Port port;
		private DeviceType deviceType;
		private IDevice deviceDriver;

		public Device(int deviceID, Port port, DeviceInfo deviceInfo)
		{
			this.deviceID = deviceID;
			this.port = port;
			this.deviceType = deviceInfo.DeviceType;
			this.deviceDriver = deviceInfo.DeviceDriver;
		}

		public int DeviceID
		{
			get { return deviceID; }
		}

		public Port Port
		{
			get { return port; }
			set { port = value; }
		}

		public DeviceType DeviceType
		{
			get { return deviceType; }
		}

		public IDevice DeviceDriver
		{
			get { return deviceDriver; }
		}

		public override string ToString()
		{
			return deviceDriver.DeviceFriendlyName;
		}
	}

	/// <summary>
	/// Подсистема и её устройства
	/// </summary>
	public class Subsystem
	{
		private SubsystemType subsystemType;
		private List<Device> devices = new List<Device>();

		public Subsystem(SubsystemType subsystemType)
		{
			this.subsystemType = subsystemType;
		}

		public SubsystemType SubsystemType
		{
			get { return subsystemType; }
		}

		public List<Device> Devices
		{
			get { return devices; }
		}
	}

	/// <summary>
	/// Профиль устройств рабочего места. Хранится в файле настроек, по строке на устройство:
	/// подсистемы|ID|тип|драйвер|тип порта|номер порта|адрес|ключ=значение;...
	/// </summary>
	public sealed class ProfileSettings
	{
		private const string profileKey = "DeviceProfile";

		private static ProfileSettings profileSettings = new ProfileSettings();
		private static int lastDeviceID;

		private List<Subsystem> subsystems = new List<Subsystem>();

		private ProfileSettings()
		{
			CreateSubsystems();
		}

		public static ProfileSettings GetUniqueInstance()
		{
			return profileSettings;
		}

		public List<Subsystem> Subsystems
		{
			get { return subsystems; }
		}

		public Subsystem GetSubsystem(SubsystemType subsystemType)
		{
			foreach (Subsystem subsystem in subsystems)
				if (subsystem.SubsystemType == subsystemType)
					return subsystem;
			return null;
		}

		public static int GetNextDeviceID()
		{
			return ++lastDeviceID;
		}

		/// <summary>
		/// Читает профиль заново; устройство без драйвера в каталоге программы пропускается с записью в лог
		/// </summary>
		public void LoadProfile()
		{
			CreateSubsystems();
			lastDeviceID = 0;

			string profile = FileSettings.GetString(profileKey, "");
			foreach (string line in profile.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
			{
				try
				{
					string[] fields = line.Split('|');
					DeviceType deviceType = (DeviceType)Enum.Parse(typeof(DeviceType), fields[2]);
					DeviceInfo deviceInfo = DeviceInfo.GetDevice(deviceType, fields[3]);
					if (deviceInfo.DeviceDriver == null)
						throw new Exception(fields[3]);

					Port port = new Port((PortType)Enum.Parse(typeof(PortType), fields[4]), Convert.ToInt32(fields[5]), fields[6]);
					Device device = new Device(Convert.ToInt32(fields[1]), port, deviceInfo);
					LoadParameters(device.DeviceDriver, fields[7]);
					lastDeviceID = Math.Max(lastDeviceID, device.DeviceID);

					foreach (string subsystemName in fields[0].Split(','))
						GetSubsystem((SubsystemType)Enum.Parse(typeof(SubsystemType), subsystemName)).Devices.Add(device);
				}
				catch (Exception error)
				{
					Log.Write(error);
				}
			}
		}

		public void SaveProfile()
		{
			List<Device> saved = new List<Device>();
			StringBuilder profile = new StringBuilder();
			foreach (Subsystem subsystem in subsystems)
			{
				foreach (Device device in subsystem.Devices)
				{
					if (saved.Contains(device))
						continue;
					saved.Add(device);

					List<string> subsystemNames = new List<string>();
					foreach (Subsystem owner in subsystems)
						if (owner.Devices.Contains(device))
							subsystemNames.Add(owner.SubsystemType.ToString());

					profile.AppendFormat("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}\n",
						string.Join(",", subsystemNames.ToArray()), device.DeviceID, device.DeviceType,
						device.DeviceDriver.DeviceName, device.Port.Type, device.Port.Number,
						device.Port.IPAddress, SaveParameters(device.DeviceDriver));
				}
			}
			FileSettings.SetParameter(profileKey, profile.ToString());
		}

		private void CreateSubsystems()
		{
			subsystems.Clear();
			foreach (SubsystemType subsystemType in Enum.GetValues(typeof(SubsystemType)))
				subsystems.Add(new Subsystem(subsystemType));
		}

		private static string SaveParameters(IDevice driver)
		{
			StringBuilder values = new StringBuilder();
			foreach (Parameter parameter in driver.Parameters)
				values.AppendFormat("{0}={1};", parameter.Key, parameter);
			return values.ToString();
		}

		private static void LoadParameters(IDevice driver, string values)
		{
			Parameter[] parameters = driver.Parameters;
			foreach (string pair in values.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] keyValue = pair.Split(new char[] { '=' }, 2);
				foreach (Parameter parameter in parameters)
				{
					if (parameter.Key.ToString() != keyValue[0])
						continue;
					// A value the driver no longer accepts leaves its default in place
					try
					{
						SetValue(parameter, keyValue[1]);
					}
					catch (ParameterException error)
					{
						Log.Write(error);
					}
				}
			}
			driver.Parameters = parameters;
		}

		private static void SetValue(Parameter parameter, string value)
		{
			if (parameter.Type == Parameter.ParametrType.Boolean)
				parameter.BoolVal = Convert.ToBoolean(value);
			else if (parameter.Type == Parameter.ParametrType.Int || parameter.Type == Parameter.ParametrType.IntEnum)
				parameter.IntValue = Convert.ToInt32(value);
			else
				parameter.StringValue = value;
		}
	}
}
