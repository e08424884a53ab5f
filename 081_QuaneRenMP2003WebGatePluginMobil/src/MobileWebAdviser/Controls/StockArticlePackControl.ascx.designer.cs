namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls
{
	public partial class StockArticlePackControl
	{
		protected global::System.Web.UI.WebControls.Label Label2;
		protected global::System.Web.UI.WebControls.LinkButton linkButton;
		protected global::System.Web.UI.WebControls.Label Label3;
		protected global::System.Web.UI.WebControls.Label priceLabel;
		protected global::System.Web.UI.WebControls.LinkButton toBasketButton;
		protected global::System.Web.UI.WebControls.TextBox quantityTextBox;
		protected global::System.Web.UI.WebControls.Label labelUnitName;
	}
}
