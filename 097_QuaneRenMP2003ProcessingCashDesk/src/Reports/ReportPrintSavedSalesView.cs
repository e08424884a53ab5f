using System;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Reports
{
    /// <summary>
    /// Ввод диапазона дат для печати отчета по отложенным продажам
    /// (как у Z-отчета по датам: ReportPrintSavedSalesController.Print(dateFrom, dateTo))
    /// </summary>
    public class ReportPrintSavedSalesView : ReportPrintSavedSalesView1
    {
        private FlatButton flatButtonOk;
        private FlatButton flatButtonCancel;
        private DateParamPanel dateParamPanelFrom;
        private DateParamPanel dateParamPanelTo;
        private System.Windows.Forms.Panel panelMain;
        private DateParamPanel currentPanel;

        public ReportPrintSavedSalesView()
        {
            this.flatButtonOk = new FlatButton();
            this.flatButtonCancel = new FlatButton();
            this.dateParamPanelFrom = new DateParamPanel();
            this.dateParamPanelTo = new DateParamPanel();
            this.panelMain = new System.Windows.Forms.Panel();

            this.flatButtonOk.Image = PictureResources.GreenButton;
            this.flatButtonOk.Text = "OK";
            this.flatButtonOk.Width = 150;
            this.flatButtonOk.Dock = System.Windows.Forms.DockStyle.Right;
            this.flatButtonOk.Click += delegate { this.SpecifyData(); };
            this.flatButtonCancel.Image = PictureResources.RedButton;
            this.flatButtonCancel.Text = "Отмена";
            this.flatButtonCancel.Width = 150;
            this.flatButtonCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.flatButtonCancel.Click += delegate { this.Controller.Hide(); };
            this.infoPanel.Controls.Add(this.flatButtonOk);
            this.infoPanel.Controls.Add(this.flatButtonCancel);

            this.dateParamPanelFrom.Description = "Начальная дата";
            this.dateParamPanelFrom.DescriptionWidth = 300;
            this.dateParamPanelFrom.DownPanel = this.dateParamPanelTo;
            this.dateParamPanelFrom.Dock = System.Windows.Forms.DockStyle.Top;
            this.dateParamPanelTo.Description = "Конечная дата";
            this.dateParamPanelTo.DescriptionWidth = 300;
            this.dateParamPanelTo.UpPanel = this.dateParamPanelFrom;
            this.dateParamPanelTo.Dock = System.Windows.Forms.DockStyle.Top;
            this.dateParamPanelFrom.SelectPanelMouseDown += delegate { this.CurrentPanel = this.dateParamPanelFrom; };
            this.dateParamPanelTo.SelectPanelMouseDown += delegate { this.CurrentPanel = this.dateParamPanelTo; };
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Controls.Add(this.dateParamPanelTo);
            this.panelMain.Controls.Add(this.dateParamPanelFrom);
            this.Controls.Add(this.panelMain);
            this.Controls.SetChildIndex(this.panelMain, 0);

            this.ChildShowed += new EventHandler<EventArgs>(this.ReportPrintSavedSalesView_ChildShowed);
            this.FastKeyPressed += new EventHandler<FastKeyPressedEventArgs>(this.ReportPrintSavedSalesView_FastKeyPressed);
            this.KeyBoardMessage += new EventHandler<StringMessageEventArgs>(this.ReportPrintSavedSalesView_KeyBoardMessage);
        }

        /// <summary>
        /// Текущий параметр
        /// </summary>
        private DateParamPanel CurrentPanel
        {
            get { return this.currentPanel; }
            set
            {
                if (this.currentPanel != null) this.currentPanel.IsSelect = false;
                this.currentPanel = value;
                this.currentPanel.IsSelect = true;
            }
        }

        private void SpecifyData()
        {
            try
            {
                this.Controller.Print(this.dateParamPanelFrom.DateValue, this.dateParamPanelTo.DateValue);
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
        }

        private void ReportPrintSavedSalesView_ChildShowed(object sender, EventArgs e)
        {
            this.InitFastButton(this.flatButtonOk, FastKeys.F10, false, false, true, true);
            this.InitFastButton(this.flatButtonCancel, FastKeys.F11, false, false, true, true);
            this.InitFastButton(FastKeys.Casual1, false);
            this.InitFastButton(FastKeys.Casual2, false);
            this.RegisterFastKeys();

            this.dateParamPanelFrom.DateValue = DateTime.Today.AddDays(-1);
            this.dateParamPanelTo.DateValue = DateTime.Today;
            this.CurrentPanel = this.dateParamPanelFrom;
        }

        private void ReportPrintSavedSalesView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            if (e.Key == Profile.FastKeys[FastKeys.F11].Key)
            {
                Controller.Hide();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.F10].Key)
            {
                this.SpecifyData();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.Casual2].Key)
            {
                this.CurrentPanel = this.dateParamPanelTo;
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.Casual1].Key)
            {
                this.CurrentPanel = this.dateParamPanelFrom;
                e.IsCommit = true;
            }
        }

        private void ReportPrintSavedSalesView_KeyBoardMessage(object sender, StringMessageEventArgs e)
        {
            if (this.CurrentPanel == null) return;
            if (e.PieceOfMessage)
                this.CurrentPanel.AddString(e.Message);
            else
                this.CurrentPanel.SetDate(e.Message);
        }
    }
}
