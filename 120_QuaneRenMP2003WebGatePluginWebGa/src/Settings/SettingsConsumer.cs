/*
 * Gives the settings framework this plugin's id, a settings version and a default settings DataSet
 * built from a fresh settings object through the mapper.
 */
using System;

using QuaneRen.MP2003.WebGate.Settings;
using System.Data;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.Settings
{
    internal class SettingsConsumer : ISettingsConsumer<DataSet>
    {
        private string pluginID;

        private Version version;

        /// <summary>
        /// Field initializers run before the constructor body, so the version built there is major
        /// 1, minor 0.
        /// </summary>
        private int minor = 0;

        private int major = 1;


        private SettingsMapper mapper = new SettingsMapper();


        public SettingsConsumer()
        {
            pluginID = GlobalConstants.PluginGUID;
            version = new Version(major, minor);
        }


        #region ISettingsConsumer<DataSet> Members

        public Version Version { get { return version; } }


        public string PluginId { get { return pluginID; } }


        public bool Convert(System.Version currentVersion, out DataSet settingsDataSet)
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public DataSet DefaultSettings
        {
            get
            {
                // A new settings object and a new DataSet are built on every read, so a caller can
                // change the result without affecting later reads.
                MPCashDeskPluginSettings defaultSettings = new MPCashDeskPluginSettings();
                return mapper.CreateSettingsDataSet(defaultSettings);
            }
        }

        #endregion
    }
}
