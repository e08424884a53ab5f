/*
 * Converts between device subsystem enum values and rows of the local cash system type table,
 * whose schema is built in one place by the parameterless CreateTable. CreateTable with a device
 * id writes each subsystem's enum name beside that id, and CreateFromTable reads the names back
 * into enum values, ignoring the device column.
 */
using System;
using System.Data;
using System.Collections.Generic;
using static QuaneRen.MP2003.Globals.SyncConst;
using QuaneRen.MP2003.ProcessingCashDesk.Globals;

namespace QuaneRen.MP2003.ProcessingCashDesk.DataMappers
{
    public static class DeviceSubsystemMapper
    {
        /// <summary>
        /// Creates array of DeviceSubsystems from DataTable.
        /// </summary>
        /// <param name="table">A table containing devices subsystems.</param>
        public static DeviceSubsystems[] CreateFromTable(DataTable table)
        {
            List<DeviceSubsystems> deviceSubsystems = new List<DeviceSubsystems>();

            foreach (DataRow row in table.Rows)
            {
                // Parsing ignores case. A name that is not in the enum makes Enum.Parse throw, and
                // a DBNull cell fails the string cast.
                deviceSubsystems.Add((DeviceSubsystems)Enum.Parse(typeof(DeviceSubsystems), (string)row[LocalCashSysType.LocalCashSysTypeId], true));
            }

            return deviceSubsystems.ToArray();
        }

        /// <summary>
        /// Creates  DataTable of device
        /// </summary>
        /// <param name="subsystems">A collection of devices subsystems.</param>
        /// <param name="deviceId">Id of device</param>
        public static DataTable CreateTable(ICollection<DeviceSubsystems> subsystems, int deviceId)
        {
            // Reuses the shared schema so the columns written here match the ones CreateFromTable
            // reads.
            DataTable result = CreateTable();

            foreach (DeviceSubsystems subsystem in subsystems)
            {
                DataRow row = result.NewRow();

                row[LocalCashSysType.LocalCashDeviceId] = deviceId;
                // The enum name is stored as text so CreateFromTable can parse it back. An empty
                // collection yields a table with columns but no rows.
                row[LocalCashSysType.LocalCashSysTypeId] = subsystem.ToString();

                result.Rows.Add(row);
            }

            return result;
        }

        /// <summary>
        /// Creates  DataTable of device subsystem
        /// </summary>
        public static DataTable CreateTable()
        {
            DataTable result = new DataTable(LocalCashSysType.TableName);

            result.Columns.Add(LocalCashSysType.LocalCashDeviceId, typeof(int));
            result.Columns.Add(LocalCashSysType.LocalCashSysTypeId, typeof(string));

            return result;
        }
    }
}
