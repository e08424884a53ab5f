/*
 * Password login screen. The password box is focused on every load. The authenticate button first
 * hides both messages. An empty box shows the "password needed" label without calling the
 * controller. Otherwise the "incorrect password" label is shown when the controller's ProceedLogin
 * returns false. Server failures are logged and shown as warnings, and other exceptions are logged
 * and shown as errors.
 */
using System;
using QuaneRen.Globals;
using QuaneRen.NorbeTor.MobileWebSteward.ModesManagment;
using System.Web.UI.WebControls;
using QuaneRen.NorbeTor.MobileWebSteward.ServicesSupport;

namespace QuaneRen.NorbeTor.MobileWebSteward.LoginMode
{
    public class LoginModeControl
        : MobileStewardModeControl<LoginModeController, ILoginModeController>
    {
        protected Label passwordNeededLabel;
        protected Label incorrectPasswordLabel;
        protected TextBox passwordTextBox;
        protected Button authenticateButton;

        protected override void ProceedMobileStewardPageLoad(object sender, EventArgs e)
        {
            passwordTextBox.Focus();
        }

        protected void authenticateButton_Click(object sender, EventArgs e)
        {
            try
            {
                passwordNeededLabel.Visible = false;
                incorrectPasswordLabel.Visible = false;

                // проверка поля "Пароль"
                if (passwordTextBox.Text == string.Empty)
                {
                    passwordNeededLabel.Visible = true;
                    incorrectPasswordLabel.Visible = false;
                    // Returning here means the controller is never asked to check an empty
                    // password.
                    return;
                }

                // проверка пароля
                if (!Controller.ProceedLogin(passwordTextBox.Text))
                    incorrectPasswordLabel.Visible = true;
            }
            catch (ServerOperationFailedException exc)
            {
                QuaneRen.Globals.Log.Write(exc, this);
                ShowWarning(exc.Message);
            }
            catch (Exception exc)
            {
                QuaneRen.Globals.Log.Write(exc, this);
                ShowError(exc);
            }
        }
    }
}
