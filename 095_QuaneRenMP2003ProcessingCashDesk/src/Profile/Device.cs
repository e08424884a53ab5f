using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using QuaneRen.Devices;
using QuaneRen.Globals;
using QuaneRen.MP2003.CommonUnits.EntityBase;
using QuaneRen.MP2003.ProcessingCashDesk.Globals;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile
{
    /// <summary>
    /// Класс представляет устройство на кассе
    /// </summary>
    public class Device : IClonabeTo<Device>
    {
        private string deviceName;
        private string deviceFriendlyName;
        private Port devicePort;
        private DeviceType deviceType;
        private int idDevice;
        private Dictionary<Int32, String> parameters;
        private DeviceSubsystemCollection sybsystems = new DeviceSubsystemCollection();
        /// <summary>
        /// Shared by all instances and keyed by driver name only. It is accessed only under the
        /// lock in GetFriendlyName.
        /// </summary>
        private static Dictionary<string, string> deviceFriendlyNames = new Dictionary<string, string>();

        #region Constructs
        /// <summary>
        /// Создает экземпляр класса Device
        /// </summary>
        /// <param name="idDevice">id устройства</param>
        /// <param name="deviceName">имя драйвера</param>
        /// <param name="deviceType">тип устройства</param>
        /// <param name="devicePort">порт к которому подключено устройство</param>
        /// <param name="parameters">параметры устройства</param>
        /// <param name="sybsystems">Подсистемы в которых используется устройство</param>
        public Device(int idDevice, string deviceName, DeviceType deviceType, Port devicePort, Dictionary<Int32, String> parameters, ICollection<DeviceSubsystems> sybsystems)
        {
            this.idDevice = idDevice;
            this.deviceName = deviceName;
            this.deviceType = deviceType;
            this.devicePort = devicePort;
            // Resolved once at construction and not refreshed afterwards.
            deviceFriendlyName = GetFriendlyName(deviceName, deviceType);
            // The caller's dictionary is kept by reference rather than copied. Later writes
            // through SaveDeviceParameters are visible to whoever supplied it.
            if (parameters != null)
                this.parameters = parameters;
            else
                this.parameters = new Dictionary<int, string>();
            // AddRange is the List<T> method, so duplicates are not filtered as they are by
            // DeviceSubsystemCollection.Add. A null collection throws.
            this.sybsystems.AddRange(sybsystems);
        }

        /// <summary>
        /// Used only by Clone, which fills every field through CloneTo.
        /// </summary>
        private Device()
        {
        }

        /// <summary>
        /// Создает экземпляр класса Device
        /// </summary>
        /// <param name="idDevice">id устройства</param>
        /// <param name="deviceName">имя драйвера</param>
        /// <param name="deviceType">тип устройства</param>
        /// <param name="devicePort">порт к которому подключено устройство</param>
        public Device(int idDevice, string deviceName, DeviceType deviceType, Port devicePort)
        {
            this.idDevice = idDevice;
            this.deviceName = deviceName;
            this.deviceType = deviceType;
            this.devicePort = devicePort;
            deviceFriendlyName = GetFriendlyName(deviceName, deviceType);
            // A device built this way has no subsystems.
            parameters = new Dictionary<int, string>();
        }
        #endregion

        #region Public Props

        /// <summary>
        /// Получает имя драйвера
        /// </summary>
        public string DeviceName
        {
            get { return deviceName; }
        }


        public String DeviceFriendlyName
        {
            get { return deviceFriendlyName; }
        }

        /// <summary>
        /// Получает или оставляет порт к которому подключено устрайство
        /// </summary>
        public Port DevicePort
        {
            get { return devicePort; }
            set { devicePort = value; }
        }

        /// <summary>
        /// Получает тип устройства
        /// </summary>
        public DeviceType DeviceType
        {
            get { return deviceType; }
        }

        /// <summary>
        /// Получает id устройства
        /// </summary>
        public int IdDevice
        {
            get { return idDevice; }
        }

        /// <summary>
        /// Получает параметры устройства
        /// </summary>
        public Dictionary<Int32, String> Parameters
        {
            get { return parameters; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Сохраняет параметры устройства
        /// </summary>
        /// <param name="parametersForSave">Параметры устройства</param>
        public void SaveDeviceParameters(ICollection<Parameter> parametersForSave)
        {
            // Values are stored as text. BOOL is written as "True" or "False", and Int, IntEnum,
            // BYTE and WORD as decimal numbers. Any other type is not written and keeps its
            // previous value.
            foreach (Parameter parameter in parametersForSave)
                switch (parameter.Type)
                {
                    case Parameter.ParametrType.BOOL:
                        parameters[parameter.Key] = parameter.BoolVal.ToString();
                        break;
                    case Parameter.ParametrType.Int:
                    case Parameter.ParametrType.IntEnum:
                    case Parameter.ParametrType.BYTE:
                    case Parameter.ParametrType.WORD:
                        parameters[parameter.Key] = parameter.IntValue.ToString();
                        break;
                    case Parameter.ParametrType.STRING:
                    case Parameter.ParametrType.StringEnum:
                    case Parameter.ParametrType.DWORD:
                        parameters[parameter.Key] = parameter.StringValue;
                        break;
                }
        }

        /// <summary>
        /// Получает параметры устройства
        /// </summary>
        /// <param name="defaultParameters">Параметры по умолчанию</param>
        public Parameter[] GetDeviceParameters(Parameter[] defaultParameters)
        {
            // The defaults are cloned so the caller's array is not modified. A null entry stays
            // null at the same index. A null input gives an empty array.
            if (defaultParameters != null)
            {
                Parameter[] resultParameters = new Parameter[defaultParameters.Length];
                for (int i = 0; i < defaultParameters.Length; i++)
                    if (defaultParameters[i]!=null)
                        resultParameters[i] = ((Parameter)defaultParameters[i].Clone());
                foreach (Parameter parameter in resultParameters)
                {
                    if (parameter != null)
                        try
                        {
                            if (parameters.ContainsKey(parameter.Key))
                            {
                                // A stored null becomes an empty string; a list of strings keeps its
                                // text. BOOL is parsed from the "True"/"False" that SaveDeviceParameters
                                // writes, other types as int; text that does not parse leaves the
                                // default value in place.
                                if (parameter.Type == Parameter.ParametrType.STRING || parameter.Type == Parameter.ParametrType.DWORD
                                    || parameter.Type == Parameter.ParametrType.StringEnum)
                                {
                                    if (parameters[parameter.Key] == null)
                                        parameter.StringValue = string.Empty;
                                    else
                                        parameter.StringValue = parameters[parameter.Key];
                                }
                                else if (parameter.Type == Parameter.ParametrType.BOOL)
                                {
                                    bool bValue;
                                    if (bool.TryParse(parameters[parameter.Key], out bValue))
                                        parameter.BoolVal = bValue;
                                }
                                else
                                {
                                    int pValue;
                                    if (int.TryParse(parameters[parameter.Key], out pValue))
                                    {
                                        parameter.IntValue = pValue;
                                    }
                                }
                            }
                        }
                        catch (DeviceException e)
                        {
                            Log.Write(e, this);
                        }
                        catch (ParameterException e)
                        {
                             Log.Write(e, this);
                        }
                }
                return resultParameters;
            }
            return new Parameter[0];
        }
        #endregion

        /// <summary>
        /// Получае подсистемы с которыми связанно устройство
        /// </summary>
        public DeviceSubsystemCollection Sybsystems
        {
            get { return sybsystems; }
        }

        private static String GetFriendlyName(String deviceName, DeviceType deviceType)
        {
            // The lock also covers the check-then-add below. Without it, two threads could try to
            // add the same key and Add would throw.
            lock (deviceFriendlyNames)
            {
                // For printers the name itself is the friendly name; no lookup is done and nothing
                // is cached.
                if (deviceType == DeviceType.PRINTER)
                    return deviceName;
                if (deviceFriendlyNames.ContainsKey(deviceName))
                    return deviceFriendlyNames[deviceName];
                else
                {
                    // If the lookup fails, the empty string is cached. Later devices with the same
                    // driver name get it without a retry.
                    String driverFriendlyName = string.Empty;
                    try
                    {
                        driverFriendlyName = DeviceInfo.GetDevice(deviceType, deviceName).DeviceDriver.DeviceFriendlyName;
                    }
                    catch (DeviceException e)
                    {
                        Log.Write(e);
                    }
                    deviceFriendlyNames.Add(deviceName, driverFriendlyName);
                    return driverFriendlyName;
                }
            }
        }

        #region Equalitis
        /// <summary>
        /// Compares2 Devices
        /// </summary>
        /// <param name="d1">First device</param>
        /// <param name="d2">Second device</param>
        public static Boolean operator ==(Device d1, Device d2)
        {
            // Equality uses idDevice only. For example, all Windows printers from GetWinPrinters
            // have id -1 and compare equal.
            if (ReferenceEquals(d1, null) || ReferenceEquals(d2, null))
                return ReferenceEquals(d1, d2);
            return (d1.Equals(d2));
        }

        /// <summary>
        /// Compares2 Devices
        /// </summary>
        /// <param name="d1">First device</param>
        /// <param name="d2">Second device</param>
        public static Boolean operator !=(Device d1, Device d2)
        {
            return !(d1 == d2);
        }

        /// <summary>
        /// Compares2 Devices
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is Device))
                return false;
            return (Equals((Device)obj));
        }

        /// <summary>
        /// Hash Code.
        /// </summary>
        public override int GetHashCode()
        {
            // Must stay consistent with Equals, which compares idDevice alone.
            return idDevice;
        }

        /// <summary>
        /// Compares2 Devices
        /// </summary>
        public Boolean Equals(Device obj)
        {
            if (ReferenceEquals(obj, null))
                return false;
            if (!this.idDevice.Equals(obj.idDevice))
                return false;
            return true;
        }
        #endregion

        public void CloneTo(Device target)
        {
            target.deviceName = this.deviceName;
            target.deviceFriendlyName = this.deviceFriendlyName;
            target.devicePort = this.devicePort;
            target.deviceType = this.deviceType;
            target.idDevice = this.idDevice;
            // Parameters and subsystems are copied into new containers, so edits to the clone do
            // not reach the source. The removed-items history is not carried over.
            target.parameters = new Dictionary<Int32, String>();
            foreach (Int32 key in parameters.Keys)
                target.parameters.Add(key, parameters[key]);
            target.sybsystems = new DeviceSubsystemCollection();
            target.sybsystems.AddRange(sybsystems);
        }

        public Device Clone()
        {
            Device result = new Device();
            CloneTo(result);
            return result;
        }
    }
}
