using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;


namespace QuaneRen.MP2003.Globals.CashDesk.MessageService
{
    /// <summary>
    /// Builds, on first use, the list of message clients found in DLLs in the application base
    /// directory. The list is then kept for the life of the process.
    /// </summary>
    public static class MessageSubsystems
    {
        static List<MessageSubsystemInfo> clients;
        public static MessageSubsystemInfo[] Clients
        {
            get {
                if (clients == null) InitCashDeskMessageClients();
                // ToArray hands each caller a copy, so callers can't change the cached list.
                return clients.ToArray();
            }
        }

        static void InitCashDeskMessageClients()
        {
            clients = new List<MessageSubsystemInfo>();

            DirectoryInfo directory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            FileInfo[] files = directory.GetFiles("*.dll");
            
            foreach (FileInfo file in files)
            {
                // Any DLL that fails to load or list its types is skipped silently.
                try
                {
                    Assembly assemblyTest = Assembly.LoadFile(file.FullName);
                    Type[] types = assemblyTest.GetExportedTypes();

                    foreach (Type type in types)
                    {
                        // Types are matched by simple interface name only. A type whose interface
                        // merely shares that name fails the cast below and is skipped.
                        if (type.GetInterface(typeof(ICashDeskMessageClient).Name) != null)
                        {
                            try
                            {
                                // Needs a public parameterless constructor; types without one are
                                // skipped.
                                ICashDeskMessageClient client = (ICashDeskMessageClient)Activator.CreateInstance(type);
                                clients.Add(new MessageSubsystemInfo(client.ClientName, client.ClientId, client.InputSubsystemsInfo));
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
