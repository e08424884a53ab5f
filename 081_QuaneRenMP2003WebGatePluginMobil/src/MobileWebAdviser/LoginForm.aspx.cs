/*
 * Login page for the cashier. On first display it prefills the sales area name and the last stored
 * credentials from LoginController. The enter button checks them through
 * TakeCashierAuthentication, opening the tray form on success or showing the error text, and the
 * change button leads to the sales-area list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser.Controllers;

namespace QuaneRen.MP2003.WebGate.Plugin.MobileAdviser.MobileWebAdviser
{
    public partial class LoginForm : System.Web.UI.Page
    {
        // Обработчики событий
        //
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only on the first display, so values the user typed are not overwritten when the
            // form posts back.
            if (!IsPostBack)
            {
                // A null sales area shows empty text; TakeCashierAuthentication then fails with
                // its own message.
                this.textBoxSAName.Text = (SessionSingleton<LoginController>.Instance.CurrentSArea != null)
                                              ? SessionSingleton<LoginController>.Instance.CurrentSArea.Name
                                              : string.Empty;

                // After a failed attempt these are empty, because TakeCashierAuthentication wipes
                // the stored credentials.
                this.textBoxLogin.Text = SessionSingleton<LoginController>.Instance.CashierName;
                this.textBoxPassword.Text = SessionSingleton<LoginController>.Instance.CashierPassword;

                this.literalError.Text = String.Empty;
            }
        }

        protected void applyButton_Click(object sender, EventArgs e)
        {
            this.literalError.Text = String.Empty;

            // проверка параметров
            if (String.IsNullOrEmpty(this.textBoxLogin.Text)) return;
            // A missing login or password returns silently, with no server call and no error
            // shown, because the error literal was just cleared.
            if (String.IsNullOrEmpty(this.textBoxPassword.Text)) return;

            string errorMessage;
            bool authenticated = SessionSingleton<LoginController>.Instance.TakeCashierAuthentication(this.textBoxLogin.Text, this.textBoxPassword.Text, out errorMessage);

            if (!authenticated)
            {
                // The message may be empty when the server returned no result.
                this.literalError.Text = errorMessage;
            }
            else
            {
                ApplicationGlobal.Instance.Redirect(UrlHelper.TrayForm);
            }
        }

        protected void buttonChangeSA_Click(object sender, EventArgs e)
        {
            ApplicationGlobal.Instance.Redirect(UrlHelper.SAreaListForm);
        }
    }
}
