using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using QuaneRen.MP2003.Web.WebSupport.Common;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor.ApplicationLayer;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsWebEditor
{
    /// <summary>
    /// Вход клиента по коду карты (UrlHelper.LoginForm; the pages send a client without a session here
    /// after keeping their own address in StateController.SourcePage).
    /// </summary>
    public partial class Login : Page
    {
        protected TextBox cardCodeTextBox;
        protected TextBox pinTextBox;
        protected Button loginButton;
        protected Label errorLabel;

        protected void loginButton_Click(object sender, EventArgs e)
        {
            string pin = pinTextBox.Text.Length == 0 ? null : pinTextBox.Text;
            if (!Global.Instance.DataAccessor.ProceedAuthentication(cardCodeTextBox.Text.Trim(), pin))
            {
                errorLabel.Visible = true;
                return;
            }
            StateController state = SessionSingleton<StateController>.Instance;
            string target = state.SourcePage.Length == 0 ? UrlHelper.ClientInfo : state.SourcePage;
            state.SourcePage = string.Empty;
            ApplicationGlobal.Instance.Redirect(target);
        }
    }
}
