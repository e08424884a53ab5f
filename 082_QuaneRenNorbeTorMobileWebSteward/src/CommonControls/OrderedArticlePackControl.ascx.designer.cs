namespace QuaneRen.NorbeTor.MobileWebSteward.CommonControls
{
    public partial class OrderedArticlePackControl
    {
        protected global::System.Web.UI.WebControls.Label orderItemNameLabel;

        protected global::System.Web.UI.WebControls.Label orderItemQuantityLabel;

        protected global::System.Web.UI.WebControls.Label orderItemXLabel;

        protected global::System.Web.UI.WebControls.Label orderItemPriceLabel;

        protected global::System.Web.UI.WebControls.Label orderItemTotalCostLabel;
    }
}
