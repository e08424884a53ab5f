/*
 * Entry page with no content of its own: every load, postback or not, sends the browser on to the
 * monitor form.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace QuaneRen.MP2003.WebGate.Plugin.WebReportMonitor
{
    public class _Default : System.Web.UI.Page
    {
        protected HtmlForm formDefault;

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Redirect( AppHelper.MonitorFormPath );
        }

    }
}
