namespace QuaneRen.MP2003.WebGate.Plugin.WGFRViewerWebClient.Forms
{
	public partial class Plugin
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;

		protected global::System.Web.UI.WebControls.Panel Panel1;

		protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolderMain;

		protected global::System.Web.UI.WebControls.Label labelCopyright;
	}
}
