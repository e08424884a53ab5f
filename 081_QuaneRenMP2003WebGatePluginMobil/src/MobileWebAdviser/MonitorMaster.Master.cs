/*
 * Master page for the adviser screens. Each load sets the title and banner, enables the menu and
 * basket panel only for an authenticated user, and adds a BasketMonitor control to the basket
 * panel. The menu buttons route through TrayController, SelectSalesAreaController and
 * SelectDiscountCardController. The banner click registers a script that opens the configured
 * banner URL in a named browser window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Properties;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser
{
    public partial class MonitorMaster : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Page.Title = "Mobile Adviser";

            // Установка баннера
            //
            imageButtonBanner.ImageUrl = Properties.Settings.Default.BannerPicture;

            // Установка элементов управления
            //
            bool isAuthenticated = SessionSingleton<LoginController>.Instance.IsAuthenticated;
            // The basket monitor is still loaded below for an unauthenticated user; it then blanks
            // itself, and the disabled panel disables its buttons too.
            PanelBasket.Enabled = isAuthenticated;
            discountButton.Enabled = isAuthenticated;
            trayButton.Enabled = isAuthenticated;
            clientEventsLink.Enabled = isAuthenticated;

            // подгрузим контрол для корзины
            //
            BasketMonitor basket = (BasketMonitor)LoadControl(UrlHelper.BasketMonitorControl);
            // Loaded anew on every request, postbacks included, so the monitor's own click events
            // can be matched to it.
            PanelBasket.Controls.Add(basket);
        }

        protected void clientEventsLink_Click1(object sender, EventArgs e)
        {
            // Resets the group to null before the sales-area selection, which receives TrayForm as
            // the page to return to.
            SessionSingleton<TrayController>.Instance.SetGroupToShow(null);
            SessionSingleton<SelectSalesAreaController>.Instance.SelectSalesArea(UrlHelper.TrayForm);
        }

        protected void discountButton_Click(object sender, EventArgs e)
        {
            // DefaultPage is passed as the address to go back to.
            SessionSingleton<SelectDiscountCardController>.Instance.SelectDiscountCard(UrlHelper.DefaultPage);
        }

        protected void trayButton_Click(object sender, EventArgs e)
        {
            ApplicationGlobal.Instance.Redirect(UrlHelper.TrayForm);
        }

        protected void imageButtonBanner_Click(object sender, ImageClickEventArgs e)
        {
            // The key check keeps the script from being registered twice in the same page render.
            if (this.Page.ClientScript.IsStartupScriptRegistered(UrlHelper.OpenPageScriptName) == false)
            {
                // The named target 'bannerUrl' makes repeat clicks reuse one browser window, and
                // focus brings it forward; the URL goes into the script exactly as stored in the
                // settings.
                string showMsg = String.Format("myWindow = window.open('{0}', 'bannerUrl');" + Environment.NewLine +
                 " myWindow.focus();", Properties.Settings.Default.BannerUrl);

                this.Page.ClientScript.RegisterStartupScript(this.GetType(), UrlHelper.OpenPageScriptName, showMsg, true);
            }

        }
    }
}
