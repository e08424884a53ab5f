namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls
{
    public partial class BasketMonitor
    {
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.LinkButton basketButton;
        protected global::System.Web.UI.WebControls.Panel itemsPanel;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label accuratePrice;
        protected global::System.Web.UI.WebControls.LinkButton clearButton;
        protected global::System.Web.UI.WebControls.Label discountTextLabel;
        protected global::System.Web.UI.WebControls.Label discountLabel;
        protected global::System.Web.UI.WebControls.LinkButton buttonPayment;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label estimatedPrice;
        protected global::System.Web.UI.WebControls.LinkButton saveReceiptButton;
    }
}
