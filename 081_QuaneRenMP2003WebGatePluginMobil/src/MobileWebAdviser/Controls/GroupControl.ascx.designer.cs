namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controls
{
    public partial class GroupControl
    {
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.LinkButton viewGroupLinkButton;
    }
}
