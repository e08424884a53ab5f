/*
 * Application entry class: at startup it configures ServicesFactory once with the plugin address,
 * port, timeout, area id and profile id from the application settings, and it sends unhandled
 * application errors to ErrorProvider.
 */
using System;
using QuaneRen.NorbeTor.MobileWebSteward.Properties;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesAccess;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.NorbeTor.MobileWebSteward.Support;

namespace QuaneRen.NorbeTor.MobileWebSteward
{
	public class Global : GlobalBase
	{
        public Global()
        {
        }

        protected override void Application_Start(object sender, EventArgs e)
        {
            ServicesFactory.Initialize(Settings.Default.PluginAddress, Settings.Default.PluginPort,
                                       Settings.Default.PluginTimeout, Settings.Default.SAreaId,
                                       Settings.Default.ProfileId);
        }

        protected override void Application_Error(object sender, EventArgs e)
        {
            ErrorProvider.HandleApplicationError();
        }
	}
}
