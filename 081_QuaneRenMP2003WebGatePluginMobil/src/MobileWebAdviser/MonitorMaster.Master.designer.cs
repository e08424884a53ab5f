namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser
{
    public partial class MonitorMaster
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.ImageButton imageButtonBanner;
        protected global::System.Web.UI.WebControls.Panel PanelMainMenu;
        protected global::System.Web.UI.WebControls.LinkButton discountButton;
        protected global::System.Web.UI.WebControls.LinkButton trayButton;
        protected global::System.Web.UI.WebControls.LinkButton clientEventsLink;
        protected global::System.Web.UI.WebControls.Panel PanelBasket;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder;
    }
}
