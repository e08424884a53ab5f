namespace QuaneRen.MP2003.WebGate.Plugin.InvoiceEditor.InvoiceWebEditor
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Image Image1;
    }
}
