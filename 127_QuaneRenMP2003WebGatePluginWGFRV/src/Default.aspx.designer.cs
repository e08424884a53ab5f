namespace QuaneRen.MP2003.WebGate.Plugin.WGFRViewerWebClient
{
	public partial class Default
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
	}
}
