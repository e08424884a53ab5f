using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Text;
using QuaneRen.Globals;
using QuaneRen.Globals.License;
using QuaneRen.MP2003.DataProviders;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.Globals.LicManager;
using QuaneRen.MP2003.Globals.ServiceInterfaces;
using QuaneRen.MP2003.WebGate.HttpProvider;

namespace QuaneRen.MP2003.WebGate.Host
{
    /// <summary>
    /// Хост WebGate: читает WEBGATECFG и WEBGATEPLUGINCFG, загружает HTTP провайдер и активные
    /// плагины и передает каждый запрос /{PluginID}/{Method} плагину с этим идентификатором.
    /// </summary>
    public class WebGateHost : IServiceContainer, IWGSettingParams
    {
        private readonly IWorkdayManager workdayManager = new QuaneRen.MP2003.MobileDataServer.StandIn.WorkdayManager();
        /// <summary>Ключ WEBGATECFG: DriverID HTTP провайдера.</summary>
        public static readonly string ProviderKey = "HttpProviderID";
        /// <summary>Ключ WEBGATECFG: порт.</summary>
        public static readonly string PortKey = "Port";
        /// <summary>Ключ WEBGATECFG: кодовая страница параметров запросов.</summary>
        public static readonly string CodepageKey = "Codepage";

        private IHttpProvider provider;
        private Dictionary<string, IWebGatePlugin> plugins = new Dictionary<string, IWebGatePlugin>(StringComparer.OrdinalIgnoreCase);
        private int port;
        private int codepage = 65001;

        /// <summary>Порт.</summary>
        public int Port
        {
            get { return port; }
        }

        /// <summary>Загруженные плагины.</summary>
        public ICollection<IWebGatePlugin> Plugins
        {
            get { return plugins.Values; }
        }

        /// <summary>Кодовая страница параметров запросов.</summary>
        public int Codepage
        {
            get { return codepage; }
        }

        /// <summary>Сервис хоста по типу: параметры WebGate и рабочий день кассы (как у MobileDataServer).</summary>
        public T GetService<T>() where T : class
        {
            if (typeof(T) == typeof(IWorkdayManager))
            {
                return workdayManager as T;
            }
            return this as T;
        }

        /// <summary>Читает настройки из базы, загружает провайдер и плагины, начинает прием запросов.</summary>
        /// <param name="dbParams">Параметры подключения к базе (ключи DBConst).</param>
        public static WebGateHost Start(Hashtable dbParams)
        {
            WebGateHost host = new WebGateHost();
            Dictionary<string, string> cfg = new Dictionary<string, string>();
            List<string> activePlugins = new List<string>();

            MPBaseMediator db = new MPBaseMediator();
            db.Open(dbParams, false, false);
            try
            {
                foreach (DataRow row in db.GetDir(SyncConst.WebGateCfg.TableName).Rows)
                {
                    cfg[Convert.ToString(row[SyncConst.WebGateCfg.CfgKey])] = Convert.ToString(row[SyncConst.WebGateCfg.CfgValue]);
                }
                foreach (DataRow row in db.GetDir(SyncConst.WebGatePluginCfg.TableName).Rows)
                {
                    if (Convert.ToInt32(row[SyncConst.WebGatePluginCfg.IsActive]) != 0)
                    {
                        activePlugins.Add(Convert.ToString(row[SyncConst.WebGatePluginCfg.PluginID]).Trim());
                    }
                }
            }
            finally
            {
                db.Close();
            }

            host.port = Convert.ToInt32(cfg[PortKey]);
            if (cfg.ContainsKey(CodepageKey))
            {
                host.codepage = Convert.ToInt32(cfg[CodepageKey]);
            }

            foreach (string pluginID in activePlugins)
            {
                IWebGatePlugin plugin = PluginFactory.LoadPlugin(pluginID);
                try
                {
                    plugin.Init(host);
                }
                catch (Exception ex)
                {
                    // неинициализированный плагин отвечает 503
                    Log.Write(ex, Log.MessageType.Error, host);
                    Console.WriteLine("{0} ({1}): {2}", plugin.PluginFriendlyName, plugin.PluginID, ex.Message);
                }
                ApplyLicences(plugin);
                host.plugins[plugin.PluginID] = plugin;
                Console.WriteLine("{0} ({1})", plugin.PluginFriendlyName, plugin.PluginID);
            }

            host.provider = HttpProviderFactory.LoadProvider(cfg[ProviderKey]);
            host.provider.Query += host.OnQuery;
            host.provider.Start(host.port);
            return host;
        }

