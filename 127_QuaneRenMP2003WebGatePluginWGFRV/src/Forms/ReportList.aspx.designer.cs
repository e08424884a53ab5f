namespace QuaneRen.MP2003.WebGate.Plugin.WGFRViewerWebClient.Forms
{
	public partial class ReportList
	{
		protected global::System.Web.UI.WebControls.Label Label1;

		protected global::System.Web.UI.WebControls.TreeView treeViewReports;

		protected global::System.Web.UI.WebControls.Label labelResult;

		protected global::System.Web.UI.WebControls.Button ButtonLogOut;
	}
}
