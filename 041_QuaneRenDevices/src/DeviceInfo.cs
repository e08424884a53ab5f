/*
 * Pairs a DeviceType with a driver object and finds drivers by scanning assemblies at run time.
 * GetDrivers loads every .dll in the application's base directory and instantiates each exported
 * type that implements the interface GetInterfaceName picks for the device type. It records each
 * such type under the driver's DeviceName in a shared static cache. GetDriver tries that cache
 * first and falls back to a full scan, while GetDevices and GetDevice wrap results in DeviceInfo
 * instances. DeviceTypeDescription maps a type to a localized label from CultureStrings.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.IO;

namespace QuaneRen.Devices
{
    /// <summary>
    /// Класс,описывающий устройство в системе
    /// </summary>
    public class DeviceInfo
    {
        /// <summary>
        /// Per device type, a Hashtable from DeviceName to the driver's Type; filled only by
        /// GetDrivers and read by GetDriver, both times under a lock on this dictionary.
        /// </summary>
        static Dictionary<DeviceType, Hashtable> cachedComponents;
        static DeviceInfo()
        { 
            cachedComponents = new Dictionary<DeviceType,Hashtable>();
        }

        /// <summary>
        /// Set once in the constructor and exposed read-only through the two properties below.
        /// </summary>
        DeviceType deviceType;
        IDevice deviceDriver;

        /// <summary>
        /// Private, so instances come only from GetDevices and GetDevice.
        /// </summary>
        private DeviceInfo(DeviceType deviceType, IDevice deviceDriver)
        {
            this.deviceType = deviceType;
            this.deviceDriver = deviceDriver;
        }

        /// <summary>
        /// возвращает тип устройства
        /// </summary>
        public DeviceType DeviceType
        {
            get
            {
                return this.deviceType;
            }
        }

        /// <summary>
        /// Возвращает драйвер устройства
        /// </summary>
        public IDevice DeviceDriver
        {
            get 
            {
                return this.deviceDriver;
            }
        }

        /// <summary>
        /// Возвращает описание типа устройства
        /// </summary>
        public static string DeviceTypeDescription(DeviceType deviceType)
        {
            // Starts from the enum name, so a type without a case below is described by that name;
            // KeyBoard uses the plural Keyboards string, not Keyboard.
            string str = deviceType.ToString();
            switch (deviceType)
            {
                case DeviceType.BankTerminal:
                    str = CultureStrings.BankTerminals;
                    break;

                case DeviceType.BarCodeScaner:
                    str = CultureStrings.BarCodeScaners;
                    break;

                case DeviceType.CardReader:
                    str = CultureStrings.CardReaders;
                    break;

                case DeviceType.ProximityReader:
                    str = CultureStrings.ProximityReaders;
                    break;

                case DeviceType.TMReader:
                    str = CultureStrings.TMReaders;
                    break;

                case DeviceType.FiscalPrinter:
                    str = CultureStrings.FiscalPrinters;
                    break;

                case DeviceType.KeyBoard:
                    str = CultureStrings.Keyboards;
                    break;

                case DeviceType.InputScale:
                    str = CultureStrings.InputScales;
                    break;

                case DeviceType.LabelPrintScale:
                    str = CultureStrings.LabelPrintScales;
                    break;

                case DeviceType.DataTerminal:
                    str = CultureStrings.DataTerminal;
                    break;

                case DeviceType.Tarifficator:
                    str = CultureStrings.Tarifficator;
                    break;

                case DeviceType.KioskServer:
                    str = CultureStrings.KioskServer;
                    break;

                case DeviceType.Indicator:
                    str = CultureStrings.Indicator;
                    break;

                case DeviceType.GateDevice:
                    str = CultureStrings.GateDevice;
                    break;

                case DeviceType.CompositeDevice:
                    str = CultureStrings.CompositeDevice;
                    break;

                case DeviceType.RemoteDevice:
                    str = CultureStrings.RemouteDevice;
                    break;
            }
            return str;
        }

        /// <summary>
        /// Возвращает устройства заданного типа
        /// </summary>
        /// <param name="deviceType">Тип устройства</param>
        /// <returns>Массив найденных устройств</returns>
        public static DeviceInfo[] GetDevices(DeviceType deviceType)
        {
            List<DeviceInfo> devs = new List<DeviceInfo>();
            // Every call rescans the directory, so each DeviceInfo holds a freshly created driver
            // object.
            IDevice[] drivers = GetDrivers(deviceType);
            foreach (IDevice d in drivers)
                devs.Add(new DeviceInfo(deviceType, d));
            return devs.ToArray();
        }

        /// <summary>
        /// Возвращает конкретное устройство
        /// </summary>
        /// <param name="deviceType">Тип устройства</param>
        /// <param name="deviceName">Имя драйвера устройства</param>
        /// <returns>Описание устройства</returns>
        public static DeviceInfo GetDevice(DeviceType deviceType, string deviceName)
        {
            return new DeviceInfo(deviceType, GetDriver(deviceType, deviceName));
        }

        /// <summary>
        /// Возвращает драйверы устройств заданного типа
        /// </summary>
        /// <param name="deviceType">Тип устройства</param>
        /// <returns>Драйвера устройств</returns>
        public static IDevice[] GetDrivers(DeviceType deviceType)
        {
            string intefaceName = GetInterfaceName(deviceType);
            List<IDevice> drivers = new List<IDevice>();
            // GetFiles with a pattern alone searches only the top directory, so DLLs in subfolders
            // are not found.
            DirectoryInfo di = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            FileInfo[] dlls = di.GetFiles("*.dll");
            foreach (FileInfo f in dlls)
            {
                try
                {
                    // An assembly that fails to load or list its types is skipped by the outer
                    // catch, and a type that fails to construct by the inner one, so one bad DLL
                    // does not stop the scan.
                    Assembly asm = Assembly.LoadFile(f.FullName);
                    Type[] types = asm.GetExportedTypes();
                    foreach (Type t in types)
                    {
                        try
                        {
                            // The interface is looked up by its simple name, as returned by
                            // GetInterfaceName.
                            object o = t.GetInterface(intefaceName);
                            if (o != null)
                            {
                                // Needs a public parameterless constructor; a type without one
                                // throws and is skipped by the inner catch.
                                object driver = Activator.CreateInstance(t);
                                // A type implementing ICompositeDevice is left out of every other
                                // device type's list and appears only when CompositeDevice is
                                // requested.
                                if ((deviceType != DeviceType.CompositeDevice)&&driver is CompositeDevice.ICompositeDevice)
                                    continue;
                                IDevice d = driver as IDevice;
                                if (d != null)
                                {
                                    drivers.Add(d);
                                    lock(cachedComponents)
                                    {
                                        if (!cachedComponents.ContainsKey(deviceType))
                                        {
                                            cachedComponents.Add(deviceType, new Hashtable());
                                        }
                                        Hashtable components = cachedComponents[deviceType];
                                        // Only the first type found for a DeviceName is cached;
                                        // later drivers with the same name still appear in the
                                        // returned array, but a cache hit in GetDriver creates the
                                        // first one.
                                        if (!components.ContainsKey(d.DeviceName))
                                        {
                                            components[d.DeviceName] = t;
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception){}
                    }
                }
                catch (Exception){}
            }

            return drivers.ToArray();
        }

        /// <summary>
        /// Возвращает драйвер заданного устройства
        /// </summary>
        /// <param name="deviceType">Тип устройства</param>
        /// <param name="deviceName">Имя устройства</param>
        /// <returns>Драйвер устройства</returns>
        public static IDevice GetDriver(DeviceType deviceType, string deviceName)
        {
            // A hit needs the exact name as key, since a default Hashtable compares strings
            // case-sensitively, and it returns a new instance of the cached type.
            lock (cachedComponents)
            {
                if (cachedComponents.ContainsKey(deviceType))
                {
                    Hashtable components = cachedComponents[deviceType];
                    if (components.ContainsKey(deviceName))
                    {
                        return (IDevice)Activator.CreateInstance((Type)components[deviceName]);
                    }
                }
            }
            // On a miss the directory is rescanned, which also fills the cache, and names are
            // compared ignoring case. Example: a name differing from the driver's DeviceName only
            // in letter case misses the cache on every call but still matches here.
            IDevice[] drivers = GetDrivers(deviceType);
            foreach (IDevice d in drivers)
            {
                if (String.Compare(deviceName, d.DeviceName, true) == 0)
                {
                    return d;
                }
            }
            // Reached when no scanned driver matches; the name and type fill the DriverNotFound
            // format.
            throw new DeviceException( String.Format(CultureStrings.DriverNotFound, deviceName, deviceType));
        }

        private static string GetInterfaceName(DeviceType deviceType)
        {
            // Returns only the interface's Name, which GetDrivers passes to Type.GetInterface;
            // unlisted device types get an empty string.
            switch (deviceType)
            {
                case DeviceType.InputScale:
                    return typeof(Scales.IScaleInput).Name;
                case DeviceType.LabelPrintScale:
                    return typeof(Scales.ILabelPrintScale).Name;
                case DeviceType.BankTerminal:
                    return typeof(BankTerminals.IBankTerminal).Name;
                case DeviceType.BarCodeScaner:
                    return typeof(InputDevices.BarcodeScaners.IBarcodeScaner).Name;
                case DeviceType.CardReader:
                    return typeof(InputDevices.CardReaders.ICardReader).Name;
                case DeviceType.FiscalPrinter:
                    return typeof(Printers.IFiscalPrinter).Name;
                case DeviceType.TMReader:
                    return typeof(InputDevices.TMKeyReaders.ITMKeyReader).Name;
                case DeviceType.KeyBoard:
                    return typeof(InputDevices.Keyboards.IKeyboard).Name;
                case DeviceType.ProximityReader:
                    return typeof(InputDevices.ProximityReaders.IProximityReader).Name;
                case DeviceType.DataTerminal:
                    return typeof(DataTerminals.IDataTerminal).Name;
                case DeviceType.Tarifficator:
                    return typeof(Tarifficators.ITarifficator).Name;
                case DeviceType.KioskServer:
                    return typeof(Kiosks.IKioskServer).Name;
                case DeviceType.Indicator:
                    return typeof(OutputDevices.IIndicator).Name;
                case DeviceType.GateDevice:
                    return typeof(ActionDevices.IGateDevice).Name;
                case DeviceType.CompositeDevice:
                    return typeof(CompositeDevice.ICompositeDevice).Name;
                case DeviceType.RemoteDevice:
                    return typeof(InputDevices.RemoteDevices.IRemoteDevice).Name;
                default:
                    return "";
            }
        }
    }
}
