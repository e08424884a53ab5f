/*
 * Entry page that immediately sends every visitor on to the authorization form without rendering
 * anything itself.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace QuaneRen.MP2003.WebGate.Plugin.WGFRViewerWebClient
{
	public partial class Default : System.Web.UI.Page
	{
		#region Page events

		protected void Page_Load(object sender, EventArgs e)
		{
			Response.Redirect(AppHelper.AuthorizationFormFormPath, false);
		}

		#endregion
	}
}
