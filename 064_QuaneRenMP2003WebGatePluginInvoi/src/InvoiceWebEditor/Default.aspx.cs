/*
 * Sends every request for the default page straight to the tray page.
 */
using System;
using System.Web.UI;
using QuaneRen.MP2003.Web.WebSupport.Common;

namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor
{
    public partial class Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ApplicationGlobal.Instance.Redirect(UrlHelper.TrayForm);
        }
    }
}
