/*
 * Holds one process-wide object that builds, from application settings, the HTTP-based data
 * accessor that every controller reaches through DataAccessor. Initialize must run once before any
 * use of Instance: Instance throws until then, and a second Initialize also throws, so the
 * connection settings are read only once.
 */
using System;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.DataAccess;
using QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor.Properties;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.ApplicationLayer
{
    class ServicesFactory
    {
        /// <summary>
        /// Static, so it is shared by all sessions and requests in the application domain.
        /// </summary>
        static ServicesFactory instance;

        HttpDataAccess httpDataAccess;

        private ServicesFactory()
        {
            httpDataAccess = new HttpDataAccess(InvoiceWebEditor.Properties.Settings.Default.IpAddress, InvoiceWebEditor.Properties.Settings.Default.Port, InvoiceWebEditor.Properties.Settings.Default.Timeout, InvoiceWebEditor.Properties.Settings.Default.PluginAccessId);
        }

        public static ServicesFactory Instance
        {
            get
            {
                if (instance == null)
                    throw new InvalidOperationException("ServicesFactory singleton was not initialized!");
                return instance; 
            }
        }

        public static void Initialize()
        {
            if (instance != null)
                throw new InvalidOperationException("ServicesFActorySingleton was already initialized!");

            instance = new ServicesFactory();
        }

        public static bool IsInitialized
        {
            get
            {
                return instance != null;
            }
        }

        /// <summary>
        /// Every caller is handed the same HttpDataAccess object, typed as IDataAccess.
        /// </summary>
        public IDataAccess DataAccessor
        {
            get
            {
                return httpDataAccess;
            }
        }
    }
}
