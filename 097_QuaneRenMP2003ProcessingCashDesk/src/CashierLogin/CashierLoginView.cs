using System;
using System.Windows.Forms;
using QuaneRen.Globals;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.CashierLogin
{
    /// <summary>
    /// Вход кассира: пароль (код входа) от устройств авторизации (клавиатура, считыватель), Enter - вход.
    /// Отказ (неизвестный код, заблокированный кассир) показывается сообщением, окно остаётся открытым.
    /// </summary>
    public class CashierLoginView : CashierLoginView1
    {
        private Device device;
        private Label promptLabel;
        private TextBox passwordBox;
        private FlatButton okButton;

        public CashierLoginView()
        {
            promptLabel = new Label();
            passwordBox = new TextBox();
            okButton = new FlatButton();

            promptLabel.Text = CultureStrings.CashierLoginControllerDescription;
            promptLabel.Location = new System.Drawing.Point(20, 60);
            promptLabel.Size = new System.Drawing.Size(380, 40);
            passwordBox.PasswordChar = '*';
            // the characters come from the authorization devices (the keyboard among them), not from typing into the box
            passwordBox.ReadOnly = true;
            passwordBox.Location = new System.Drawing.Point(20, 110);
            passwordBox.Size = new System.Drawing.Size(380, 30);
            passwordBox.Font = new System.Drawing.Font(Font.FontFamily, 16F);
            passwordBox.KeyDown += new KeyEventHandler(passwordBox_KeyDown);
            okButton.Text = "OK";
            okButton.Location = new System.Drawing.Point(300, 4);
            okButton.Size = new System.Drawing.Size(100, 32);
            okButton.Click += new EventHandler(okButton_Click);
            Controls.Add(promptLabel);
            Controls.Add(passwordBox);
            infoPanel.Controls.Add(okButton);

            ChildShowed += new EventHandler<EventArgs>(CashierLoginView_ChildShowed);
            AutorizationMessage += new EventHandler<StringMessageEventArgs>(CashierLoginView_AutorizationMessage);
        }

        private void Authorization()
        {
            try
            {
                Controller.Authorization(passwordBox.Text, device);
            }
            catch (Exception ex)
            {
                Log.Write(ex, this);
                Controller.MessageService.ShowError(ex.Message);
                // the login takes the keys again once the message is closed
                LocalCompManagment.ActivateApplication(this);
            }
            passwordBox.Text = string.Empty;
        }

        private void CashierLoginView_ChildShowed(object sender, EventArgs e)
        {
            LocalCompManagment.ActivateApplication(this);
            captionPanel.BackColor = Profile.Colors[UserColors.POPUP_COLOR];
            SetColtrolFontColor(captionPanel, Profile.Colors[UserColors.POPUP_TEXT_COLOR]);
            passwordBox.Focus();
        }

        private void CashierLoginView_AutorizationMessage(object sender, StringMessageEventArgs e)
        {
            device = e.Device;
            if (e.PieceOfMessage)
            {
                passwordBox.Text += e.Message;
            }
            else
            {
                passwordBox.Text = e.Message;
                Authorization();
            }
        }

        private void passwordBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                Authorization();
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            Authorization();
        }
    }
}
