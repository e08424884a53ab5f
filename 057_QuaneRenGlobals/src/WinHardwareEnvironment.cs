/*
 * Collects hardware identifiers and port names for the current machine. MAC addresses come from
 * WMI on Windows or from /sys/class/net on Unix, and CPU IDs and USB storage IDs come from WMI.
 * ROM device addresses come from 1-Wire adapters polled on USB ports 1 to 20. Most lookups catch
 * failures and log them as warnings, so callers get partial or empty arrays instead of exceptions.
 * GetUsbDeviceIDs has no such handling and lets WMI and parse errors reach the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;


namespace QuaneRen.Globals
{
    /// <summary>
    /// Summary description for HardwareEnvironment.
    /// </summary>
    public class WinHardwareEnvironment : IHardwareEnvironment
    {
        public WinHardwareEnvironment()
        {
            
        }

        public string[] MACAddresses
        {
            get
            {
                String MACAddress = String.Empty;
                List<string> resultList = new List<string>();
                if (System.Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    // No WMI here: each interface's address from /sys/class/net, in the WMI form.
                    string[] netDirs = Directory.Exists("/sys/class/net") ? Directory.GetDirectories("/sys/class/net") : new string[0];
                    // Sorting the interface directories gives a stable order, which
                    // FirstMACAddress relies on to return the same address on every call.
                    Array.Sort(netDirs);
                    foreach (string netDir in netDirs)
                    {
                        // Addresses are normalized to 12 uppercase hex digits without colons, e.g.
                        // 00:1a:2b:3c:4d:5e becomes 001A2B3C4D5E. Anything of another length, the
                        // all-zero address and the excluded value are skipped.
                        string str = File.Exists(netDir + "/address") ? File.ReadAllText(netDir + "/address").Trim().Replace(":", String.Empty).ToUpper() : "";
                        if (str.Length == 12 && str != "000000000000" && str != "005345000000")
                            resultList.Add(str);
                    }
                    return resultList.ToArray();
                }
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                try
                {
                    using (ManagementObjectCollection moc = mc.GetInstances())
                    {
                        foreach (ManagementObject mo in moc)
                        {
                            // A failure on one adapter is logged and the loop goes on with the
                            // next one; the finally releases each WMI object whether or not it
                            // matched.
                            try
                            {
                                //fix for Windows2000 MS bug
                                if ((bool)mo["IPEnabled"] == true)
                                {
                                    // Windows entries keep WMI's case and only lose their colons;
                                    // unlike the Unix branch, no length or all-zero check is made.
                                    String str = mo["MacAddress"].ToString().Replace(":", String.Empty);
                                    //MAC
                                    if (str != "005345000000")
                                    {
                                        resultList.Add(str);
                                    }

                                }
                            }
                            catch (Exception ex)
                            {
                                Log.Write(ex, Log.MessageType.Warning, null);
                            }
                            finally
                            {
                                mo.Dispose();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(ex, Log.MessageType.Warning, null);

                }
                finally
                {
                    mc.Dispose();

                }
                // If the WMI query itself fails, the addresses collected so far are returned.
                return resultList.ToArray();
            }
        }

        public string FirstMACAddress
        {
            get
            {
                // Re-runs the whole MACAddresses query on every read; an empty result gives
                // String.Empty.
                string[] macs = this.MACAddresses;
                if (macs.GetLength(0) > 0)
                {
                    return macs[0];
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// Опрашивает USBHub на наличие ROM устройств
        /// </summary>
        /// <returns></returns>
        public string[] ROMDeviceAddresses
        {
            get
            {
                

                List<string> resultList = new List<string>();

                // Tries each adapter port in turn, 1 to USBHubCount. A port whose setup or search
                // throws is skipped by the catch.
                for (int usbHubNum = 1; usbHubNum <= this.USBHubCount; usbHubNum++)
                {
                    com.dalsemi.onewire.adapter.DSPortAdapter portAdapter = null;
                    try
                    {
                        portAdapter = com.dalsemi.onewire.OneWireAccessProvider.getAdapter("{DS9490}", "USB" + usbHubNum.ToString());
                        // Exclusive use is taken before the speed and search calls. The finally
                        // frees the port and ends exclusive use for every adapter obtained,
                        // including after continue or an exception.
                        portAdapter.beginExclusive(true);
                        portAdapter.setSpeed(com.dalsemi.onewire.adapter.DSPortAdapter.SPEED_REGULAR);
                        portAdapter.targetAllFamilies();
                        // Only the first device found on each adapter is examined; further devices
                        // on the same port are not looked at.
                        com.dalsemi.onewire.container.OneWireContainer ROMDevice =
                            portAdapter.getFirstDeviceContainer();
                        if (ROMDevice == null)
                        {
                            continue;
                        }

                        String romDeviceName = ROMDevice.getName().ToUpper();

                        //DevKey or IButton
                        if ((romDeviceName != "DS1990A") && (romDeviceName != "DS1992"))
                        {
                            continue;
                        }

                        String ROMAddress = ROMDevice.getAddressAsString().ToUpper();

                        // The same address seen on two ports is listed once.
                        if (resultList.Contains(ROMAddress))
                        {
                            continue;
                        }

                        resultList.Add(ROMAddress);
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    finally
                    {
                        if (portAdapter != null)
                        {
                            portAdapter.freePort();
                            portAdapter.endExclusive();
                        }
                    }

                }
                //возвращаем как есть, без распарсивания
                return resultList.ToArray();
            }

        }

        /// <summary>
        /// On Windows, port numbers above 9 get the device-path prefix, e.g. 12 gives \\.\COM12
        /// while 3 gives COM3. On Unix the number maps to /dev/ttyS, e.g. 0 gives /dev/ttyS0.
        /// </summary>
        public string GetFullComPortName(int portNum)
        {
            if (System.Environment.OSVersion.Platform == PlatformID.Unix)
            {
                return "/dev/ttyS" + portNum.ToString();
            }

            if (portNum > 9)
            {
                return @"\\.\" + "COM" + portNum.ToString();
            }
            else
            {
                return "COM" + portNum.ToString();
            }
        }

        /// <summary>
        /// Same Windows names as GetFullComPortName; only the Unix device differs, /dev/ttyUSB
        /// followed by the number.
        /// </summary>
        public string GetFullComPortNameAdapter(int portNum)
        {
            if (System.Environment.OSVersion.Platform == PlatformID.Unix)
            {
                return "/dev/ttyUSB" + portNum.ToString();
            }

            if (portNum > 9)
            {
                return @"\\.\" + "COM" + portNum.ToString();
            }
            else
            {
                return "COM" + portNum.ToString();
            }
        }

        /// <summary>
        /// There is no platform check: the LPT name is built the same way on every system.
        /// </summary>
        public string GetFullLptPortName(int portNum)
        {
            return "LPT" + portNum.ToString();
           
        }
        

        /// <summary>
        /// Each processor instance adds one ID. A WMI failure is logged and the IDs read so far are
        /// returned, possibly none.
        /// </summary>
        public string[] GetCpuIDs()
        {
            List<string> ids = new List<string>();
            ManagementObjectSearcher search = null;
            try
            {
                search = new ManagementObjectSearcher
                    ("Select ProcessorID From Win32_processor");

                ManagementObjectCollection mObjCol = search.Get();
                // Loop through all instances of the class
                foreach (ManagementObject mObj in mObjCol)
                {
                    try
                    {
                        ids.Add(mObj["ProcessorID"].ToString());
                    }
                    finally
                    {
                        mObj.Dispose();
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Write(ex, Log.MessageType.Warning, null);
            }
            finally
            {
                if (search != null)
                {
                    search.Dispose();
                }
            }
            return ids.ToArray();
        }

        public Dictionary<string, string> GetUsbDeviceIDs()
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            List<DriveInfo> usbDriveList = new List<DriveInfo>();

            // Only drives reported as removable are considered. With none, driveInfo stays empty
            // and the method returns before querying USB hubs.
            foreach (DriveInfo allDriveInfoItem in DriveInfo.GetDrives())
            {
                if (allDriveInfoItem.DriveType == DriveType.Removable)
                {
                    usbDriveList.Add(allDriveInfoItem);
                }
            }

            //Если внешние устройства хранения данных отсутствуют, то нет смысла проверять
            //USB хабы.
            Dictionary<string, string> driveInfo = new Dictionary<string, string>();


            foreach (DriveInfo usbDrive in usbDriveList)
            {
                // Follows WMI associations from the logical disk (the drive name without its
                // trailing backslash, e.g. E:) to its partitions and then to the physical disk, to
                // reach the disk's PNP device ID.
                ManagementObject usbDriveManagement = new ManagementObject("Win32_LogicalDisk.DeviceID='" + usbDrive.Name.TrimEnd(new char[] { '\\' }) + "'");

                foreach (ManagementObject partitionManagement in usbDriveManagement.GetRelated("Win32_DiskPartition"))
                    foreach (ManagementObject diskDrive in partitionManagement.GetRelated("Win32_DiskDrive"))
                    {
                        string PNPDeviceID = diskDrive["PNPDeviceID"].ToString();
                        if (PNPDeviceID.StartsWith("USBSTOR"))
                        {
                            // The second-to-last piece of the PNP ID, split on backslash and
                            // ampersand, is kept as the marker, e.g.
                            // USBSTOR\DISK&VEN_X&PROD_Y\1234ABC&0 yields 1234ABC. Dictionary.Add
                            // throws if two drives give the same marker.
                            string[] parts = PNPDeviceID.Split(new char[] { '\\', '&' });
                            string usbDrivePNPIDMark = parts[parts.Length - 2];

                            driveInfo.Add(usbDrivePNPIDMark, usbDrive.Name);

                        }
                    }

            }

            if (driveInfo.Count == 0)
            {
                return result;
            }


            ManagementObjectSearcher mos = 
                new ManagementObjectSearcher("root\\CIMV2", "Select * from Win32_USBHub");

            foreach (ManagementObject usbHub in mos.Get())
            {
                object deviceIDObj = usbHub["DeviceID"];
                if (deviceIDObj != null)
                {
                    string deviceID = deviceIDObj.ToString();

                    //Выборка PNPIDMarker
                    string[] parts2 = deviceID.Split(new char[] { '\\'});
                    // A hub's marker is the last backslash-separated part of its device ID,
                    // matched against the drive markers by exact string equality.
                    string PNPIDMarker = parts2[parts2.Length - 1];

                    bool haveinDrive = false;


                    foreach (string key in driveInfo.Keys)
                    {
                        if (PNPIDMarker == key)
                        {
                            haveinDrive = true;
                            break;
                        }
                    }

                        // Если ключ есть в manifacturer
                    if (haveinDrive)
                    {
                        // VID and PID are the four hex digits after VID_ and PID_, parsed into
                        // numbers, so the key holds their decimal forms. Example: VID_1234 and
                        // PID_00AB with marker M give 4660, 171 and the key 4660171M.
                        int pos = deviceID.IndexOf("VID_");
                        if (0 <= pos)
                        {
                            pos += 4;
                            UInt16 vid = UInt16.Parse(deviceID.Substring(pos, 4), System.Globalization.NumberStyles.AllowHexSpecifier);
                            pos += 4;
                            pos = deviceID.IndexOf("PID_", pos);
                            if (0 <= pos)
                            {
                                pos += 4;
                                UInt16 pid = UInt16.Parse(deviceID.Substring(pos, 4), System.Globalization.NumberStyles.AllowHexSpecifier);
                                //key = VID+PID+Маркер модели. Ассоциированное значение криптоключ - диск
                                result.Add(string.Format("{0}{1}{2}", vid, pid, PNPIDMarker), driveInfo[PNPIDMarker]);

                                // Stops scanning hubs once every drive marker has a result.
                                if (result.Count == driveInfo.Count)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Fixed number of adapter ports polled by ROMDeviceAddresses.
        /// </summary>
        private int USBHubCount
        {
            get
            {
                return 20;
            }
        }


    }
}
