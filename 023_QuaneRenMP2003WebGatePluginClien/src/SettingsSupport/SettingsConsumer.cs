using System;

using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants;
using QuaneRen.MP2003.WebGate.Settings;


namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.SettingsSupport
{
  internal sealed class SettingsConsumer : ISettingsConsumer<ClientFormsPluginSettings>
  {
    #region ISettingsConsumer<ClientFormsPluginSettings> Members

    public SettingsConsumer()
    {

    }

    public Version Version
    {
      get { return new Version(1, 0, 0, 0); }
    }

    public string PluginId
    {
      get { return GlobalConstants.PluginGuid; }
    }

    /// <summary>
    /// Conversion is never performed: the output is null and false is returned for every older
    /// version.
    /// </summary>
    public bool Convert(Version currentVersion, out ClientFormsPluginSettings settingsDataSet)
    {
      settingsDataSet = null;

      // отсутсвие реализации преобразования устаревших настроек
      return false;
    }

    public ClientFormsPluginSettings DefaultSettings
    {
      // Each read returns a new instance, so callers cannot alter a shared default.
      get { return new ClientFormsPluginSettings();}
    }

    #endregion
  }
}
