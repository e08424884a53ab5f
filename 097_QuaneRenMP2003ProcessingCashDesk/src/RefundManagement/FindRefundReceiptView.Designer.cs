namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.RefundManagement
{
    partial class FindRefundReceiptView
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindRefundReceiptView));
            this.flatButtonShowReasons = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonOk = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonCancel = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelContainer = new System.Windows.Forms.Panel();
            this.dateParamPanelReceiptDate = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.DateParamPanel();
            this.stringParamPanelSAreaNumber = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringParamPanel();
            this.stringParamPanelCashDeskNumber = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringParamPanel();
            this.stringParamPanelSystemNumber = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringParamPanel();
            this.stringParamPanelFiscalNumber = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringParamPanel();
            this.stringParamPanelBarCode = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringParamPanel();
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).BeginInit();
            this.infoPanel.SuspendLayout();
            this.captionPanel.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // infoPanel
            // 
            this.infoPanel.Controls.Add(this.flatButtonShowReasons);
            this.infoPanel.Controls.Add(this.flatButtonOk);
            this.infoPanel.Controls.Add(this.flatButtonCancel);
            resources.ApplyResources(this.infoPanel, "infoPanel");
            // 
            // flatButtonShowReasons
            // 
            this.flatButtonShowReasons.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButtonShowReasons, "flatButtonShowReasons");
            this.flatButtonShowReasons.Image = PictureResources.RefundReasonControllerPicture;
            this.flatButtonShowReasons.Name = "flatButtonShowReasons";
            this.flatButtonShowReasons.TabStop = false;
            this.flatButtonShowReasons.UseVisualStyleBackColor = true;
            this.flatButtonShowReasons.Click += new System.EventHandler(this.flatButtonShowReasons_Click);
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
            // panelMain
            // 
            this.panelMain.Controls.Add(this.panelContainer);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // panelContainer
            // 
            resources.ApplyResources(this.panelContainer, "panelContainer");
            this.panelContainer.Controls.Add(this.dateParamPanelReceiptDate);
            this.panelContainer.Controls.Add(this.stringParamPanelSAreaNumber);
            this.panelContainer.Controls.Add(this.stringParamPanelCashDeskNumber);
            this.panelContainer.Controls.Add(this.stringParamPanelSystemNumber);
            this.panelContainer.Controls.Add(this.stringParamPanelFiscalNumber);
            this.panelContainer.Controls.Add(this.stringParamPanelBarCode);
            this.panelContainer.Name = "panelContainer";
            // 
            // dateParamPanelReceiptDate
            // 
            this.dateParamPanelReceiptDate.DateValue = new System.DateTime(((long)(0)));
            resources.ApplyResources(this.dateParamPanelReceiptDate, "dateParamPanelReceiptDate");
            this.dateParamPanelReceiptDate.DescriptionWidth = 300;
            this.dateParamPanelReceiptDate.DownPanel = null;
            this.dateParamPanelReceiptDate.IsSelect = false;
            this.dateParamPanelReceiptDate.LeftPanel = null;
            this.dateParamPanelReceiptDate.Name = "dateParamPanelReceiptDate";
            this.dateParamPanelReceiptDate.RightPanel = null;
            this.dateParamPanelReceiptDate.UpPanel = this.stringParamPanelSAreaNumber;
            this.dateParamPanelReceiptDate.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.stringParamPanel_SelectPanelMouseDown);
            // 
            // stringParamPanelSAreaNumber
            // 
            resources.ApplyResources(this.stringParamPanelSAreaNumber, "stringParamPanelSAreaNumber");
            this.stringParamPanelSAreaNumber.DescriptionWidth = 300;
            this.stringParamPanelSAreaNumber.DownPanel = this.dateParamPanelReceiptDate;
            this.stringParamPanelSAreaNumber.IsNumeric = true;
            this.stringParamPanelSAreaNumber.IsPasswordType = false;
            this.stringParamPanelSAreaNumber.IsSelect = false;
            this.stringParamPanelSAreaNumber.LeftPanel = null;
            this.stringParamPanelSAreaNumber.MaxLenght = 10;
            this.stringParamPanelSAreaNumber.Name = "stringParamPanelSAreaNumber";
            this.stringParamPanelSAreaNumber.RightPanel = null;
            this.stringParamPanelSAreaNumber.StringValue = "";
            this.stringParamPanelSAreaNumber.UpPanel = this.stringParamPanelCashDeskNumber;
            this.stringParamPanelSAreaNumber.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.stringParamPanel_SelectPanelMouseDown);
            // 
            // stringParamPanelCashDeskNumber
            // 
            resources.ApplyResources(this.stringParamPanelCashDeskNumber, "stringParamPanelCashDeskNumber");
            this.stringParamPanelCashDeskNumber.DescriptionWidth = 300;
            this.stringParamPanelCashDeskNumber.DownPanel = this.stringParamPanelSAreaNumber;
            this.stringParamPanelCashDeskNumber.IsNumeric = true;
            this.stringParamPanelCashDeskNumber.IsPasswordType = false;
            this.stringParamPanelCashDeskNumber.IsSelect = false;
            this.stringParamPanelCashDeskNumber.LeftPanel = null;
            this.stringParamPanelCashDeskNumber.MaxLenght = 10;
            this.stringParamPanelCashDeskNumber.Name = "stringParamPanelCashDeskNumber";
            this.stringParamPanelCashDeskNumber.RightPanel = null;
            this.stringParamPanelCashDeskNumber.StringValue = "";
            this.stringParamPanelCashDeskNumber.UpPanel = this.stringParamPanelSystemNumber;
            this.stringParamPanelCashDeskNumber.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.stringParamPanel_SelectPanelMouseDown);
            // 
            // stringParamPanelSystemNumber
            // 
            resources.ApplyResources(this.stringParamPanelSystemNumber, "stringParamPanelSystemNumber");
            this.stringParamPanelSystemNumber.DescriptionWidth = 300;
            this.stringParamPanelSystemNumber.DownPanel = this.stringParamPanelCashDeskNumber;
            this.stringParamPanelSystemNumber.IsNumeric = true;
            this.stringParamPanelSystemNumber.IsPasswordType = false;
            this.stringParamPanelSystemNumber.IsSelect = false;
            this.stringParamPanelSystemNumber.LeftPanel = null;
            this.stringParamPanelSystemNumber.MaxLenght = 10;
            this.stringParamPanelSystemNumber.Name = "stringParamPanelSystemNumber";
            this.stringParamPanelSystemNumber.RightPanel = null;
            this.stringParamPanelSystemNumber.StringValue = "";
            this.stringParamPanelSystemNumber.UpPanel = this.stringParamPanelFiscalNumber;
            this.stringParamPanelSystemNumber.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.stringParamPanel_SelectPanelMouseDown);
            // 
            // stringParamPanelFiscalNumber
            // 
            resources.ApplyResources(this.stringParamPanelFiscalNumber, "stringParamPanelFiscalNumber");
            this.stringParamPanelFiscalNumber.DescriptionWidth = 300;
            this.stringParamPanelFiscalNumber.DownPanel = this.stringParamPanelSystemNumber;
            this.stringParamPanelFiscalNumber.IsNumeric = true;
            this.stringParamPanelFiscalNumber.IsPasswordType = false;
            this.stringParamPanelFiscalNumber.IsSelect = false;
            this.stringParamPanelFiscalNumber.LeftPanel = null;
            this.stringParamPanelFiscalNumber.MaxLenght = 10;
            this.stringParamPanelFiscalNumber.Name = "stringParamPanelFiscalNumber";
            this.stringParamPanelFiscalNumber.RightPanel = null;
            this.stringParamPanelFiscalNumber.StringValue = "";
            this.stringParamPanelFiscalNumber.UpPanel = this.stringParamPanelBarCode;
            this.stringParamPanelFiscalNumber.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.stringParamPanel_SelectPanelMouseDown);
            // 
            // stringParamPanelBarCode
            // 
            resources.ApplyResources(this.stringParamPanelBarCode, "stringParamPanelBarCode");
            this.stringParamPanelBarCode.DescriptionWidth = 300;
            this.stringParamPanelBarCode.DownPanel = this.stringParamPanelFiscalNumber;
            this.stringParamPanelBarCode.IsNumeric = true;
            this.stringParamPanelBarCode.IsPasswordType = false;
            this.stringParamPanelBarCode.IsSelect = false;
            this.stringParamPanelBarCode.LeftPanel = null;
            this.stringParamPanelBarCode.MaxLenght = 10;
            this.stringParamPanelBarCode.Name = "stringParamPanelBarCode";
            this.stringParamPanelBarCode.RightPanel = null;
            this.stringParamPanelBarCode.StringValue = "";
            this.stringParamPanelBarCode.UpPanel = null;
            this.stringParamPanelBarCode.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.stringParamPanel_SelectPanelMouseDown);
            // 
            // FindRefundReceiptView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Name = "FindRefundReceiptView";
            this.FastKeyPressed += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms.FastKeyPressedEventArgs>(this.FindRefundReceiptView_FastKeyPressed);
            this.ChildShowed += new System.EventHandler<System.EventArgs>(this.FindRefundReceiptView_ChildShowed);
            this.ArticleMessage += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.StringMessageEventArgs>(this.FindRefundReceiptView_ArticleMessage);
            this.KeyBoardMessage += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.StringMessageEventArgs>(this.FindRefundReceiptView_KeyBoardMessage);
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.captionPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.panelMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
            this.infoPanel.ResumeLayout(false);
            this.captionPanel.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonShowReasons;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonOk;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonCancel;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panelContainer;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringParamPanel stringParamPanelSAreaNumber;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.DateParamPanel dateParamPanelReceiptDate;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringParamPanel stringParamPanelCashDeskNumber;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringParamPanel stringParamPanelSystemNumber;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringParamPanel stringParamPanelFiscalNumber;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringParamPanel stringParamPanelBarCode;
    }
}
