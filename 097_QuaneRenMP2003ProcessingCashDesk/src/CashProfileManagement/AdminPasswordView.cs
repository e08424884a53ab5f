using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.CashProfileManagement
{
    /// <summary>
    /// Запрос пароля администратора перед изменением профиля кассы: Execute показывает окно и отдаёт введённый пароль.
    /// </summary>
    public class AdminPasswordView : Form
    {
        private TextBox passwordBox;
        private PCashProfile profile;

        public AdminPasswordView()
        {
            Label label = new Label();
            Button okButton = new Button();
            Button cancelButton = new Button();
            passwordBox = new TextBox();
            label.Text = CultureStrings.AdminPasswordViewCaption;
            label.SetBounds(12, 12, 300, 20);
            passwordBox.SetBounds(12, 36, 300, 24);
            passwordBox.UseSystemPasswordChar = true;
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.SetBounds(156, 70, 75, 26);
            cancelButton.Text = CultureStrings.AdminPasswordViewCancel;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.SetBounds(237, 70, 75, 26);
            Controls.AddRange(new Control[] { label, passwordBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Text = CultureStrings.AdminPasswordViewCaption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new System.Drawing.Size(324, 108);
        }

        public PCashProfile Profile
        {
            get { return profile; }
            set { profile = value; }
        }

        public bool Execute(out string adminPassword)
        {
            bool result = ShowDialog() == DialogResult.OK;
            adminPassword = passwordBox.Text;
            return result;
        }
    }
}
