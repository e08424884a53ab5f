using System.Collections.Generic;
using QuaneRen.Globals;
using QuaneRen.MP2003.Globals;

namespace QuaneRen.MP2003.WebGate
{
    /// <summary>
    /// Поставщик плагинов WebGate: ищет реализации IWebGatePlugin в сборках рядом с программой.
    /// </summary>
    public sealed class PluginFactory
    {
        private PluginFactory()
        {
        }

        /// <summary>Загрузить плагин по идентификатору.</summary>
        /// <param name="pluginID">Идентификатор плагина.</param>
        /// <returns>Плагин.</returns>
        public static IWebGatePlugin LoadPlugin(string pluginID)
        {
            List<IWebGatePlugin> found = new List<IWebGatePlugin>();
            foreach (IWebGatePlugin plugin in LoadAllPlugins())
            {
                if (string.Compare(plugin.PluginID, pluginID, true) == 0)
                {
                    if (found.Count == 1)
                    {
                        throw new MPException(CultureStrings.FoundSeveralPluginsByID + " " + pluginID);
                    }
                    found.Add(plugin);
                }
            }
            if (found.Count == 0)
            {
                throw new WebGatePluginException(CultureStrings.PluginNotFound, pluginID);
            }
            return found[0];
        }

        /// <summary>Загрузить все плагины.</summary>
        public static IWebGatePlugin[] LoadAllPlugins()
        {
            return FactoryBase.LoadByInterface<IWebGatePlugin>();
        }
    }
}
