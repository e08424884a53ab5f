/*
 * Shows the message held by DialogController. Information messages hide the main label and get the
 * idea icon, other messages get the delete icon. OK returns to DialogController.PostBackUrl, or to
 * the default page when that URL is empty.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.Support;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers;


namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser
{
	public class ErrorPage : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label mainLabel;
		protected System.Web.UI.WebControls.Image imageBox;
		protected System.Web.UI.WebControls.Label messageLabel;
		protected System.Web.UI.WebControls.LinkButton buttonPayment;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Read on every request, so the page always shows the controller's current message.
			messageLabel.Text = SessionSingleton<DialogController>.Instance.ErrorMessage;
			if (SessionSingleton<DialogController>.Instance.IsInformationMessage)
			{
				mainLabel.Visible = false;
				imageBox.ImageUrl = "~/Images/SymbolIdea48x48.bmp ";
			}
			else
				imageBox.ImageUrl = "~/Images/Symbol Delete48_48.bmp";
		}


		protected void okButton_Click(object sender, System.EventArgs e)
		{
			// Null or empty falls back to DefaultPage, which UrlHelper maps to the tray page.
			if (string.IsNullOrEmpty(SessionSingleton<DialogController>.Instance.PostBackUrl))
				ApplicationGlobal.Instance.Redirect(UrlHelper.DefaultPage);
			else ApplicationGlobal.Instance.Redirect(SessionSingleton<DialogController>.Instance.PostBackUrl);
		}
	}
}
