/*
 * Shows the reports the server offers as tree links on first display; the tree is built only when
 * the page is not a postback. Each title is HTML-encoded and links to ReportBlank for its id, and
 * a server message replaces the list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using QuaneRen.MP2003.Web.WebSupport.Common;

namespace QuaneRen.MP2003.WebGate.Plugin.WGFRViewerWebClient.Forms
{
	public partial class ReportList : System.Web.UI.Page
	{
		#region Page events

		protected void Page_Load(object sender, EventArgs e)
		{
			Title = string.Format(CultureStrings.TitleTemplate, CultureStrings.ReportListTitle);

			if (!this.Page.IsPostBack)
			{
				labelResult.Text = string.Empty;
				labelResult.Visible = false;

				treeViewReports.Nodes.Clear();

				string resultMessage;
				Dictionary<Guid, string> availableReports = SettingsProvider.Instance.GetReports(out resultMessage);

				// Any message hides the whole list, even if GetReports had already collected some
				// entries.
				if (!string.IsNullOrEmpty(resultMessage))
				{
					labelResult.Text = resultMessage;
					labelResult.Visible = true;

					return;
				}

				foreach (KeyValuePair<Guid, string> pair in availableReports)
				{
					string title = pair.Value;
					if (string.IsNullOrEmpty(title))
					{
						// Untitled reports get a placeholder, so every node still has visible link
						// text.
						title = "<noname report>";
					}

					TreeNode node = new TreeNode(HttpUtility.HtmlEncode(title), pair.Key.ToString());
					node.NavigateUrl = SettingsProvider.Instance.GetTreeNodeNavigateUrl(pair.Key);
					treeViewReports.Nodes.Add(node);
				}
			}
		}

		#endregion

		#region Control event handlers

		/// <summary>
		/// Logging out only redirects; the session's SettingsProvider, including its cached report
		/// list, is left unchanged.
		/// </summary>
		protected void ButtonLogOut_Click(object sender, EventArgs e)
		{
			Response.Redirect(AppHelper.AuthorizationFormFormPath, false);
		}

		#endregion
	}
}
