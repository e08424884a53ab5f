using System;
using System.Web;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.DataAccess;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor
{
    /// <summary>
    /// Приложение сайта (written from its callers: Global.Instance.DataAccessor): the plug-in's address,
    /// port and timeout from the settings, the data accessor shared by the pages.
    /// </summary>
    public class Global : HttpApplication
    {
        private static Global instance;
        private readonly DataAccessor dataAccessor = new DataAccessor();

        public Global()
        {
            ApplicationGlobal.Initialize(this);
            ApplicationGlobal.Instance.DefaultUrl = UrlHelper.LoginForm;
            SessionHttpDataAccessor.Initialize(Properties.Settings.Default.PluginAddress, Properties.Settings.Default.PluginPort,
                Properties.Settings.Default.PluginTimeout);
            instance = this;
        }

        public static Global Instance
        {
            get { return instance; }
        }

        internal DataAccessor DataAccessor
        {
            get { return dataAccessor; }
        }
    }
}
