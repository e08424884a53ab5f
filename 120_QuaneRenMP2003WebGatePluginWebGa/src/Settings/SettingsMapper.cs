/*
 * Converts plugin settings between a typed settings object and a key/value DataSet holding one
 * settings table. GetSettings reads the first table of the given DataSet, looks up each known key
 * through the helper and copies only the values it finds, so absent keys keep the object's own
 * defaults. CreateSettingsDataSet goes the other way, adding one row per setting to a new table.
 * Two enable flags are set in code and never stored, so a round trip through both methods still
 * ends with them true.
 */
using System;

using System.Data;
using QuaneRen.MP2003.CommonUnits.SettingsMapping;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.SettingsSupport;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.Settings
{
    class SettingsMapper
    {
        #region Fields

        /// <summary>
        /// Reading and writing share this one helper, so both directions use the same key column,
        /// value column and table name.
        /// </summary>
        private MapperHelper helper = new MapperHelper("KeyField", "ValueField", "SettingsTable");
        
        #endregion
        
        
        #region Methods

        public MPCashDeskPluginSettings GetSettings(DataSet dataSet)
        {
            if (dataSet == null)
            {
                throw new ArgumentNullException("dataSet");
            }

            // Only the first table is read; an empty table collection raises an index error before
            // any setting is copied.
            DataTable dataTable = dataSet.Tables[0];

            MPCashDeskPluginSettings settings = new MPCashDeskPluginSettings();
            
            // Forced on whatever the data holds; no key for this flag is read or written.
            settings.UseUserSessionStorageMonitor = true;
            // A null row means the key was not found, and each block then leaves the property at
            // the value the new settings object started with.
            DataRow row = helper.GetSettingRow(dataTable, SettingsContants.UserSessionStorageMonitorTimerPeriod);
            if (row != null)
            {
                settings.UserSessionStorageMonitorTimerPeriod = helper.GetIntegerValue(row);
            }


            row = helper.GetSettingRow(dataTable, SettingsContants.UseUserSessionGlobalLifePeriod);
            if (row != null)
            {
                settings.UseUserSessionGlobalLifePeriod = helper.GetBooleanValue(row);
            }

            row = helper.GetSettingRow(dataTable, SettingsContants.UserSessionGlobalLifePeriod);
            if (row != null)
            {
                settings.UserSessionGlobalLifePeriod = helper.GetIntegerValue(row);
            }

            // Also forced on, with no stored key in either direction.
            settings.UseUserOutOfUseLifePeriod = true;
            row = helper.GetSettingRow(dataTable, SettingsContants.UserOutOfUseLifePeriod);
            if (row != null)
            {
                int userOutOfUseLifePeriod = helper.GetIntegerValue(row);
                // Values above the maximum are clamped and anything lower passes through, zero and
                // negatives included: if the maximum were 60, a stored 90 would become 60 and 45
                // would stay 45.
                if (userOutOfUseLifePeriod > BasicSettings.UserOutOfUseLifePeriodMaxValue)
                {
                    userOutOfUseLifePeriod = BasicSettings.UserOutOfUseLifePeriodMaxValue;
                }
                settings.UserOutOfUseLifePeriod = userOutOfUseLifePeriod;
            }


            row = helper.GetSettingRow(dataTable, SettingsContants.RestaurantServiceAddress);
            if (row != null)
            {
                // Read as a string with no format check.
                settings.RestaurantServiceAddress = helper.GetStringValue(row);
            }

            row = helper.GetSettingRow(dataTable, SettingsContants.RestaurantServicePort);
            if (row != null)
            {
                settings.RestaurantServicePort = helper.GetIntegerValue(row);
            }

            row = helper.GetSettingRow(dataTable, SettingsContants.RestaurantRequestTimeout);
            if (row != null)
            {
                settings.RestaurantRequestTimeout = helper.GetIntegerValue(row);
            }


            row = helper.GetSettingRow(dataTable, SettingsContants.CashDeskId);
            if (row != null)
            {
                settings.CashDeskId = helper.GetIntegerValue(row);
            }

            row = helper.GetSettingRow(dataTable, SettingsContants.SessionsCount);
            if (row != null)
            {
                settings.SessionsCount = helper.GetIntegerValue(row);
            }

            row = helper.GetSettingRow(dataTable, SettingsContants.AllowSessionClosing);
            if (row != null)
            {
                settings.AllowSessionClosing = helper.GetBooleanValue(row);
            }

            row = helper.GetSettingRow(dataTable, SettingsContants.OutOfUseLimitBeforeSessionClosing);
            if (row != null)
            {
                settings.OutOfUseLimitBeforeSessionClosing = helper.GetIntegerValue(row);
            }

            row = helper.GetSettingRow(dataTable, SettingsContants.DbPoolMaxSize);
            if (row != null)
            {
                settings.DbPoolMaxSize = helper.GetIntegerValue(row);
            }

            row = helper.GetSettingRow(dataTable, SettingsContants.UseDbPoolMonitorPeriod);
            if (row != null)
            {
                settings.UseDbPoolMonitorPeriod = helper.GetBooleanValue(row);
            }

            row = helper.GetSettingRow(dataTable, SettingsContants.DbPoolMonitorPeriod);
            if (row != null)
            {
                settings.DbPoolMonitorPeriod = helper.GetIntegerValue(row);
            }

            row = helper.GetSettingRow(dataTable, SettingsContants.DbAccessorOutUseTimeLimit);
            if (row != null)
            {
                settings.DbAccessorOutUseTimeLimit = helper.GetIntegerValue(row);
            }

            return settings;
        }


        public DataSet CreateSettingsDataSet(MPCashDeskPluginSettings settings)
        {
            // The returned DataSet is new on each call and holds only this table.
            DataTable table = helper.CreateSettingsTable();
            DataSet result = new DataSet();

            result.Tables.Add(table);

            // Fifteen rows are written, one for each key GetSettings reads; the two forced flags
            // get no row.
            helper.AddRow(SettingsContants.UserSessionStorageMonitorTimerPeriod, settings.UserSessionStorageMonitorTimerPeriod, table);
            helper.AddRow(SettingsContants.UseUserSessionGlobalLifePeriod, settings.UseUserSessionGlobalLifePeriod, table);
            helper.AddRow(SettingsContants.UserSessionGlobalLifePeriod, settings.UserSessionGlobalLifePeriod, table);
            // Written as held, without the clamp that GetSettings applies on reading.
            helper.AddRow(SettingsContants.UserOutOfUseLifePeriod, settings.UserOutOfUseLifePeriod, table);            

            helper.AddRow(SettingsContants.RestaurantServiceAddress, settings.RestaurantServiceAddress, table);
            helper.AddRow(SettingsContants.RestaurantServicePort, settings.RestaurantServicePort, table);
            helper.AddRow(SettingsContants.RestaurantRequestTimeout, settings.RestaurantRequestTimeout, table);

            helper.AddRow(SettingsContants.CashDeskId, settings.CashDeskId, table);
            helper.AddRow(SettingsContants.SessionsCount, settings.SessionsCount, table);

            helper.AddRow(SettingsContants.AllowSessionClosing, settings.AllowSessionClosing, table);
            helper.AddRow(SettingsContants.OutOfUseLimitBeforeSessionClosing, settings.OutOfUseLimitBeforeSessionClosing, table);           

            helper.AddRow(SettingsContants.DbPoolMaxSize, settings.DbPoolMaxSize, table);
            helper.AddRow(SettingsContants.UseDbPoolMonitorPeriod, settings.UseDbPoolMonitorPeriod, table);
            helper.AddRow(SettingsContants.DbPoolMonitorPeriod, settings.DbPoolMonitorPeriod, table);
            helper.AddRow(SettingsContants.DbAccessorOutUseTimeLimit, settings.DbAccessorOutUseTimeLimit, table);

            return result;            
        }
        
        #endregion
    }
}
