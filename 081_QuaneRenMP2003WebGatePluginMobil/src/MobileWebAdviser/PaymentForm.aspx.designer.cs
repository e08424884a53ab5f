namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser
{
    public partial class PaymentForm
    {
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.ScriptManager ScriptManager;
        protected global::AjaxControlToolkit.FilteredTextBoxExtender textBoxExtenderNumbers;
        protected global::System.Web.UI.WebControls.Label labelClientSum;
        protected global::System.Web.UI.WebControls.TextBox textBoxClientSum;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox textBoxPaySum;
        protected global::System.Web.UI.WebControls.Label labelRest;
        protected global::System.Web.UI.WebControls.TextBox textBoxRest;
        protected global::System.Web.UI.WebControls.LinkButton applyButton;
    }
}
