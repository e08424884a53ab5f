namespace QuaneRen.NorbeTor.MobileWebSteward.InvoiceSelectMode
{
    public partial class PackArticleControl
    {
        protected global::System.Web.UI.WebControls.LinkButton packArticleControlSelectButton;

        protected global::System.Web.UI.WebControls.Label packNameLabel;

        protected global::System.Web.UI.WebControls.Label priceLabel;
    }
}
