namespace QuaneRen.MP2003.WebGate.Plugin.WGFRViewerWebClient.Forms
{
	public partial class AuthorizationForm
	{
		protected global::System.Web.UI.WebControls.Label UserNameLabel;

		protected global::System.Web.UI.WebControls.TextBox textBoxUserName;

		protected global::System.Web.UI.WebControls.Label labelLoginReq;

		protected global::System.Web.UI.WebControls.Label PasswordLabel;

		protected global::System.Web.UI.WebControls.TextBox textBoxPassword;

		protected global::System.Web.UI.WebControls.Label labelPasswordReq;

		protected global::System.Web.UI.WebControls.Literal labelFailureText;

		protected global::System.Web.UI.WebControls.Button buttonLogin;

		protected global::System.Web.UI.WebControls.Literal literalServerError;
	}
}
