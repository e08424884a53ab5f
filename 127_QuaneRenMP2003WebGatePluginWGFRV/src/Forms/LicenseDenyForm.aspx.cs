/*
 * Service-unavailable page that shows the caption ShowErrorForm decoded from the server's error
 * body, setting it only on first display.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using QuaneRen.MP2003.Web.WebSupport.Common;

namespace QuaneRen.MP2003.WebGate.Plugin.WGFRViewerWebClient.Forms
{
	/// <summary>
	/// Класс, обеспечивающий вывод формы лицензионного запрета
	/// </summary>
	public partial class LicenseDenyForm : System.Web.UI.Page
	{
		#region Page events

		protected void Page_Load(object sender, EventArgs e)
		{
			Title = string.Format(CultureStrings.TitleTemplate, CultureStrings.ServiceUnavailable);

			if (!this.Page.IsPostBack)
			{
				labelCaption.Text = SettingsProvider.Instance.ErrorCaption;
			}
		}

		#endregion
	}
}
