/*
 * Converts a cash desk Device to and from a row of the local device table. CreateFromRow reads the
 * id, the name and the device type, delegating the port to GetPortFromRow; the parameters and
 * subsystems come from the caller, not from the row. CreateTable(device, localCashProfileId)
 * writes the device and port types as enum names via ToString, which is the form Enum.Parse reads
 * back. The parameterless CreateTable defines the seven-column schema that both directions index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.Devices;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Globals.CashDesk;
using static QuaneRen.MP2003.Globals.SyncConst;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.Globals;

namespace QuaneRen.MP2003.ProcessingCashDesk.DataMappers
{
    public static class DeviceMapper
    {
        #region CreateFromRow

        public static Device CreateFromRow(DataRow deviceRow, ICollection<DeviceSubsystems> subsystems, 
                                           Dictionary<int, string> parameters, IPermissionChecker permissionChecker)
        {
            int deviceId = Convert.ToInt32(deviceRow[LocalCashDevice.LocalCashDeviceId]);
            string deviceName = (string)deviceRow[LocalCashDevice.DeviceName];
            // With ignoreCase set to true, Enum.Parse accepts "tcp" as well as "TCP", and it also
            // accepts a numeric string. An unknown name throws ArgumentException, and a DBNull
            // cell makes the string cast throw.
            DeviceType type = (DeviceType)Enum.Parse(typeof(DeviceType), (string)deviceRow[LocalCashDevice.DeviceType], true);

            Port port = GetPortFromRow(deviceRow);

            // The parameters and subsystems collections are handed to the Device exactly as
            // received.
            return new Device(deviceId, deviceName, type, port, parameters, subsystems);
        }
        #endregion

        #region CreateTable

        public static DataTable CreateTable(Device device, int localCashProfileId)
        {
            DataTable table = CreateTable();
            
            DataRow newRow = table.NewRow();
            newRow[LocalCashDevice.LocalCashProfileId] = localCashProfileId;
            newRow[LocalCashDevice.LocalCashDeviceId] = device.IdDevice;
            newRow[LocalCashDevice.DeviceName] = device.DeviceName;
            // The enum names written here are the text that CreateFromRow and GetPortFromRow parse
            // back.
            newRow[LocalCashDevice.DeviceType] = device.DeviceType.ToString();
            // All three port columns are always written, even for port types whose reading ignores
            // the number or the address.
            newRow[LocalCashDevice.PortType] = device.DevicePort.Type.ToString();
            newRow[LocalCashDevice.PortNumber] = device.DevicePort.Number;
            newRow[LocalCashDevice.PortAddress] = device.DevicePort.IPAddress;
            
            table.Rows.Add(newRow);
            
            return table;
        }

        public static DataTable CreateTable()
        {
            DataTable table = new DataTable(LocalCashDevice.TableName);

            table.Columns.Add(LocalCashDevice.LocalCashProfileId, typeof(int));
            table.Columns.Add(LocalCashDevice.LocalCashDeviceId, typeof(int));
            table.Columns.Add(LocalCashDevice.DeviceName, typeof(string));
            table.Columns.Add(LocalCashDevice.DeviceType, typeof(string));
            table.Columns.Add(LocalCashDevice.PortType, typeof(string));
            table.Columns.Add(LocalCashDevice.PortNumber, typeof(int));
            table.Columns.Add(LocalCashDevice.PortAddress, typeof(string));

            return table;
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Parses the port type case-insensitively, then reads only the columns that type needs, so
        /// unused cells may be DBNull without failing.
        /// </summary>
        private static Port GetPortFromRow(DataRow deviceRow)
        {
            PortType type = (PortType)Enum.Parse(typeof(PortType), (string)deviceRow[LocalCashDevice.PortType], true);
            Port port;

            switch (type)
            {
                // TCP, Serial and UDP need only a number. For example, a row with the type "udp"
                // and number 5 yields Port(UDP, 5).
                case PortType.TCP:
                case PortType.Serial:
                case PortType.UDP :           
                    port = new Port(type, Convert.ToInt32(deviceRow[LocalCashDevice.PortNumber]));
                    break;
                   
                // External and SAP ports read no number and no address.
                case PortType.External :
                case PortType.SAP : 
                    port = new Port(type);
                    break;
                   
                // RawSerial is the one type that needs both the number and the address. A DBNull
                // address makes the string cast throw.
                case PortType.RawSerial :
                    port = new Port(type,Convert.ToInt32(deviceRow[LocalCashDevice.PortNumber]), (string)deviceRow[LocalCashDevice.PortAddress]);
                    break;
                // Any other parsed value, such as an unlisted member or a number outside these
                // cases, is reported as a corrupt port type.
                default:
                    throw new MPDataMapperException(CultureStrings.DevicePortTypeCorrupt);
            }

            return port;
        }
        #endregion
    }
}
