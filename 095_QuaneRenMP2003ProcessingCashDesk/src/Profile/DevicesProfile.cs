/*
 * Holds the devices of one cash desk profile and answers which devices serve a given subsystem.
 * For each subsystem, GetDevices matches either on device type or on each device's own subsystem
 * list, and it builds a new array in collection order on every call. Clone copies each device
 * through Device.Clone, so the copy can be changed without touching this profile.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using QuaneRen.Devices;
using QuaneRen.MP2003.CommonUnits.EntityBase;
using QuaneRen.MP2003.ProcessingCashDesk.Globals;

namespace QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile
{
    /// <summary>
    /// Представляет набор устройств профиля кассы
    /// </summary>
    public class DevicesProfile : IClonabeTo<DevicesProfile>
    {
        private int localProfileId;
        private DeviceCollection devices = new DeviceCollection();


        #region Constructors
        /// <summary>
        /// AddRange throws on a null collection; the devices themselves are kept by reference, not
        /// copied.
        /// </summary>
        public DevicesProfile(int localProfileId, ICollection<Device> devices)
        {
            this.devices.AddRange(devices);
            this.localProfileId = localProfileId;
        }

        private DevicesProfile()
        {

        }
        #endregion

        #region Public Props
        /// <summary>
        /// This is the live collection: devices added or removed here change what GetDevices
        /// returns, and removals are recorded in its RemovedItems.
        /// </summary>
        public DeviceCollection Devices
        {
            get { return devices; }
        }
        #endregion


        #region Public Methods
        /// <summary>
        /// Получает список устройств  по подсистеме
        /// </summary>
        /// <param name="subsystem">Подсистема</param>
        public Device[] GetDevices(DeviceSubsystems subsystem)
        {
            List<Device> resultDevices = new List<Device>();
            // Some subsystems select devices by device type; the others (those DeviceManager asks
            // for, such as PrimaryPrinter) by each device's own subsystem list.
            switch (subsystem)
            {
                case DeviceSubsystems.BCRFISCALREGISTRATOR:
                    resultDevices.AddRange(GetDevicesFromBase(subsystem));
                    break;
                case DeviceSubsystems.BAROCDERREADER:
                    resultDevices.AddRange(GetDevicesFromBase(subsystem));
                    break;
                case DeviceSubsystems.CUSTOMERDISPLAY:
                    resultDevices.AddRange(GetDevicesByType(DeviceType.CUSTOMERDISPLAY));
                    break;
                // Fiscal printing takes both kinds of fiscal registrator, the default ones first
                // and then the BCR ones, each group in collection order.
                case DeviceSubsystems.FP:
                    resultDevices.AddRange(GetDevicesByType(DeviceType.DEFAULTFISKALREGISTRATOR));
                    resultDevices.AddRange(GetDevicesByType(DeviceType.BCRFISCALREGISTRATOR));
                    break;
                case DeviceSubsystems.BARCODEREADER:
                    resultDevices.AddRange(GetDevicesByType(DeviceType.BarCodeScaner));
                    break;
                case DeviceSubsystems.CBR:
                    resultDevices.AddRange(GetDevicesFromBase(subsystem));
                    break;
                case DeviceSubsystems.PRINTER:
                    resultDevices.AddRange(GetDevicesFromBase(subsystem));
                    break;
                case DeviceSubsystems.INDICATIONDEVICE:
                    resultDevices.AddRange(GetDevicesFromBase(subsystem));
                    break;
                case DeviceSubsystems.INPUTDEVICE:
                    resultDevices.AddRange(GetDevicesFromBase(subsystem));
                    break;
                case DeviceSubsystems.SITEBOX:
                    resultDevices.AddRange(GetDevicesFromBase(subsystem));
                    break;
                case DeviceSubsystems.OPERATORPASSWORDDEVICE:
                    resultDevices.AddRange(GetDevicesByType(DeviceType.PASSWORDREADER));
                    break;
                default:
                    resultDevices.AddRange(GetDevicesFromBase(subsystem));
                    break;

            }
            return resultDevices.ToArray();
        }
        #endregion

        /// <summary>
        /// Builds one Device for each printer installed in Windows, each with id -1, a Windows
        /// port, and empty parameters and subsystems. For the PRINTER type, Device uses the printer
        /// name as the friendly name. The result is not added to any profile.
        /// </summary>
        public static Device[] GetWinPrinters()
        {
            List<Device> result = new List<Device>();
            foreach (String printerName in PrinterSettings.InstalledPrinters)
            {
                Dictionary<int, string> parameters = new Dictionary<int, string>();
                DeviceSubsystems[] subsystems = new DeviceSubsystems[0];
                result.Add(new Device(-1, printerName, DeviceType.PRINTER, new Port(PortType.WINDOWS), parameters, subsystems));
            }
            return result.ToArray();
        }

        public int LocalProfileId
        {
            get { return localProfileId; }
        }

        #region Private Methods

        /// <summary>
        /// Matches the exact type only and returns an empty array when no device has that type.
        /// </summary>
        private Device[] GetDevicesByType(DeviceType deviceType)
        {
            List<Device> resultDevices = new List<Device>();
            foreach (Device device in Devices)
            {
                if (device.DeviceType == deviceType)
                    resultDevices.Add(device);
            }
            return resultDevices.ToArray();
        }

        /// <summary>
        /// Uses each device's Sybsystems list, so a device appears here only if that subsystem was
        /// added to it.
        /// </summary>
        private Device[] GetDevicesFromBase(DeviceSubsystems subsystem)
        {
            List<Device> resultDevices = new List<Device>();
            foreach (Device device in Devices)
            {
                if (device.Sybsystems.Contains(subsystem))
                    resultDevices.Add(device);
            }
            return resultDevices.ToArray();
        }
        #endregion

        public void CloneTo(DevicesProfile target)
        {
            // A new collection is made, so the target starts with an empty RemovedItems list and
            // shares no device objects with this profile.
            target.devices = new DeviceCollection();
            foreach (Device device in devices)
            {
                target.devices.Add(device.Clone());
            }
            target.localProfileId = localProfileId;
        }

        public DevicesProfile Clone()
        {
            // The private constructor leaves the fields unset, and CloneTo fills all of them.
            DevicesProfile result = new DevicesProfile();
            CloneTo(result);
            return result;
        }
    }
}
