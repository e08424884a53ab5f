namespace QuaneRen.MP2003.WebGate.Plugin.WGFRViewerWebClient.Forms
{
	public partial class ReportBlank
	{
		protected global::System.Web.UI.WebControls.Label labelCaption;

		protected global::System.Web.UI.WebControls.Panel PanelParams;

		protected global::System.Web.UI.WebControls.Label labelTemp10;

		protected global::System.Web.UI.WebControls.TextBox textBoxTemp10;

		protected global::System.Web.UI.WebControls.Button buttonTemp10;

		protected global::System.Web.UI.WebControls.Label labelTemp11;

		protected global::System.Web.UI.WebControls.TextBox textBoxTemp11;

		protected global::System.Web.UI.WebControls.Button ButtonBack;

		protected global::System.Web.UI.WebControls.Button ButtonGetReport;

		protected global::System.Web.UI.WebControls.Label labelResult;

		protected global::System.Web.UI.ScriptManager ScriptManager1;
	}
}
