/*
 * Shared master page for the plugin forms; its load handler is empty and adds no behaviour.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace QuaneRen.MP2003.WebGate.Plugin.WGFRViewerWebClient.Forms
{
	public partial class Plugin : System.Web.UI.MasterPage
	{
		#region Page events

		protected void Page_Load(object sender, EventArgs e)
		{

		}

		#endregion
	}
}
