/*
 * Connects client-form request handling to the PluginBase host. The plugin id, cookie name and
 * friendly name come from GlobalConstants and CultureStrings. The lifecycle hooks start and stop
 * the shared ServicesLauncher singleton, and the ServicesFactory property returns that singleton's
 * factory, so the plugin and its modules share one set of services.
 */
using System;

using QuaneRen.MP2003.WebGate.Plugin.WebPartCore;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.PluginBase;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.ApplicationLayer;

using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPluginConstants;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.ApplicationLayer;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.GUI;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin
{
#pragma warning disable 1591
  /// <summary>
  /// Реализует обработку запросов связанных с клиентскими формами.
  /// </summary>
  public sealed class ClientFormsPlugin : PluginBase
  {
    
    #region Construction

    public ClientFormsPlugin()
      : base()
    { }

    #endregion

    #region PluginBase Members

    protected override string GetPluginId()
    {
      return GlobalConstants.PluginGuid;
    }
    
    protected override string GetGUIDCookieName()
    {
      return GlobalConstants.GuidCookieName;
    }
    
    protected override string GetPluginFriendlyName()
    {
      return CultureStrings.PluginName;
    }
    
    protected override void ProceedInitialize()
    {
      try
      {
        // The encoding is assigned first so it is already in place when StartServices runs.
        ServicesLauncher.Instance.WebGateEncoding = WebGateEncoding;
        ServicesLauncher.Instance.StartServices();
        // The flag is reached only when StartServices returns normally.
        isInitialized = true;
      }
      catch (Exception e)
      {
        // Any startup failure is rethrown as WebGatePluginException carrying the plugin id and the
        // original exception.
        throw new WebGatePluginException(CultureStrings.PluginInitializeError, e, PluginID);
      }
    }
    
    protected override IWebGatePluginSettingsProvider InitializeSettingsProvider()
    {
      return new SettingsProviderImplementation();
    }
    
    protected override void ProceedDispose()
    {
      // If the services were never launched, nothing is stopped and isDisposed stays unchanged.
      if (ServicesLauncher.Instance.Launched)
      {
        ServicesLauncher.Instance.StopServices();
        isDisposed = true;
      }
    }
    
    protected override ServicesFactory ServicesFactory
    {
      get { return ServicesLauncher.Instance.ServicesFactory; }
    }
    
    #endregion
  }
#pragma warning restore 1591
}
