/*
 * Login page: it sets its title, focuses the user-name box on first display, and on the login
 * click checks that both fields are filled. It then asks SettingsProvider.Instance to verify the
 * account against the report server and shows a server error or a wrong-credentials message, or
 * redirects to the report list.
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
	/// Класс, обеспечивающий доступ к форме для ввода учетной записи (логина и пароля)
	/// </summary>
	public partial class AuthorizationForm : System.Web.UI.Page
	{
		#region Page events

		protected void Page_Load(object sender, EventArgs e)
		{
			Title = string.Format(CultureStrings.TitleTemplate, CultureStrings.DefaultPageTitle);

			// On a postback the focus call is skipped, leaving the cursor wherever the user's last
			// input put it.
			if (IsPostBack)
			{
				return;
			}

			textBoxUserName.Focus();
		}

		#endregion

		#region Control event handlers

		/// <summary>
		/// Обработчик события, возникающего при щелчке пользователем на кнопке "Вход".
		/// </summary>
		protected void LoginButton_Click(object sender, EventArgs e)
		{
			// Both messages are reset first, so a retry never shows text left over from the
			// previous attempt.
			labelFailureText.Text = string.Empty;
			labelLoginReq.Visible = false;
			labelPasswordReq.Visible = false;

			bool emptyLogin = string.IsNullOrEmpty(textBoxUserName.Text);
			bool emptyPassword = string.IsNullOrEmpty(textBoxPassword.Text);

			labelLoginReq.Visible = emptyLogin;
			labelPasswordReq.Visible = emptyPassword;

			if (emptyLogin || emptyPassword)
			{
				return;
			}

			string resultMessage;
			bool result = SettingsProvider.Instance.CheckAuthorization(textBoxUserName.Text,
									textBoxPassword.Text, out resultMessage);

			// A non-empty message means the request failed or came back with a non-OK status, and
			// it takes precedence over the boolean result.
			if (!string.IsNullOrEmpty(resultMessage))
			{
				literalServerError.Text = resultMessage;

				return;
			}

			if (!result)
			{
				labelFailureText.Text = CultureStrings.LoginOrPasswordIsWrong;

				return;
			}

			Response.Redirect(AppHelper.ReportListFormPath, false);
		}

		#endregion
	}
}
