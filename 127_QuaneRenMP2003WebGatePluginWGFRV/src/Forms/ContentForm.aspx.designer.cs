namespace QuaneRen.MP2003.WebGate.Plugin.WGFRViewerWebClient.Forms
{
	public partial class ContentForm
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
	}
}
