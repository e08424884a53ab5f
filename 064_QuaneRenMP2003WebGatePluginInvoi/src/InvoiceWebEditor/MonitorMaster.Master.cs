/*
 * Master page that sets the page title, adds a BasketMonitor to Panel1 on every load, and sends
 * its menu links to the tray, to sales area selection or to discount card selection.
 */
namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using InvoiceWebEditor.Controllers;
    using InvoiceWebEditor.Controls;
    using Web.WebSupport.Common;

    public class MonitorMaster : MasterPage
    {
        protected HtmlForm form1;
        protected ImageButton ImageButton2;
        protected Panel Panel2;
        protected LinkButton discountButton;
        protected LinkButton trayButton;
        protected LinkButton clientEventsLink;
        protected Panel Panel1;
        protected ContentPlaceHolder ContentPlaceHolder;

        protected void Page_Load(object sender, EventArgs e)
        {
            Page.Title = "QuaneRen Utilities";
            // The monitor is loaded dynamically on each request, so it is rebuilt every time and
            // shows the current session basket.
            var basketMonitor = (BasketMonitor)LoadControl(UrlHelper.BasketMonitorControl); 
            Panel1.Controls.Add(basketMonitor);
                
        }

        protected void clientEventsLink_Click1(object sender, EventArgs e)
        {
            // The tray's group is reset to null before sales area selection starts, and the tray
            // form is passed as the destination after an area is chosen.
            SessionSingleton<TrayController>.Instance.SetGroupToShow( null);
            SessionSingleton<SelectSalesAreaController>.Instance.SelectSalesArea( UrlHelper.TrayForm);
        }

        protected void discountButton_Click(object sender, EventArgs e)
        {
            // The default page is passed as the destination for discount card selection.
            SessionSingleton<SelectDiscountCardController>.Instance.SelectDiscountCard( UrlHelper.DefaultPage);
        }

        protected void trayButton_Click(object sender, EventArgs e)
        {
            ApplicationGlobal.Instance.Redirect(UrlHelper.TrayForm);
        }
    }
}
