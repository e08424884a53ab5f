/*
 * Connects the cash desk plugin to the WebGate plugin base. It supplies the plugin's identifier,
 * cookie name and display name, starts and stops the shared ServicesLauncher services, and exposes
 * that launcher's services factory. The plugin is also its own license consumer: it reports the
 * sessions it needs and forwards license grants and denials to the user session storage.
 */
using System;
using System.Collections.Generic;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.ApplicationLayer;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.SessionSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.GUISupport;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.ApplicationLayer;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.ApplicationLayer.SessionInteractions;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.PluginBase;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.SupportEntities;
using QuaneRen.MP2003.WebGate.Templates;
using QuaneRen.MP2003.WebGate;
using QuaneRen.MP2003.Globals.LicManager;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin
{
    public class WebGateCashDeskPlugin : PluginBase, ILicConsumer
    {
        public WebGateCashDeskPlugin()
            : base()
        {
        }

        #region Переопределение методов структуры PluginBase

        protected override string GetPluginId()
        {
            return GlobalConstants.PluginGUID;
        }

        protected override string GetGUIDCookieName()
        {
            return GlobalConstants.SessionCookieName;
        }

        protected override string GetPluginFriendlyName()
        {
            return CultureStrings.PluginFriendlyName;
        }

        protected override void ProceedInitialize()
        {
            try
            {
                // The encoding and the service container are handed over before StartServices, and
                // isInitialized is set only when starting succeeds.
                ServicesLauncher.Instance.WebGateEncoding = WebGateEncoding;
                ServicesLauncher.Instance.SetServiceContainer(serviceContainer);
                ServicesLauncher.Instance.StartServices();
                isInitialized = true;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a WebGatePluginException that carries this plugin's
                // id and the original exception.
                throw new WebGatePluginException(CultureStrings.PluginInitializeError, ex, PluginID);   
            }
        }

        protected override IWebGatePluginSettingsProvider InitializeSettingsProvider()
        {
            return new SettingsProviderImplementation();
        }

        protected override void ProceedDispose()
        {
            // Services are stopped only if they were launched; otherwise isDisposed stays
            // unchanged.
            if (ServicesLauncher.Instance.Launched == true)
            {
                ServicesLauncher.Instance.StopServices();
                isDisposed = true;
            }
        }

        #endregion

        protected override ServicesFactory ServicesFactory
        {
            get
            {
                return ServicesLauncher.Instance.ServicesFactory;
            }
        }

        #region ILicConsumer Members

        public override ILicConsumer LicConsumer { get { return this; } }

        public Dictionary<int, int> RequiredLic
        {
            get
            {
                // A new dictionary is built on every read. It holds one entry whose value is the
                // session count from the launcher settings.
                Dictionary<int, int> result = new Dictionary<int, int>();
                result.Add(7, ServicesLauncher.Instance.Settings.SessionsCount);

                return result;
            }
        }

        public void DenyAll()
        {
            // DenyAll and AllowAll only forward to the session storage kept by ServicesLauncher.
            ServicesLauncher.Instance.UserSessionStorage.DenyLicences();
        }

        public void AllowAll()
        {
            ServicesLauncher.Instance.UserSessionStorage.AllowLicenses();
        }

        #endregion
    }
}
