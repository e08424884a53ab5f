/*
 * Gives the settings framework this plugin's settings: a version, the plugin ID and a default data
 * set of key/value rows. The defaults are built once, on first read, and then cached. Convert
 * turns down every request to migrate settings from another version.
 */
using System;
using QuaneRen.MP2003.WebGate.Settings;
using System.Data;
using QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Support;

namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Settings
{
    class SettingsConsumer : ISettingsConsumer<DataSet>
    {
        #region Constructors

        public SettingsConsumer(String pluginID)
        {
            this.pluginID = pluginID;
            // Field initializers run before this constructor body, so the version here is always
            // 1.0.
            this.version = new Version(major, minor);
        }

        #endregion

        #region Fields

        private String pluginID;

        private Version version;

        private SettingsDataSet settingsDataset;

        private int minor = 0;

        private int major = 1;

        #endregion

        #region ISettingsConsumer<DataSet> Members

        public Version Version
        {
            get { return version; }
        }

        public string PluginId
        {
            get { return pluginID; }
        }

        public DataSet DefaultSettings
        {
            get
            {
                // The set is built only on the first read, and every later read returns the same
                // instance. Any change a caller makes to it is therefore seen by all later
                // readers.
                if (settingsDataset == null)
                {
                    try
                    {
                        settingsDataset = new SettingsDataSet();

                        SettingsDataSet.PLUGINPARAMRow row;

                        row = settingsDataset.PLUGINPARAM.NewPLUGINPARAMRow();
                        // There is one row for each key from 1 to 7, and key 1 starts with no
                        // value.
                        row.PLUGINPARAMKEY = 1;
                        row.PLUGINPARAMVALUE = null;
                        settingsDataset.PLUGINPARAM.AddPLUGINPARAMRow(row);

                        row = settingsDataset.PLUGINPARAM.NewPLUGINPARAMRow();
                        row.PLUGINPARAMKEY = 2;
                        // The default location and port are joined with a colon. For example, a
                        // location "srv" with port 8080 would give "srv:8080".
                        row.PLUGINPARAMVALUE = String.Format("{0}:{1}",
                            PluginConst.DefaultOnlineLocation, PluginConst.DefaultOnlinePort);
                        settingsDataset.PLUGINPARAM.AddPLUGINPARAMRow(row);

                        row = settingsDataset.PLUGINPARAM.NewPLUGINPARAMRow();
                        row.PLUGINPARAMKEY = 3;
                        row.PLUGINPARAMVALUE = PluginConst.DefaultOnlineTimeout;
                        settingsDataset.PLUGINPARAM.AddPLUGINPARAMRow(row);

                        row = settingsDataset.PLUGINPARAM.NewPLUGINPARAMRow();
                        row.PLUGINPARAMKEY = 4;
                        row.PLUGINPARAMVALUE = PluginConst.DefaultLicenceCount;
                        settingsDataset.PLUGINPARAM.AddPLUGINPARAMRow(row);

			row = settingsDataset.PLUGINPARAM.NewPLUGINPARAMRow();
                        row.PLUGINPARAMKEY = 5;
                        // The boolean default is stored as the number 1 or 0.
                        row.PLUGINPARAMVALUE = PluginConst.DefaultAllowCloseSession ? 1 : 0 ;
                        settingsDataset.PLUGINPARAM.AddPLUGINPARAMRow(row);

			row = settingsDataset.PLUGINPARAM.NewPLUGINPARAMRow();
                        row.PLUGINPARAMKEY = 6;
			row.PLUGINPARAMVALUE = PluginConst.DefaultPeriodBeforeSessionClosing;
                        settingsDataset.PLUGINPARAM.AddPLUGINPARAMRow(row);

                        row = settingsDataset.PLUGINPARAM.NewPLUGINPARAMRow();
			row.PLUGINPARAMKEY = 7;
			row.PLUGINPARAMVALUE = PluginConst.DefaultSessionUsageLifePeriod;
                        settingsDataset.PLUGINPARAM.AddPLUGINPARAMRow(row);
                    }
                    catch
                    {
                        // The partly filled set is discarded, so the next read builds the defaults
                        // again from scratch instead of returning an incomplete set. The exception
                        // is still passed on to the caller.
                        settingsDataset = null;
                        throw;
                    }
                }

                return settingsDataset;
            }
        }

        public bool Convert(Version currentVersion, out DataSet settingsDataSet)
        {
            // No conversion is ever offered: for every version the output is null and the method
            // returns false.
            settingsDataSet = null;
            return false;
        }

        #endregion
    }
}
