/*
 * The host-facing entry point for this plugin. It exposes the service ID, the localized friendly
 * name and the error code ranges. It creates the settings provider and the runnable service on
 * first use, under one shared lock, so concurrent callers get a single instance of each. The
 * runnable service and the license consumer both come from ServiceManager.GetUniqueInstance. No
 * export provider is offered.
 */
using System;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.MobileDataServer.Service.ReportMailer.Settings;
using QuaneRen.MP2003.Globals.LicManager;
using QuaneRen.MP2003.Globals.ServiceInterfaces;

namespace QuaneRen.MP2003.MobileDataServer.Service.ReportMailer
{
    public class ServiceProvider : IMDSServiceProvider
    {
        /// <summary>
        /// Static, so every instance returns the same single range set built once by the static
        /// constructor.
        /// </summary>
        private static ErrorBounds[] errorBoundsList;
        private SettingsProvider settingsProvider;
        private  IRunableService runableService;

        private object guard = new object();

        static ServiceProvider()
        {
            errorBoundsList = new ErrorBounds[1];

            // Messages use 145001–145199, errors 145200–145399 and warnings 145400–145500, all
            // inside 145001–145600; 145501–145600 fall in the overall range but in none of the
            // three.
            errorBoundsList[0] = new ErrorBounds()
            {
                LowBound = 145001,
                HiBound = 145600,
                ErrorMax = 145399,
                ErrorMin = 145200,
                WarningMax = 145500,
                WarningMin = 145400,
                MessageMax = 145199,
                MessageMin = 145001,
            };
        }

        #region ServiceProvider members

        public ErrorBounds[] ErrorBounds
        {
            get { return errorBoundsList; }
        }

        public String ServiceID
        {
            get
            {
                return PluginData.ServiceID;
            }
        }
        public String ServiceFriendlyName
        {
            get
            {
                return CultureStrings.ServiceFriendlyName;
            }
        }

        public IServiceSettingsProvider ServiceSettingsProvider
        {
            get 
            {
                // Locking makes concurrent first calls create just one SettingsProvider.
                lock (guard)
                {
                    if (this.settingsProvider == null)
                    {
                        this.settingsProvider = new SettingsProvider();
                    }
                    return this.settingsProvider;
                }
            }
        }

        public IServiceExportProvider ServiceExportProvider
        {
            get { return null; }
        }

        public IRunableService RunableService
        {
            get 
            {
                lock (guard)
                {
                    if (this.runableService == null)
                    {
                        // Cached, so later calls skip GetUniqueInstance.
                        this.runableService = ServiceManager.GetUniqueInstance();
                    }
                    return this.runableService;
                }
            }
        }

        /// <summary>
        /// The cast relies on RunableService having been created by
        /// ServiceManager.GetUniqueInstance, and registering also creates it if needed.
        /// </summary>
        public void RegisterServiceContainer(IServiceContainer serviceContainer)
        {
            ((ServiceManager)this.RunableService).RegisterServiceContainer(serviceContainer);
        }

        public ILicConsumer LicConsumer
        {
            // Not cached here; each read calls GetUniqueInstance again.
            get { return ServiceManager.GetUniqueInstance(); }
        }
        #endregion

    }


}
