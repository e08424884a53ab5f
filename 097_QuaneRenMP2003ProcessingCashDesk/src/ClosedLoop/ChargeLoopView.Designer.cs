namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop {
    partial class ChargeLoopView {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChargeLoopView));
            this.groupBoxSum = new System.Windows.Forms.GroupBox();
            this.moneyLabelRest = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.MoneyLabel();
            this.labelRest = new System.Windows.Forms.Label();
            this.moneyParamPanelIncome = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.MoneyParamPanel();
            this.moneyParamPanelSum = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.MoneyParamPanel();
            this.moneyLabelIncome = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.MoneyLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.flatButtonExit = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonOk = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonCancel = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.paymentTypeControl = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.PaymentTypeControl();
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).BeginInit();
            this.infoPanel.SuspendLayout();
            this.captionPanel.SuspendLayout();
            this.groupBoxSum.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // infoPanel
            // 
            this.infoPanel.Controls.Add(this.flatButtonExit);
            this.infoPanel.Controls.Add(this.flatButtonOk);
            this.infoPanel.Controls.Add(this.flatButtonCancel);
            resources.ApplyResources(this.infoPanel, "infoPanel");
            // 
            // groupBoxSum
            // 
            this.groupBoxSum.Controls.Add(this.moneyLabelRest);
            this.groupBoxSum.Controls.Add(this.labelRest);
            this.groupBoxSum.Controls.Add(this.moneyParamPanelIncome);
            this.groupBoxSum.Controls.Add(this.moneyParamPanelSum);
            this.groupBoxSum.Controls.Add(this.moneyLabelIncome);
            this.groupBoxSum.Controls.Add(this.label4);
            resources.ApplyResources(this.groupBoxSum, "groupBoxSum");
            this.groupBoxSum.Name = "groupBoxSum";
            this.groupBoxSum.TabStop = false;
            // 
            // moneyLabelRest
            // 
            resources.ApplyResources(this.moneyLabelRest, "moneyLabelRest");
            this.moneyLabelRest.BackColor = System.Drawing.Color.Transparent;
            this.moneyLabelRest.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.moneyLabelRest.ForeColor = System.Drawing.Color.DarkGreen;
            this.moneyLabelRest.MaxMoneyValue = ((QuaneRen.Globals.Units.Money)(resources.GetObject("moneyLabelRest.MaxMoneyValue")));
            this.moneyLabelRest.MoneyValue = ((QuaneRen.Globals.Units.Money)(resources.GetObject("moneyLabelRest.MoneyValue")));
            this.moneyLabelRest.Name = "moneyLabelRest";
            // 
            // labelRest
            // 
            resources.ApplyResources(this.labelRest, "labelRest");
            this.labelRest.ForeColor = System.Drawing.Color.DarkGreen;
            this.labelRest.Name = "labelRest";
            // 
            // moneyParamPanelIncome
            // 
            resources.ApplyResources(this.moneyParamPanelIncome, "moneyParamPanelIncome");
            this.moneyParamPanelIncome.Description = "Сумма от клиента";
            this.moneyParamPanelIncome.DescriptionWidth = 180;
            this.moneyParamPanelIncome.DownPanel = null;
            this.moneyParamPanelIncome.IsSelect = false;
            this.moneyParamPanelIncome.LeftPanel = null;
            this.moneyParamPanelIncome.MoneyValue = ((QuaneRen.Globals.Units.Money)(resources.GetObject("moneyParamPanelIncome.MoneyValue")));
            this.moneyParamPanelIncome.Name = "moneyParamPanelIncome";
            this.moneyParamPanelIncome.RightPanel = null;
            this.moneyParamPanelIncome.ShowCurrencyName = true;
            this.moneyParamPanelIncome.ShowVirtualKeyboard = true;
            this.moneyParamPanelIncome.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.moneyParamPanelIncome.TextEditFont = new System.Drawing.Font("Arial", 21.25F, System.Drawing.FontStyle.Bold);
            this.moneyParamPanelIncome.UpPanel = this.moneyParamPanelSum;
            this.moneyParamPanelIncome.ValueChanged += new System.EventHandler(this.moneyParamPanelIncome_ValueChanged);
            this.moneyParamPanelIncome.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.SelectingPanel_SelectPanelMouseDown);
            this.moneyParamPanelIncome.SelectModeChanged += new System.EventHandler(this.moneyParamPanelIncome_SelectModeChanged);
            // 
            // moneyParamPanelSum
            // 
            resources.ApplyResources(this.moneyParamPanelSum, "moneyParamPanelSum");
            this.moneyParamPanelSum.Description = "Принять сумму";
            this.moneyParamPanelSum.DescriptionWidth = 180;
            this.moneyParamPanelSum.DownPanel = this.moneyParamPanelIncome;
            this.moneyParamPanelSum.IsSelect = true;
            this.moneyParamPanelSum.LeftPanel = null;
            this.moneyParamPanelSum.MoneyValue = ((QuaneRen.Globals.Units.Money)(resources.GetObject("moneyParamPanelSum.MoneyValue")));
            this.moneyParamPanelSum.Name = "moneyParamPanelSum";
            this.moneyParamPanelSum.RightPanel = null;
            this.moneyParamPanelSum.ShowCurrencyName = true;
            this.moneyParamPanelSum.ShowVirtualKeyboard = true;
            this.moneyParamPanelSum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.moneyParamPanelSum.TextEditFont = new System.Drawing.Font("Arial", 21.25F, System.Drawing.FontStyle.Bold);
            this.moneyParamPanelSum.UpPanel = null;
            this.moneyParamPanelSum.ValueChanged += new System.EventHandler(this.moneyParamPanelSum_ValueChanged);
            this.moneyParamPanelSum.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.SelectingPanel_SelectPanelMouseDown);
            // 
            // moneyLabelIncome
            // 
            resources.ApplyResources(this.moneyLabelIncome, "moneyLabelIncome");
            this.moneyLabelIncome.BackColor = System.Drawing.Color.Transparent;
            this.moneyLabelIncome.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.moneyLabelIncome.MaxMoneyValue = ((QuaneRen.Globals.Units.Money)(resources.GetObject("moneyLabelIncome.MaxMoneyValue")));
            this.moneyLabelIncome.MoneyValue = ((QuaneRen.Globals.Units.Money)(resources.GetObject("moneyLabelIncome.MoneyValue")));
            this.moneyLabelIncome.Name = "moneyLabelIncome";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // flatButtonExit
            // 
            resources.ApplyResources(this.flatButtonExit, "flatButtonExit");
            this.flatButtonExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonExit.Image = global::QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.PictureResources.ExitFormIcon;
            this.flatButtonExit.Name = "flatButtonExit";
            this.flatButtonExit.TabStop = false;
            this.flatButtonExit.UseVisualStyleBackColor = true;
            this.flatButtonExit.Click += new System.EventHandler(this.flatButtonExit_Click);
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
            // paymentTypeControl
            // 
            this.paymentTypeControl.ChoiceColor = System.Drawing.SystemColors.MenuBar;
            resources.ApplyResources(this.paymentTypeControl, "paymentTypeControl");
            this.paymentTypeControl.Name = "paymentTypeControl";
            this.paymentTypeControl.ChangePaymentType += new System.EventHandler<System.EventArgs>(this.paymentTypeControl_ChangePaymentType);
            // 
            // ChargeLoopView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxSum);
            this.Controls.Add(this.paymentTypeControl);
            this.Name = "ChargeLoopView";
            this.FastKeyPressed += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms.FastKeyPressedEventArgs>(this.CardFormView_FastKeyPressed);
            this.ChildShowed += new System.EventHandler<System.EventArgs>(this.CardFormView_ChildShowed);
            this.KeyBoardMessage += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.StringMessageEventArgs>(this.CardFormView_KeyBoardMessage);
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.captionPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.paymentTypeControl, 0);
            this.Controls.SetChildIndex(this.groupBoxSum, 0);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
            this.infoPanel.ResumeLayout(false);
            this.captionPanel.ResumeLayout(false);
            this.groupBoxSum.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.GroupBox groupBoxSum;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonExit;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonOk;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonCancel;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.PaymentTypeControl paymentTypeControl;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.MoneyLabel moneyLabelIncome;
        private System.Windows.Forms.Label label4;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.MoneyLabel moneyLabelRest;
        private System.Windows.Forms.Label labelRest;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.MoneyParamPanel moneyParamPanelIncome;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.MoneyParamPanel moneyParamPanelSum;
    }
}
