using System;
using System.Windows.Forms;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.BankTerminalManagement
{
    /// <summary>
    /// Выбор банковского терминала, когда операцию могут выполнить несколько
    /// (ChoiceBankTerminalController: BankTerminals, Accept(terminal), Cancel); терминалы - список: Up/Down
    /// выбирают текущий (его кнопка жирным шрифтом), Enter принимает его
    /// </summary>
    public class ChoiceBankTerminalView : ChoiceBankTerminalView1
    {
        private FlatButton flatButtonCancel;
        private Panel panelMain;
        private FlatButton[] terminalButtons;
        private int current;

        public ChoiceBankTerminalView()
        {
            this.flatButtonCancel = new FlatButton();
            this.panelMain = new Panel();

            this.flatButtonCancel.Image = PictureResources.RedButton;
            this.flatButtonCancel.Text = "Отмена";
            this.flatButtonCancel.Width = 150;
            this.flatButtonCancel.Dock = DockStyle.Right;
            this.flatButtonCancel.Click += delegate { this.Controller.Cancel(); };
            this.infoPanel.Controls.Add(this.flatButtonCancel);
            this.panelMain.Dock = DockStyle.Fill;
            this.Controls.Add(this.panelMain);
            this.Controls.SetChildIndex(this.panelMain, 0);

            this.ChildShowed += new EventHandler<EventArgs>(this.ChoiceBankTerminalView_ChildShowed);
            this.FastKeyPressed += new EventHandler<FastKeyPressedEventArgs>(this.ChoiceBankTerminalView_FastKeyPressed);
        }

        private void Accept(BankTerminal bankTerminal)
        {
            try
            {
                Controller.Accept(bankTerminal);
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
        }

        private void ChoiceBankTerminalView_ChildShowed(object sender, EventArgs e)
        {
            // по кнопке на каждый терминал (в обратном порядке: кнопки прижимаются к верху)
            this.panelMain.Controls.Clear();
            BankTerminal[] terminals = Controller.BankTerminals;
            this.terminalButtons = new FlatButton[terminals.Length];
            for (int i = terminals.Length - 1; i >= 0; i--)
            {
                BankTerminal terminal = terminals[i];
                FlatButton button = new FlatButton();
                button.Name = "terminal";
                button.Text = terminal.BankName + " (" + terminal.Device.DeviceFriendlyName + ")";
                button.Height = 60;
                button.Dock = DockStyle.Top;
                button.Click += delegate { this.Accept(terminal); };
                this.panelMain.Controls.Add(button);
                this.terminalButtons[i] = button;
            }
            this.InitFastButton(this.flatButtonCancel, FastKeys.F11, false, false, true, true);
            this.InitFastButton(FastKeys.Enter, false);
            this.InitFastButton(FastKeys.Up, false);
            this.InitFastButton(FastKeys.Down, false);
            this.RegisterFastKeys();
            this.SelectTerminal(0);
        }

        private void SelectTerminal(int index)
        {
            if (index < 0 || index >= this.terminalButtons.Length)
                return;
            this.current = index;
            foreach (FlatButton button in this.terminalButtons)
                button.Font = new System.Drawing.Font(button.Font, button == this.terminalButtons[index] ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);
        }

        private void ChoiceBankTerminalView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            if (e.Key == Profile.FastKeys[FastKeys.F11].Key)
            {
                Controller.Cancel();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.Enter].Key)
            {
                this.Accept(Controller.BankTerminals[this.current]);
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.Down].Key)
            {
                this.SelectTerminal(this.current + 1);
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.Up].Key)
            {
                this.SelectTerminal(this.current - 1);
                e.IsCommit = true;
            }
        }
    }
}
