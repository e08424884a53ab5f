namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser
{
    public partial class BasketForm
    {
        protected global::System.Web.UI.WebControls.Panel itemsPanel;
        protected global::System.Web.UI.WebControls.Label headerLabel;
        protected global::System.Web.UI.WebControls.LinkButton clearButton;
        protected global::System.Web.UI.WebControls.Panel Panel;
        protected global::System.Web.UI.WebControls.Label discountLabel;
        protected global::System.Web.UI.WebControls.Label discountValue;
        protected global::System.Web.UI.WebControls.Label totalLabel;
        protected global::System.Web.UI.WebControls.Label estimatedValue;
        protected global::System.Web.UI.WebControls.Label discountCardNumber;
        protected global::System.Web.UI.WebControls.Label discountCardNumberLabel;
        protected global::System.Web.UI.WebControls.LinkButton orderButton;
        protected global::System.Web.UI.WebControls.LinkButton buttonPayment;
        protected global::System.Web.UI.WebControls.Panel packsPanel;
    }
}
