/*
 * Parameter form for one report whose id arrives in the query string built by
 * GetTreeNodeNavigateUrl. On every load, postbacks included, it rebuilds one label and text box
 * per parameter from the list the session's SettingsProvider cached while loading the report list.
 * Rebuilding them with fixed IDs lets posted text be restored into the boxes before the click
 * handlers read them.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuaneRen.MP2003.Web.WebSupport.Common;
using System.Net;
using QuaneRen.MP2003.WebGate.Plugin.WGFRViewerSupport;
using QuaneRen.MP2003.WebGate.Plugin.WGFRViewerSupport.Entities;
using System.Drawing;

namespace QuaneRen.MP2003.WebGate.Plugin.WGFRViewerWebClient.Forms
{
	public partial class ReportBlank : System.Web.UI.Page
	{
		#region Fields

		/// <summary>
		/// ID отчета, для которого необходимо получить параметры
		/// </summary>
		private Guid selectedReportID;

		#endregion

		#region Page events

		protected void Page_Load(object sender, EventArgs e)
		{
			Title = string.Format(CultureStrings.TitleTemplate, CultureStrings.ReportBlankTitle);

			labelResult.Visible = false;
			labelResult.Text = string.Empty;

			// Guid.Empty matches no report, so a missing id gives an empty title and no parameter
			// boxes; new Guid throws FormatException on text that is not a GUID.
			selectedReportID = Guid.Empty;
			if (Request.Params.Count > 0)
			{
				string selectedID = Request.Params[ReportInfoTable.ReportID];
				if (!string.IsNullOrEmpty(selectedID))
				{
					selectedReportID = new Guid(selectedID);
				}
			}

			labelCaption.Text = string.Format("{0} '{1}'",
							CultureStrings.ReportBlankTitle, SettingsProvider.Instance.GetReportTitle(selectedReportID));

			PanelParams.Controls.Clear();
			ReportParam[] reportParams = SettingsProvider.Instance.GetReportParams(selectedReportID);
			if (reportParams == null)
			{
				return;
			}

			// IDs textBox0, textBox1 and so on follow the parameter index, so they match across
			// postbacks as long as the parameter list stays the same.
			for (int i = 0; i < reportParams.Length; i++)
			{
				string desc = reportParams[i].Description;
				if (string.IsNullOrEmpty(desc))
				{
					desc = "<noname param>";
				}

				Label labelParam = new Label();
				labelParam.Width = new Unit(250);
				labelParam.BackColor = Color.WhiteSmoke;
				labelParam.Text = HttpUtility.HtmlEncode(desc);
				PanelParams.Controls.Add(labelParam);

				Label labelDelim = new Label();
				labelDelim.Width = new Unit(5);
				PanelParams.Controls.Add(labelDelim);

				TextBox textBoxParam = new TextBox();
				textBoxParam.ID = "textBox" + i.ToString();
				textBoxParam.Height = new Unit(24);
				textBoxParam.Width = new Unit(130);
				textBoxParam.TextMode = TextBoxMode.SingleLine;
				// The parameter id is stored as an attribute on the box, and ShowReport reads it
				// back to key the entered value.
				textBoxParam.Attributes.Add(ReportParamTable.ParamID, reportParams[i].ParamID.ToString());
				// Prefilled with the value the previous GetReportBody call stored on this
				// parameter, so earlier input reappears.
				textBoxParam.Text = reportParams[i].Value;

				PanelParams.Controls.Add(textBoxParam);
			}
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Получает и разбирает контент из ответа с сервера
		/// </summary>
		private void ShowReport()
		{
			Dictionary<Guid, string> paramValues = new Dictionary<Guid, string>();
			// Only text boxes carry values; the labels in the panel are skipped, and empty boxes
			// are left out so that parameter is not sent.
			foreach (Control control in PanelParams.Controls)
			{
				TextBox textBoxParam = control as TextBox;
				if ((textBoxParam != null)
					&& (!string.IsNullOrEmpty(textBoxParam.Text)))
				{
					Guid paramID = new Guid(textBoxParam.Attributes[ReportParamTable.ParamID]);
					paramValues.Add(paramID, textBoxParam.Text);
				}
			}

			string resultMessage;
			HttpStatusCode statusCode;

			byte[] resultContent = SettingsProvider.Instance.GetReportBody(selectedReportID, paramValues,
									out resultMessage, out statusCode);

			// A message with a 503 status hands the response body to ShowErrorForm, and any other
			// message is shown inline. With no message the bytes go to ShowReport, which redirects
			// to the content form.
			if (!string.IsNullOrEmpty(resultMessage))
			{
				if (statusCode == HttpStatusCode.ServiceUnavailable)
				{
					SettingsProvider.Instance.ShowErrorForm(Response, resultContent);
					return;
				}

				labelResult.Visible = true;
				labelResult.Text = resultMessage;

				return;
			}

			SettingsProvider.Instance.ShowReport(Response, resultContent);
		}

		#endregion

		#region Control event handlers

		protected void ButtonGetReport_Click(object sender, EventArgs e)
		{
			ShowReport();
		}

		protected void ButtonBack_Click(object sender, EventArgs e)
		{
			Response.Redirect(AppHelper.ReportListFormPath, false);
		}

		#endregion
	}
}
