/*
 * Streams the report HTML that ReportBlank stored on SettingsProvider.Instance directly to the
 * browser, bypassing the page markup. It then clears the stored bytes so each result is served
 * only once.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.WGFRViewerSupport;

namespace QuaneRen.MP2003.WebGate.Plugin.WGFRViewerWebClient.Forms
{
	/// <summary>
	/// Форма для вывода результата в виде Web-документа
	/// </summary>
	public partial class ContentForm : System.Web.UI.Page
	{
		#region Page methods

		protected void Page_Load(object sender, EventArgs e)
		{
			Title = string.Format(CultureStrings.TitleTemplate, CultureStrings.ContentFormTitle);

			byte[] content = SettingsProvider.Instance.ReportHtmlContent;
			if (content == null)
			{
				return;
			}

			Response.ContentType = PluginConst.ContentTypeHtml;
			Response.Clear();
			Response.BufferOutput = false;
			Response.BinaryWrite(content);
			Response.Flush();

			// Cleared before Response.End because End stops the rest of the request, so any line
			// after it would never run.
			SettingsProvider.Instance.ReportHtmlContent = null;
			Response.End();
		}

		#endregion
	}
}
