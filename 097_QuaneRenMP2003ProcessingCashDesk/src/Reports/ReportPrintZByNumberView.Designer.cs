namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Reports
{
    partial class ReportPrintZByNumberView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportPrintZByNumberView));
            this.flatButtonOk = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonCancel = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.stringParamPanelFrom = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringParamPanel();
            this.stringParamPanelTo = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringParamPanel();
            this.panelMain = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).BeginInit();
            this.infoPanel.SuspendLayout();
            this.captionPanel.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // infoPanel
            // 
            this.infoPanel.Controls.Add(this.flatButtonOk);
            this.infoPanel.Controls.Add(this.flatButtonCancel);
            resources.ApplyResources(this.infoPanel, "infoPanel");
            // 
            // flatButtonOk
            // 
            resources.ApplyResources(this.flatButtonOk, "flatButtonOk");
            this.flatButtonOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonOk.Image = PictureResources.GreenButton;
            this.flatButtonOk.Name = "flatButtonOk";
            this.flatButtonOk.TabStop = false;
            this.flatButtonOk.UseVisualStyleBackColor = true;
            this.flatButtonOk.Click += new System.EventHandler(this.flatButtonOk_Click);
            // 
            // flatButtonCancel
            // 
            resources.ApplyResources(this.flatButtonCancel, "flatButtonCancel");
            this.flatButtonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonCancel.Image = PictureResources.RedButton;
            this.flatButtonCancel.Name = "flatButtonCancel";
            this.flatButtonCancel.TabStop = false;
            this.flatButtonCancel.UseVisualStyleBackColor = true;
            this.flatButtonCancel.Click += new System.EventHandler(this.flatButtonCancel_Click);
            // 
            // stringParamPanelFrom
            // 
            resources.ApplyResources(this.stringParamPanelFrom, "stringParamPanelFrom");
            this.stringParamPanelFrom.Description = "Начальный номер Z-отчета";
            this.stringParamPanelFrom.DescriptionWidth = 300;
            this.stringParamPanelFrom.DownPanel = this.stringParamPanelTo;
            this.stringParamPanelFrom.IsNumeric = true;
            this.stringParamPanelFrom.IsPasswordType = false;
            this.stringParamPanelFrom.IsSelect = false;
            this.stringParamPanelFrom.LeftPanel = null;
            this.stringParamPanelFrom.MaxLenght = 10;
            this.stringParamPanelFrom.Name = "stringParamPanelFrom";
            this.stringParamPanelFrom.RightPanel = null;
            this.stringParamPanelFrom.StringValue = "";
            this.stringParamPanelFrom.UpPanel = null;
            this.stringParamPanelFrom.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.stringParamPanel_SelectPanelMouseDown);
            // 
            // stringParamPanelTo
            // 
            resources.ApplyResources(this.stringParamPanelTo, "stringParamPanelTo");
            this.stringParamPanelTo.Description = "Конечный номер Z-отчета";
            this.stringParamPanelTo.DescriptionWidth = 300;
            this.stringParamPanelTo.DownPanel = null;
            this.stringParamPanelTo.IsNumeric = true;
            this.stringParamPanelTo.IsPasswordType = false;
            this.stringParamPanelTo.IsSelect = false;
            this.stringParamPanelTo.LeftPanel = null;
            this.stringParamPanelTo.MaxLenght = 10;
            this.stringParamPanelTo.Name = "stringParamPanelTo";
            this.stringParamPanelTo.RightPanel = null;
            this.stringParamPanelTo.StringValue = "";
            this.stringParamPanelTo.UpPanel = this.stringParamPanelFrom;
            this.stringParamPanelTo.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.stringParamPanel_SelectPanelMouseDown);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.stringParamPanelTo);
            this.panelMain.Controls.Add(this.stringParamPanelFrom);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // ReportPrintZByNumberView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Name = "ReportPrintZByNumberView";
            this.FastKeyPressed += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms.FastKeyPressedEventArgs>(this.ReportPrintZByNumberView_FastKeyPressed);
            this.ChildShowed += new System.EventHandler<System.EventArgs>(this.ReportPrintZByNumberView_ChildShowed);
            this.KeyBoardMessage += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.StringMessageEventArgs>(this.ReportPrintZByNumberView_KeyBoardMessage);
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.captionPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.panelMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
            this.infoPanel.ResumeLayout(false);
            this.captionPanel.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonOk;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonCancel;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringParamPanel stringParamPanelFrom;
        private System.Windows.Forms.Panel panelMain;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringParamPanel stringParamPanelTo;
    }
}
