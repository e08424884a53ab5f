#pragma warning disable 1591

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Reports
{
    partial class ReportPrintZByDateView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private GUIControlls.FlatButton flatButtonOk;

        private GUIControlls.FlatButton flatButtonCancel;

        private GUIControlls.DateParamPanel stringParamPanelFrom;

        private System.Windows.Forms.Panel panelMain;

        private GUIControlls.DateParamPanel stringParamPanelTo;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportPrintZByDateView));
            this.flatButtonOk = new GUIControlls.FlatButton();
            this.flatButtonCancel = new GUIControlls.FlatButton();
            this.stringParamPanelFrom = new GUIControlls.DateParamPanel();
            this.stringParamPanelTo = new GUIControlls.DateParamPanel();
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
            this.flatButtonOk.Image = global::QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.PictureResources.GreenButton;
            this.flatButtonOk.Name = "flatButtonOk";
            this.flatButtonOk.TabStop = false;
            this.flatButtonOk.UseVisualStyleBackColor = true;
            this.flatButtonOk.Click += new System.EventHandler(this.flatButtonOk_Click);
            // 
            // flatButtonCancel
            // 
            resources.ApplyResources(this.flatButtonCancel, "flatButtonCancel");
            this.flatButtonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonCancel.Image = global::QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.PictureResources.RedButton;
            this.flatButtonCancel.Name = "flatButtonCancel";
            this.flatButtonCancel.TabStop = false;
            this.flatButtonCancel.UseVisualStyleBackColor = true;
            this.flatButtonCancel.Click += new System.EventHandler(this.flatButtonCancel_Click);
            // 
            // stringParamPanelFrom
            // 
            resources.ApplyResources(this.stringParamPanelFrom, "stringParamPanelFrom");
            this.stringParamPanelFrom.DateValue = new System.DateTime(((long)(0)));
            this.stringParamPanelFrom.Description = "Начальная дата Z-отчета";
            this.stringParamPanelFrom.DescriptionWidth = 300;
            this.stringParamPanelFrom.DownPanel = this.stringParamPanelTo;
            this.stringParamPanelFrom.IsSelect = false;
            this.stringParamPanelFrom.LeftPanel = null;
            this.stringParamPanelFrom.Name = "stringParamPanelFrom";
            this.stringParamPanelFrom.RightPanel = null;
            this.stringParamPanelFrom.UpPanel = null;
            this.stringParamPanelFrom.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.stringParamPanel_SelectPanelMouseDown);
            // 
            // stringParamPanelTo
            // 
            resources.ApplyResources(this.stringParamPanelTo, "stringParamPanelTo");
            this.stringParamPanelTo.DateValue = new System.DateTime(((long)(0)));
            this.stringParamPanelTo.Description = "Конечная дата Z-отчета";
            this.stringParamPanelTo.DescriptionWidth = 300;
            this.stringParamPanelTo.DownPanel = null;
            this.stringParamPanelTo.IsSelect = false;
            this.stringParamPanelTo.LeftPanel = null;
            this.stringParamPanelTo.Name = "stringParamPanelTo";
            this.stringParamPanelTo.RightPanel = null;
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
            // ReportPrintZByDateView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Name = "ReportPrintZByDateView";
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
    }
}
#pragma warning restore 1591
