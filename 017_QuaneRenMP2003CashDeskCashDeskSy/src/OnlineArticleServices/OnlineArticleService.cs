/*
 * Keeps one process-wide registry of online article services, keyed by each service's ServiceName.
 * On the first GetUniqueInstance call, the constructor scans every DLL in the application base
 * directory for public types implementing IOnlineArticleService and creates an instance of each.
 * It then adds the built-in MobileCardSellerSSP. Callers look services up with HasOnlineService or
 * GetService, and the dictionary is filled only during construction.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.IO;
using QuaneRen.MP2003.CashDesk.Globals.OnlineArticleServices;
using QuaneRen.MP2003.CashDesk.CashDeskSys.OnlineArticleServices.MobileCardSellerSSP;
using QuaneRen.MP2003.CashDesk.Globals.Exceptions;
using QuaneRen.MP2003.CashDesk.CashDeskSys;

namespace QuaneRen.MP2003.CashDesk.CashDeskSys.OnlineArticleServices
{
    public class OnlineArticleService
    {
        private static OnlineArticleService uniqueInstance;

        private Dictionary<string, IOnlineArticleService> services = new Dictionary<string, IOnlineArticleService>();

        private OnlineArticleService()
        {
            LoadServises();
            // MobileCardSellerSSP is internal, so GetExportedTypes in the scan never returns it
            // and it is registered here after the plugins. A plugin already using the same name
            // makes this Add throw out of the constructor.
            MobileCardSellerSSP.MobileCardSellerSSP mobCardSeller = new MobileCardSellerSSP.MobileCardSellerSSP();
            services.Add(mobCardSeller.ServiceName, mobCardSeller);
        }

        private void LoadServises()
        {
            DirectoryInfo dir = new DirectoryInfo(System.AppDomain.CurrentDomain.BaseDirectory);
            FileInfo[] files = dir.GetFiles("*.dll");
            foreach (FileInfo fi in files)
            {
                try
                {
                    // DLLs that are not managed assemblies, such as native libraries, throw here
                    // and are skipped by the outer catch.
                    Assembly asm = Assembly.LoadFile(fi.FullName);
                    Type[] asmTypes = asm.GetExportedTypes();
                    foreach (Type type in asmTypes)
                    {
                        // This matches by the interface's simple name only. The inner catch drops
                        // three cases: a same-named foreign interface (the cast fails), a type
                        // without a public parameterless constructor, and a second service reusing
                        // a ServiceName (Add throws). In the last case the first one loaded is
                        // kept.
                        if (type.GetInterface(typeof(IOnlineArticleService).Name) != null)
                        {
                            try
                            {
                                IOnlineArticleService service = (IOnlineArticleService)Activator.CreateInstance(type);
                                services.Add(service.ServiceName, service);
                            }
                            catch (Exception) { }//protection from crush during loading
                        }
                    }
                }
                catch (Exception) {}//protection from crush during loading
            }
        }

        #region Members

        public bool HasOnlineService(string serviceName)
        {
            return services.ContainsKey(serviceName);
        }

        public IOnlineArticleService GetService(string serviceName)
        {
            // The lookup is exact and case-sensitive, and a null name makes ContainsKey throw
            // ArgumentNullException.
            if (!HasOnlineService(serviceName))
            {
                throw new MPDomainException(String.Format(CashDeskSysStrings.GetString(1125), serviceName));
            }
            return services[serviceName];
        }

        #endregion

        ///<summary>
        ///Возвращает ссылку на экземпляр
        ///</summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static OnlineArticleService GetUniqueInstance()
        {
            // Synchronized locks on the type, so concurrent first calls build only one instance.
            // If the constructor throws, the field stays null and the next call tries again.
            if (uniqueInstance == null)
            {
                uniqueInstance = new OnlineArticleService();
            }
            return uniqueInstance;
        }
    }
}
