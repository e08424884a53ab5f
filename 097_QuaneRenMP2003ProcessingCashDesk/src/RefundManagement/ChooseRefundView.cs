using System;
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.RefundManagement
{
    /// <summary>
    /// Выбор одного из нескольких найденных чеков продажи (ChooseRefundController): OK открывает тело
    /// возврата выбранного чека, Отмена закрывает выбор
    /// </summary>
    public class ChooseRefundView : ChooseRefundView1
    {
        private ListBox listReceipts;

        public ChooseRefundView()
        {
            this.listReceipts = new ListBox();
            this.listReceipts.Dock = DockStyle.Fill;
            this.listReceipts.Font = new System.Drawing.Font("Arial", 14F);
            FlatButton flatButtonOk = new FlatButton();
            flatButtonOk.Image = PictureResources.GreenButton;
            flatButtonOk.Text = "OK";
            flatButtonOk.Width = 150;
            flatButtonOk.Dock = DockStyle.Right;
            flatButtonOk.Click += delegate { this.ChooseReceipt(); };
            FlatButton flatButtonCancel = new FlatButton();
            flatButtonCancel.Image = PictureResources.RedButton;
            flatButtonCancel.Text = "Отмена";
            flatButtonCancel.Width = 150;
            flatButtonCancel.Dock = DockStyle.Right;
            flatButtonCancel.Click += delegate { this.Controller.Hide(); };
            this.infoPanel.Controls.Add(flatButtonOk);
            this.infoPanel.Controls.Add(flatButtonCancel);
            this.Controls.Add(this.listReceipts);
            this.Controls.SetChildIndex(this.listReceipts, 0);
            this.ChildShowed += new EventHandler<EventArgs>(this.ChooseRefundView_ChildShowed);
        }

        private void ChooseRefundView_ChildShowed(object sender, EventArgs e)
        {
            this.listReceipts.Items.Clear();
            foreach (RefundReceiptCaption caption in Controller.Receipts)
            {
                this.listReceipts.Items.Add(String.Format("Чек {0}  касса {1}  смена {2}", caption.SRecNum, caption.CashDeskId, caption.SessId));
            }
            if (this.listReceipts.Items.Count > 0)
                this.listReceipts.SelectedIndex = 0;
        }

        private void ChooseReceipt()
        {
            try
            {
                if (this.listReceipts.SelectedIndex >= 0)
                    Controller.ChooseReceipt(Controller.Receipts[this.listReceipts.SelectedIndex]);
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
        }
    }
}
