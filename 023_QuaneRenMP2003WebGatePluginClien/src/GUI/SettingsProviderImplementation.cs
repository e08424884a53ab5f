/*
 * Provides the plugin's settings editor. Loading refreshes the settings held by the shared
 * ServicesLauncher and returns a copy of them, and saving hands the edited settings back to that
 * launcher.
 */
using System.Collections.Generic;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.GUI;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.SettingsSupport;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ApplicationLayer;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.GUI
{
    sealed class SettingsProviderImplementation : SettingsProvider
    {
        protected override BasicSettings LoadSettings()
        {
            ServicesLauncher.Instance.LoadSettings();
            // A clone is returned rather than the launcher's own Settings object, so edited values
            // reach the launcher through SaveSettings.
            return (BasicSettings)ServicesLauncher.Instance.Settings.Clone();
        }

        protected override void SaveSettings(BasicSettings settings)
        {
            ServicesLauncher.Instance.SaveSettings(settings);
        }

        protected override IBasisSettingsControl[] GetControls()
        {
            List<IBasisSettingsControl> controls = new List<IBasisSettingsControl>();

            // The order in which the controls are added here is the order of the returned array.
            controls.Add(new DbSettingsControl());
            controls.Add(new ProfileSettingsControl());
            controls.Add(new AuthenticationSettingsControl());
            controls.Add(new PoolSettingsControl());

            return controls.ToArray();
        }
    }
}
