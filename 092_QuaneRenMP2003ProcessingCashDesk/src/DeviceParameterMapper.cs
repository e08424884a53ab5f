/*
 * Converts a device's numbered string parameters between an int-to-string dictionary and a
 * DataTable with one row per parameter. CreateFromTable reads each row's key and value.
 * CreateTable(parameters, deviceId) fills the schema from the parameterless CreateTable and tags
 * every row with the same device id, which is how the rows are tied back to one device.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QuaneRen.MP2003.CommonUnits.DataAccess;
using QuaneRen.MP2003.CommonUnits.Permissions;
using QuaneRen.MP2003.Globals.CashDesk;
using static QuaneRen.MP2003.Globals.SyncConst;

namespace QuaneRen.MP2003.ProcessingCashDesk.DataMappers
{
    public static class DeviceParameterMapper
    {
        #region CreateFromTable

        public static Dictionary<int, string> CreateFromTable(DataTable table)
        {
            Dictionary<int, string> paramList = new Dictionary<int, string>();

            foreach (DataRow row in table.Rows)
            {
                // A repeated key makes Add throw. The value is a direct string cast, so a DBNull
                // value throws InvalidCastException instead of becoming null.
                paramList.Add(Convert.ToInt32(row[LocalCashDeviceParam.LocalCashDeviceParamKey]),
                              (string)row[LocalCashDeviceParam.LocalCashDeviceParamValue]);
            }
            return paramList;
        }
        #endregion
        #region CreateTable

        public static DataTable CreateTable(Dictionary<int, string> parameters, int deviceId)
        {
            DataTable table = CreateTable();
            
            // Each dictionary entry becomes one row, in enumeration order. An empty dictionary
            // gives an empty table that still has the schema.
            foreach (int currentKey in parameters.Keys)
            {
                DataRow newRow = table.NewRow();
                newRow[LocalCashDeviceParam.LocalCashDeviceId] = deviceId;
                newRow[LocalCashDeviceParam.LocalCashDeviceParamKey] = currentKey;
                newRow[LocalCashDeviceParam.LocalCashDeviceParamValue] = parameters[currentKey];

                table.Rows.Add(newRow);
            }
            
            return table;
        }

        public static DataTable CreateTable()
        {
            // The key is an int and the value is a string, matching the Convert.ToInt32 and string
            // cast in CreateFromTable.
            DataTable table = new DataTable(LocalCashDeviceParam.TableName);

            table.Columns.Add(LocalCashDeviceParam.LocalCashDeviceId, typeof(int));
            table.Columns.Add(LocalCashDeviceParam.LocalCashDeviceParamKey, typeof(int));
            table.Columns.Add(LocalCashDeviceParam.LocalCashDeviceParamValue, typeof(string));
            return table;
        }
        #endregion
    }
}
