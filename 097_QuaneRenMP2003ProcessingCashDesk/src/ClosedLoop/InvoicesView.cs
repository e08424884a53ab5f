using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QuaneRen.MP2003.CashDesk.CashDeskSys.Domain;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop
{
    /// <summary>
    /// Счета-фактуры клиента (InvoicesController): чеки продаж по счету клиента с их позициями;
    /// "Вернуть позицию" возвращает выбранную позицию (если возврат разрешен), "Отмена" закрывает
    /// </summary>
    public class InvoicesView : InvoicesView1
    {
        private ListBox listItems;
        private FlatButton flatButtonRefund;
        private FlatButton flatButtonCancel;
        private readonly List<KeyValuePair<RefundReceiptCaption, Receipt.OfflineReceiptItem>> lines =
            new List<KeyValuePair<RefundReceiptCaption, Receipt.OfflineReceiptItem>>();

        public InvoicesView()
        {
            this.listItems = new ListBox();
            this.listItems.Dock = DockStyle.Fill;
            this.listItems.Font = new System.Drawing.Font("Arial", 14F);
            this.flatButtonRefund = new FlatButton();
            this.flatButtonRefund.Image = PictureResources.GreenButton;
            this.flatButtonRefund.Width = 200;
            this.flatButtonRefund.Dock = DockStyle.Right;
            this.flatButtonRefund.Click += delegate { this.RefundPosition(); };
            this.flatButtonCancel = new FlatButton();
            this.flatButtonCancel.Image = PictureResources.RedButton;
            this.flatButtonCancel.Width = 150;
            this.flatButtonCancel.Dock = DockStyle.Right;
            this.flatButtonCancel.Click += delegate { Controller.Cancel(); };
            this.infoPanel.Controls.Add(this.flatButtonRefund);
            this.infoPanel.Controls.Add(this.flatButtonCancel);
            this.Controls.Add(this.listItems);
            this.Controls.SetChildIndex(this.listItems, 0);
            this.ChildShowed += new EventHandler<EventArgs>(this.InvoicesView_ChildShowed);
            this.FastKeyPressed += new EventHandler<FastKeyPressedEventArgs>(this.InvoicesView_FastKeyPressed);
        }

        private void InvoicesView_ChildShowed(object sender, EventArgs e)
        {
            this.flatButtonRefund.Visible = Controller.IsRefundEnabled;
            if (Controller.IsRefundEnabled)
                InitFastButton(this.flatButtonRefund, FastKeys.PCashDeskRefundPositionClosedLoop, false, false, true, true);
            InitFastButton(this.flatButtonCancel, FastKeys.Cancel, false, false, true, true);
            InitFastButton(FastKeys.Up, false);
            InitFastButton(FastKeys.Down, false);
            RegisterFastKeys();
            this.lines.Clear();
            this.listItems.Items.Clear();
            foreach (RefundReceiptCaption caption in Controller.Receipts)
            {
                if (caption.Receipt == null) continue;
                foreach (Receipt.OfflineReceiptItem item in caption.Receipt.RefundReceiptItems)
                {
                    this.lines.Add(new KeyValuePair<RefundReceiptCaption, Receipt.OfflineReceiptItem>(caption, item));
                    this.listItems.Items.Add(String.Format("Чек {0}  {1}  {2}  {3} x {4}", caption.SRecNum,
                        item.ArticleCode, item.ArticleName, item.Count, item.Price));
                }
            }
            if (this.listItems.Items.Count > 0)
                this.listItems.SelectedIndex = 0;
        }

        private void InvoicesView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            if (e.Key == Profile.FastKeys[FastKeys.PCashDeskRefundPositionClosedLoop].Key && Controller.IsRefundEnabled)
                this.RefundPosition();
            else if (e.Key == Profile.FastKeys[FastKeys.Cancel].Key)
                Controller.Cancel();
            else if (!MoveListSelection(this.listItems, e.Key))
                return;
            e.IsCommit = true;
        }

        private void RefundPosition()
        {
            try
            {
                if (this.listItems.SelectedIndex >= 0)
                    Controller.RefundPosition(this.lines[this.listItems.SelectedIndex].Key, this.lines[this.listItems.SelectedIndex].Value);
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
        }
    }
}
