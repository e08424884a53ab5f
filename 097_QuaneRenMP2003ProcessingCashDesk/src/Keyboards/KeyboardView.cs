using System;
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Keyboards
{
    /// <summary>
    /// Ввод строки: начальное значение и признак пароля берутся у контроллера, Enter/OK - ввод, Escape - отмена.
    /// </summary>
    public class KeyboardView : KeyboardView1
    {
        private TextBox valueBox;
        private FlatButton okButton;
        private bool isOk;

        public KeyboardView()
        {
            valueBox = new TextBox();
            okButton = new FlatButton();
            valueBox.Location = new System.Drawing.Point(20, 80);
            valueBox.Size = new System.Drawing.Size(380, 30);
            valueBox.KeyDown += new KeyEventHandler(valueBox_KeyDown);
            okButton.Text = "OK";
            okButton.Location = new System.Drawing.Point(300, 4);
            okButton.Size = new System.Drawing.Size(100, 32);
            okButton.Click += delegate { Accept(); };
            Controls.Add(valueBox);
            infoPanel.Controls.Add(okButton);
            ChildShowed += delegate
            {
                valueBox.UseSystemPasswordChar = Controller.IsPassword;
                valueBox.Text = Controller.StringValue;
                valueBox.Focus();
            };
        }

        public bool IsOk
        {
            get { return isOk; }
        }

        public string StringValue
        {
            get { return valueBox.Text; }
        }

        private void Accept()
        {
            isOk = true;
            Controller.Hide();
            // ShowKeyboard: the string goes on as the virtual keyboard's input (as MoneyKeyboardView does)
            if (Controller.IsSendMessage)
                QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.DeviceManager.GetUniqueInstance().VirtualKeyboardInput(valueBox.Text);
        }

        private void valueBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                Accept();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                isOk = false;
                Controller.Hide();
            }
        }
    }
}
