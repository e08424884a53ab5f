/*
 * Connects the settings UI to the plugin settings held by the ServicesLauncher singleton. Loading
 * refreshes them there and returns a copy, saving passes the edited object back, and the control
 * list decides which settings pages are shown.
 */
using System.Collections.Generic;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ApplicationLayer;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.GUI;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.Settings;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.SettingsSupport;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.GUISupport
{
    internal class SettingsProviderImplementation : SettingsProvider
    {
        public SettingsProviderImplementation()
        {
        }

        #region SettingsProvider members

        protected override BasicSettings LoadSettings()
        {
            ServicesLauncher.Instance.LoadSettings();
            // Cloning gives the editor its own copy, so edits reach the live settings only through
            // SaveSettings. The cast throws if the stored settings are some other BasicSettings
            // type.
            return (MPCashDeskPluginSettings)ServicesLauncher.Instance.Settings.Clone();
        }

        protected override void SaveSettings(BasicSettings settings)
        {
            ServicesLauncher.Instance.SaveSettings(settings);
        }

        protected override IBasisSettingsControl[] GetControls()
        {
            List<IBasisSettingsControl> controlCollection = new List<IBasisSettingsControl>();

            // The controls appear in the returned array in the order they are added here.
            controlCollection.Add(new AuthenticationSettingsControl(true));
            controlCollection.Add(new MobileStewardSettingsControl());
            controlCollection.Add(new PoolSettingsControl());

            return controlCollection.ToArray();
        }

        #endregion
    }
}
