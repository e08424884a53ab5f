// Stand-in for the MobileDataServer host's service part (the host is not part of the sources).
// It finds the service plug-ins (IMDSServiceProvider) in the DLLs beside the program, hands each
// the host's services, starts those its settings name, asks the licence manager (057) for the
// licences each needs, and stops them on exit. The online services of the cash desks (085) are
// published over remoting on the same TCP channel as the plug-ins' own remoting services.
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using QuaneRen.Globals;
using QuaneRen.Globals.License;
using QuaneRen.MP2003.Globals.LicManager;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using QuaneRen.MP2003.OnlineServices;

namespace QuaneRen.MP2003.MobileDataServer.StandIn
{
    internal class ServiceHost : IServiceContainer
    {
        /// <summary>
        /// Settings file keys: the services to start (ServiceIDs separated by ';') and the port of
        /// the remoting channel.
        /// </summary>
        public const string ServicesKey = "services";
        public const string RemotingPortKey = "remotingPort";

        /// <summary>
        /// The system under which the MobileDataServer's licences are issued.
        /// </summary>
        public static readonly Guid LicSystemID = new Guid("5E0A3C1B-7D2F-4B8E-9A61-0D4C2B7F3E15");

        private readonly List<IRunableService> started = new List<IRunableService>();

        private readonly WorkdayManager workdayManager = new WorkdayManager();

        public T GetService<T>() where T : class
        {
            return (this as T) ?? (workdayManager as T);
        }

        /// <summary>
        /// Publishes the online services, then starts each plug-in the settings name.
        /// </summary>
        public void Start()
        {
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(RefundService), "RefundService", WellKnownObjectMode.Singleton);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(AvansRec), "AvansRec", WellKnownObjectMode.Singleton);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(PostponedRec), "PostponedRec", WellKnownObjectMode.Singleton);
            int port = FileSettings.GetInt(RemotingPortKey);
            OnlineServiceManager.Start(port);
            Console.WriteLine("online services: tcp://127.0.0.1:{0}/RefundService, AvansRec, PostponedRec", port);

            List<string> names = new List<string>(FileSettings.GetString(ServicesKey, "").ToUpper().Split(';'));
            foreach (IMDSServiceProvider provider in FactoryBase.LoadByInterface<IMDSServiceProvider>())
            {
                if (!names.Contains(provider.ServiceID.ToUpper()))
                    continue;
                provider.RegisterServiceContainer(this);
                IRunableService service = provider.RunableService;
                service.Start();
                started.Add(service);
                Console.WriteLine("service started: {0} ({1})", provider.ServiceFriendlyName, provider.ServiceID);
                if (provider.LicConsumer != null)
                    CheckLicences(provider);
            }
        }

        public void Stop()
        {
            foreach (IRunableService service in started)
                service.Stop();
            started.Clear();
            OnlineServiceManager.Stop();
        }

        /// <summary>
        /// Allows the consumer's licences when the installed licences of the MobileDataServer
        /// hold every item in the quantity it needs, denies them otherwise.
        /// </summary>
        private static void CheckLicences(IMDSServiceProvider provider)
        {
            ILicConsumer consumer = provider.LicConsumer;
            string refusal = null;
            try
            {
                MPLicenseEx licences = new MPLicenseEx();
                foreach (KeyValuePair<int, int> item in consumer.RequiredLic)
                {
                    object granted = licences.ParamValue(LicSystemID, item.Key);
                    int quantity = granted == null ? 0 : Convert.ToInt32(granted);
                    if (quantity != MPLicenseEx.UnlimitedWorkPlaces && quantity < item.Value)
                        refusal = string.Format("item {0}: {1} needed, {2} licensed", item.Key, item.Value, quantity);
                }
            }
            catch (Exception exp)
            {
                refusal = exp.Message;
            }

            if (refusal == null)
            {
                consumer.AllowAll();
                Console.WriteLine("licences granted: {0}", provider.ServiceFriendlyName);
                return;
            }
            consumer.DenyAll();
            Log.Write(string.Format("{0}: licences refused ({1})", provider.ServiceFriendlyName, refusal), Log.MessageType.Error);
            Console.WriteLine("licences refused: {0}: {1}", provider.ServiceFriendlyName, refusal);
        }
    }
}
