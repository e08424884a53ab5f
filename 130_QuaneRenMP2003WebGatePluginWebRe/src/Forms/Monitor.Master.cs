/*
 * Master page that frames the monitor forms: each load sets the page title and takes the banner
 * image from settings, and a click on the banner registers a startup script that opens the
 * configured banner address in a named browser window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using QuaneRen.MP2003.WebGate.Plugin.WebReportMonitor.Properties;

namespace QuaneRen.MP2003.WebGate.Plugin.WebReportMonitor.Forms
{
    public class Monitor : System.Web.UI.MasterPage
    {
        protected HtmlForm form1;
        protected ImageButton imageButtonBunner;
        protected ContentPlaceHolder ContentPlaceHolder;

        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.Title = AppHelper.AppTitle;
            this.imageButtonBunner.ImageUrl = Properties.Settings.Default.BannerPicture;

        }
        protected void imageButtonBunner_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // The fixed key keeps the script from being added twice in one response, and the
            // window name 'bannerUrl' makes repeated clicks reuse one window.
            if (!this.Page.ClientScript.IsStartupScriptRegistered(AppHelper.OpenPageScriptName))
            {
                string script = string.Format(
                      "myWindow = window.open('{0}', 'bannerUrl');" + Environment.NewLine +
                      " myWindow.focus();",
                      Properties.Settings.Default.BannerUrl);
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), AppHelper.OpenPageScriptName, script, true);
            }
        }
    }
}
