namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor
{
    public partial class ErrorPage
    {
        protected global::System.Web.UI.WebControls.Label mainLabel;
        protected global::System.Web.UI.WebControls.Image imageBox;
        protected global::System.Web.UI.WebControls.Label messageLabel;
        protected global::System.Web.UI.WebControls.LinkButton okButton;
    }
}
