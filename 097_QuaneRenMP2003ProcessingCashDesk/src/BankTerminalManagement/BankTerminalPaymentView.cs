using System;
using System.Windows.Forms;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.BankTerminalManagement
{
    /// <summary>
    /// Оплата через банковский терминал: состояние терминала, номер авторизации для офлайн-терминала
    /// (BankTerminalPaymentController: Accept, Cancel, IsOffline, CaptionText/CaptionColor/CaptionFontColor)
    /// </summary>
    public class BankTerminalPaymentView : BankTerminalPaymentView1
    {
        private FlatButton flatButtonOk;
        private FlatButton flatButtonCancel;
        private Label labelCaption;
        private Label labelStatus;
        private StringParamPanel offlineNumberPanel;
        private Panel panelMain;

        public BankTerminalPaymentView()
        {
            this.flatButtonOk = new FlatButton();
            this.flatButtonCancel = new FlatButton();
            this.labelCaption = new Label();
            this.labelStatus = new Label();
            this.offlineNumberPanel = new StringParamPanel();
            this.panelMain = new Panel();

            this.flatButtonOk.Name = "flatButtonOk";
            this.flatButtonOk.Image = PictureResources.GreenButton;
            this.flatButtonOk.Text = "OK";
            this.flatButtonOk.Width = 150;
            this.flatButtonOk.Dock = DockStyle.Right;
            this.flatButtonOk.Click += delegate { this.Accept(); };
            this.flatButtonCancel.Image = PictureResources.RedButton;
            this.flatButtonCancel.Text = "Отмена";
            this.flatButtonCancel.Width = 150;
            this.flatButtonCancel.Dock = DockStyle.Right;
            this.flatButtonCancel.Click += delegate { this.Cancel(); };
            this.infoPanel.Controls.Add(this.flatButtonOk);
            this.infoPanel.Controls.Add(this.flatButtonCancel);

            this.labelCaption.Dock = DockStyle.Top;
            this.labelCaption.Height = 60;
            this.labelCaption.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold);
            this.labelCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelStatus.Dock = DockStyle.Top;
            this.labelStatus.Height = 60;
            this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.offlineNumberPanel.Name = "offlineNumberPanel";
            this.offlineNumberPanel.Description = "Номер авторизации";
            this.offlineNumberPanel.DescriptionWidth = 300;
            this.offlineNumberPanel.Dock = DockStyle.Top;
            this.panelMain.Dock = DockStyle.Fill;
            this.panelMain.Controls.Add(this.offlineNumberPanel);
            this.panelMain.Controls.Add(this.labelStatus);
            this.panelMain.Controls.Add(this.labelCaption);
            this.Controls.Add(this.panelMain);
            this.Controls.SetChildIndex(this.panelMain, 0);

            this.ChildShowed += new EventHandler<EventArgs>(this.BankTerminalPaymentView_ChildShowed);
            this.KeyBoardMessage += new EventHandler<DeviceManagement.StringMessageEventArgs>(this.BankTerminalPaymentView_KeyBoardMessage);
            this.FastKeyPressed += new EventHandler<FastKeyPressedEventArgs>(this.BankTerminalPaymentView_FastKeyPressed);
        }

        /// <summary>
        /// Сообщение терминала (приходит из потока транзакции)
        /// </summary>
        public string TerminalStatusMessage
        {
            set { this.DoOperationTheViewThread(delegate { this.labelStatus.Text = value; }); }
        }

        /// <summary>
        /// Номер авторизации, введенный кассиром для офлайн-терминала
        /// </summary>
        public string OfflineNumber
        {
            get { return this.offlineNumberPanel.StringValue; }
        }

        private void Accept()
        {
            try
            {
                if (Controller.IsOffline) Controller.Accept();
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
        }

        private void Cancel()
        {
            try
            {
                Controller.Cancel();
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
        }

        private void BankTerminalPaymentView_ChildShowed(object sender, EventArgs e)
        {
            this.labelCaption.Text = Controller.CaptionText;
            this.labelCaption.BackColor = Controller.CaptionColor;
            this.labelCaption.ForeColor = Controller.CaptionFontColor;
            this.offlineNumberPanel.Visible = Controller.IsOffline;
            this.flatButtonOk.Visible = Controller.IsOffline;
            this.offlineNumberPanel.IsSelect = Controller.IsOffline;
            this.InitFastButton(this.flatButtonOk, FastKeys.F10, false, false, true, true);
            this.InitFastButton(this.flatButtonCancel, FastKeys.F11, false, false, true, true);
            this.RegisterFastKeys();
        }

        private void BankTerminalPaymentView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            if (e.Key == Profile.FastKeys[FastKeys.F11].Key)
            {
                this.Cancel();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.F10].Key)
            {
                this.Accept();
                e.IsCommit = true;
            }
        }

        private void BankTerminalPaymentView_KeyBoardMessage(object sender, DeviceManagement.StringMessageEventArgs e)
        {
            if (!this.offlineNumberPanel.Visible) return;
            if (e.PieceOfMessage)
                this.offlineNumberPanel.AddString(e.Message);
            else
                this.offlineNumberPanel.StringValue = e.Message;
        }
    }
}
