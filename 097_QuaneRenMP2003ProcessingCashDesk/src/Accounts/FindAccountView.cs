using System;
using System.Windows.Forms;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Accounts
{
    /// <summary>
    /// Список счетов клиента (FindAccountController): счета загружаются с процессингового центра
    /// при показе, "Выбрать" передает выбранный счет контроллеру, "Отмена" закрывает без выбора
    /// </summary>
    public class FindAccountView : FindAccountView1
    {
        private ListBox listBoxAccounts;
        private FlowLayoutPanel panelButtons;
        private FlatButton flatButtonOk;
        private FlatButton flatButtonCancel;

        public FindAccountView()
        {
            this.listBoxAccounts = new ListBox();
            this.listBoxAccounts.Dock = DockStyle.Fill;
            this.listBoxAccounts.Font = new System.Drawing.Font("Arial", 14F);
            this.listBoxAccounts.DoubleClick += delegate { this.Select(); };
            this.listBoxAccounts.Format += delegate(object sender, ListControlConvertEventArgs a)
            {
                Account account = (Account)a.ListItem;
                a.Value = String.Format("{0}  {1}  {2}  {3:f2}", account.AccountNumber, account.AccountTypeName,
                    account.CurrencyName, account.AccountSum);
            };
            this.listBoxAccounts.FormattingEnabled = true;
            this.panelButtons = new FlowLayoutPanel();
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Height = 60;
            this.flatButtonOk = AddButton("Выбрать", this.Select);
            this.flatButtonCancel = AddButton("Отмена", delegate { Controller.Hide(); });
            this.Controls.Add(this.listBoxAccounts);
            this.Controls.Add(this.panelButtons);
            this.Controls.SetChildIndex(this.listBoxAccounts, 0);
            this.Controls.SetChildIndex(this.panelButtons, 1);

            this.ChildShowed += new EventHandler<EventArgs>(this.FindAccountView_ChildShowed);
            this.FastKeyPressed += new EventHandler<FastKeyPressedEventArgs>(this.FindAccountView_FastKeyPressed);
        }

        private FlatButton AddButton(string text, MethodInvoker action)
        {
            FlatButton button = new FlatButton();
            button.Text = text;
            button.Width = 200;
            button.Height = 50;
            button.Click += delegate
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    Controller.MessageService.ShowAndLogException(ex);
                }
            };
            this.panelButtons.Controls.Add(button);
            return button;
        }

        private new void Select()
        {
            Account account = this.listBoxAccounts.SelectedItem as Account;
            if (account != null)
                Controller.SetSelectedAccount(account);
        }

        private void FindAccountView_ChildShowed(object sender, EventArgs e)
        {
            InitFastButton(this.flatButtonOk, FastKeys.Enter, false, false, true, true);
            InitFastButton(this.flatButtonCancel, FastKeys.Esc, false, false, true, true);
            InitFastButton(FastKeys.Close, false);
            InitFastButton(FastKeys.Up, false);
            InitFastButton(FastKeys.Down, false);
            RegisterFastKeys();
            this.listBoxAccounts.Items.Clear();
            Account[] accounts = Controller.LoadClientAccounts();
            if (accounts == null)
                return;
            this.listBoxAccounts.Items.AddRange(accounts);
            if (accounts.Length > 0)
                this.listBoxAccounts.SelectedIndex = 0;
        }

        private void FindAccountView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            if (e.Key == Profile.FastKeys[FastKeys.Esc].Key || e.Key == Profile.FastKeys[FastKeys.Close].Key)
            {
                Controller.Hide();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.Enter].Key)
            {
                Select();
                e.IsCommit = true;
            }
            else if (MoveListSelection(this.listBoxAccounts, e.Key))
                e.IsCommit = true;
        }
    }
}
