/*
 * Application class that prepares ApplicationGlobal for each HttpApplication instance and reports
 * unhandled errors through the dialog controller.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser
{
    public class Global : System.Web.HttpApplication
    {
        public Global()
        {
            // это нужно для правильной работы синглтонов + 
            // хранения сафат + работы журнала
            //
            ApplicationGlobal.Initialize(this);
            // Must come after Initialize, because ApplicationGlobal.Instance is read here to store
            // UrlHelper.DefaultPage as the default address.
            ApplicationGlobal.Instance.DefaultUrl = UrlHelper.DefaultPage;
        }

        protected void Application_Start(object sender, EventArgs e)
        {
        }

        protected void Application_End(object sender, EventArgs e)
        {
        }

        protected void Application_Error(object sender, EventArgs e)
        {
            // The exception itself is not read; every unhandled error shows the same fixed message
            // through the DialogController instance.
            SessionSingleton<DialogController>.Instance.ShowErrorForm("Во время выполнения приложения возникла непредвиденая ошибка!");
        }
    }
}