        /// <summary>Останавливает прием запросов и освобождает плагины.</summary>
        public void Stop()
        {
            provider.Stop();
            foreach (IWebGatePlugin plugin in plugins.Values)
            {
                plugin.Dispose();
            }
            plugins.Clear();
        }

        /// <summary>
        /// Выдает потребителю лицензий плагина то, что дают установленные лицензии (057): без
        /// лицензии (или если ее не хватает) - DenyAll.
        /// </summary>
        private static void ApplyLicences(IWebGatePlugin plugin)
        {
            // a plug-in that failed to start answers 503 and takes no licence
            ILicConsumer consumer = plugin.IsInitialized ? plugin.LicConsumer : null;
            if (consumer == null)
            {
                return;
            }
            bool granted = true;
            try
            {
                MPLicenseEx licences = new MPLicenseEx();
                foreach (KeyValuePair<int, int> required in consumer.RequiredLic)
                {
                    int quantity = 0;
                    bool unlimited = false;
                    bool licensed = false;
                    foreach (MPLicenseEx.ProviderCaption system in licences.SystemList)
                    {
                        object value = licences.ParamValue(system.systemID, required.Key);
                        licensed |= value != null;
                        if (value is bool)
                        {
                            unlimited |= (bool)value;
                        }
                        else if (value != null)
                        {
                            int count = Convert.ToInt32(value);
                            unlimited |= count == MPLicenseEx.UnlimitedWorkPlaces;
                            quantity += count;
                        }
                    }
                    // a licence item no installed licence names is not granted, whatever the quantity
                    granted &= licensed && (unlimited || quantity >= required.Value);
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex, Log.MessageType.Error);
                granted = false;
            }
            if (granted)
            {
                consumer.AllowAll();
            }
            else
            {
                consumer.DenyAll();
                Console.WriteLine("{0} ({1}): no licence, denied", plugin.PluginFriendlyName, plugin.PluginID);
            }
        }

        /// <summary>Передает запрос плагину, выбранному по сегменту URL перед последним (HttpHelper).</summary>
        private void OnQuery(object sender, HttpQueryEventArgs e)
        {
            e.QueryCallback(Dispatch(e.Packet));
        }

        /// <summary>Ответ на запрос: ответ плагина или ошибка по исключению WebGate.</summary>
        public IHttpResponsePacket Dispatch(IHttpRequestPacket packet)
        {
            string pluginID = HttpHelper.GetServiceName(packet.Url);
            IWebGatePlugin plugin;
            try
            {
                if (!plugins.TryGetValue(pluginID, out plugin))
                {
                    return ErrorPacket(HttpStatusCode.NotFound, "Plugin not found: " + pluginID);
                }
                if (!plugin.IsInitialized)
                {
                    return ErrorPacket(HttpStatusCode.ServiceUnavailable, "Plugin is not initialized: " + pluginID);
                }
                return plugin.Execute(packet);
            }
            catch (WebGateBadRequestException ex)
            {
                return ErrorPacket(HttpStatusCode.BadRequest, ex.Message);
            }
            catch (WebGateServiceUnavailableException ex)
            {
                return ErrorPacket(HttpStatusCode.ServiceUnavailable, ex.Message);
            }
            catch (Exception ex)
            {
                Log.Write(ex, Log.MessageType.Error, this);
                return ErrorPacket(HttpStatusCode.InternalServerError, ex.Message);
            }
        }

        private static IHttpResponsePacket ErrorPacket(HttpStatusCode code, string message)
        {
            HttpResponsePacketBase packet = new HttpResponsePacketBase((int)code, Encoding.UTF8.GetBytes(message));
            packet.Headers.Add(HttpConst.ContentType, "text/plain; charset=utf-8");
            return packet;
        }
    }
}
