namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser
{
    public partial class SelectSaleaArea
    {
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Panel itemsPanel;
    }
}
