using System;
using System.Windows.Forms;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.RefundManagement
{
    /// <summary>
    /// Тело чека возврата (RefundBodyController): позиции найденного чека продажи с проданным и
    /// возвращаемым количеством; все позиции, очистить, количество выбранной позиции (или код/штрихкод
    /// товара с клавиатуры кассы), оплата возврата, выход
    /// </summary>
    public class RefundBodyView : RefundBodyView1
    {
        private ListBox listItems;
        private Label labelSum;
        private FlowLayoutPanel panelButtons;
        private FlatButton flatButtonAddItems;
        private FlatButton flatButtonClearItems;
        private FlatButton flatButtonSetCount;
        private FlatButton flatButtonAccept;
        private FlatButton flatButtonExit;

        public RefundBodyView()
        {
            this.labelSum = new Label();
            this.labelSum.Dock = DockStyle.Top;
            this.labelSum.Height = 30;
            this.listItems = new ListBox();
            this.listItems.Dock = DockStyle.Fill;
            this.listItems.Font = new System.Drawing.Font("Arial", 14F);
            this.panelButtons = new FlowLayoutPanel();
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Height = 60;
            this.flatButtonAddItems = AddButton(delegate { Controller.AddItems(); });
            this.flatButtonClearItems = AddButton(delegate { Controller.ClearItems(); });
            this.flatButtonSetCount = AddButton(this.SetCount);
            this.flatButtonAccept = AddButton(delegate { Controller.Accept(); });
            this.flatButtonExit = AddButton(delegate { Controller.Exit(); });
            Panel panelMain = new Panel();
            panelMain.Dock = DockStyle.Fill;
            panelMain.Controls.AddRange(new Control[] { this.listItems, this.labelSum, this.panelButtons });
            this.Controls.Add(panelMain);
            this.Controls.SetChildIndex(panelMain, 0);

            this.ChildShowed += new EventHandler<EventArgs>(this.RefundBodyView_ChildShowed);
            this.FastKeyPressed += new EventHandler<FastKeyPressedEventArgs>(this.RefundBodyView_FastKeyPressed);
            this.KeyBoardMessage += new EventHandler<StringMessageEventArgs>(this.RefundBodyView_KeyBoardMessage);
        }

        private FlatButton AddButton(MethodInvoker action)
        {
            FlatButton button = new FlatButton();
            button.Width = 180;
            button.Height = 50;
            button.Click += delegate { this.Run(action); };
            this.panelButtons.Controls.Add(button);
            return button;
        }

        private void Run(MethodInvoker action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
            if (this.Controller != null && this.Visible)
                this.UpdateItems();
        }

        private void SetCount()
        {
            Receipt.OfflineReceiptItem[] items = Controller.RefundReceipt.RefundReceiptItems;
            if (this.listItems.SelectedIndex >= 0 && this.listItems.SelectedIndex < items.Length)
                Controller.SetCount(items[this.listItems.SelectedIndex]);
        }

        private void UpdateItems()
        {
            int selected = this.listItems.SelectedIndex;
            this.listItems.Items.Clear();
            foreach (Receipt.OfflineReceiptItem item in Controller.RefundReceipt.RefundReceiptItems)
            {
                this.listItems.Items.Add(String.Format("{0}  {1}  {2} x {3}  возврат: {4}", item.ArticleCode,
                    item.ArticleName, item.Count, item.Price, item.SelectedCount));
            }
            this.listItems.SelectedIndex = Math.Min(Math.Max(selected, 0), this.listItems.Items.Count - 1);
            this.labelSum.Text = "К возврату: " + Controller.RefundReceipt.ReceiptSum.ToString("F");
        }

        private void RefundBodyView_ChildShowed(object sender, EventArgs e)
        {
            InitFastButton(this.flatButtonAddItems, FastKeys.RefundBodyAddItems, false, false, true, true);
            InitFastButton(this.flatButtonClearItems, FastKeys.RefundBodyClearItems, false, false, true, true);
            InitFastButton(this.flatButtonSetCount, FastKeys.RefundBodySetCount, false, false, true, true);
            InitFastButton(this.flatButtonAccept, FastKeys.PCashDeskRefundBodySpecify, false, false, true, true);
            InitFastButton(this.flatButtonExit, FastKeys.PCashDeskRefundBodyCancel, false, false, true, true);
            InitFastButton(FastKeys.Up, false);
            InitFastButton(FastKeys.Down, false);
            RegisterFastKeys();
            this.UpdateItems();
        }

        private void RefundBodyView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            if (e.Key == Profile.FastKeys[FastKeys.RefundBodyAddItems].Key)
                this.Run(delegate { Controller.AddItems(); });
            else if (e.Key == Profile.FastKeys[FastKeys.RefundBodyClearItems].Key)
                this.Run(delegate { Controller.ClearItems(); });
            else if (e.Key == Profile.FastKeys[FastKeys.RefundBodySetCount].Key)
                this.Run(this.SetCount);
            else if (e.Key == Profile.FastKeys[FastKeys.PCashDeskRefundBodySpecify].Key)
                this.Run(delegate { Controller.Accept(); });
            else if (e.Key == Profile.FastKeys[FastKeys.PCashDeskRefundBodyCancel].Key)
                this.Run(delegate { Controller.Exit(); });
            else if (!MoveListSelection(this.listItems, e.Key))
                return;
            e.IsCommit = true;
        }

        private void RefundBodyView_KeyBoardMessage(object sender, StringMessageEventArgs e)
        {
            // код или штрихкод товара: количество возврата этой позиции
            if (!e.PieceOfMessage)
                this.Run(delegate { Controller.SetReceiptItem(e.Message); });
        }
    }
}
