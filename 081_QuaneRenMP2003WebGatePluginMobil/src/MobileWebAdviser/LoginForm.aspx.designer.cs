namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser
{
    public partial class LoginForm
    {
        protected global::System.Web.UI.WebControls.Panel panelMain;
        protected global::System.Web.UI.WebControls.Label labelCaption;
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::System.Web.UI.WebControls.TextBox textBoxSAName;
        protected global::System.Web.UI.WebControls.LinkButton buttonChangeSA;
        protected global::System.Web.UI.WebControls.Literal Literal2;
        protected global::System.Web.UI.WebControls.TextBox textBoxLogin;
        protected global::System.Web.UI.WebControls.Literal Literal3;
        protected global::System.Web.UI.WebControls.TextBox textBoxPassword;
        protected global::System.Web.UI.WebControls.LinkButton buttonEnter;
        protected global::System.Web.UI.WebControls.Literal literalError;
    }
}
