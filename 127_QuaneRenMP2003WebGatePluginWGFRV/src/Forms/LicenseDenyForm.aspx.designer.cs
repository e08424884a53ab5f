namespace QuaneRen.MP2003.WebGate.Plugin.WGFRViewerWebClient.Forms
{
	public partial class LicenseDenyForm
	{
		protected global::System.Web.UI.WebControls.Literal labelCaption;
	}
}
