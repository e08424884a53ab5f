namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls
{
	public partial class BasketMonitorItem
	{
		protected global::System.Web.UI.WebControls.Label nameLabel;
		protected global::System.Web.UI.WebControls.Label quantityLabel;
		protected global::System.Web.UI.WebControls.Label Label4;
		protected global::System.Web.UI.WebControls.Label Label1;
		protected global::System.Web.UI.WebControls.Label priceLabel;
	}
}
