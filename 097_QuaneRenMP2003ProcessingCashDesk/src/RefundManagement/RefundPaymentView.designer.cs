namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.RefundManagement
{
    partial class RefundPaymentView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RefundPaymentView));
            this.flatButtonExit = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonOk = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonCancel = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.groupBoxSum = new System.Windows.Forms.GroupBox();
            this.pnlSum = new System.Windows.Forms.Panel();
            this.moneyLabelSum = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.MoneyLabel();
            this.labelSum = new System.Windows.Forms.Label();
            this.flatButtonKeyboard = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.restPanel = new System.Windows.Forms.Panel();
            this.labelRest = new System.Windows.Forms.Label();
            this.moneyLabelRest = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.MoneyLabel();
            this.moneyLabelTotalSum = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.MoneyLabel();
            this.label6 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).BeginInit();
            this.infoPanel.SuspendLayout();
            this.captionPanel.SuspendLayout();
            this.groupBoxSum.SuspendLayout();
            this.pnlSum.SuspendLayout();
            this.restPanel.SuspendLayout();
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
            // flatButtonExit
            // 
            this.flatButtonExit.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButtonExit, "flatButtonExit");
            this.flatButtonExit.Name = "flatButtonExit";
            this.flatButtonExit.TabStop = false;
            this.flatButtonExit.UseVisualStyleBackColor = true;
            this.flatButtonExit.Click += new System.EventHandler(this.flatButtonExit_Click);
            // 
            // flatButtonOk
            // 
            this.flatButtonOk.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButtonOk, "flatButtonOk");
            this.flatButtonOk.Name = "flatButtonOk";
            this.flatButtonOk.TabStop = false;
            this.flatButtonOk.UseVisualStyleBackColor = true;
            this.flatButtonOk.Click += new System.EventHandler(this.flatButtonOk_Click);
            // 
            // flatButtonCancel
            // 
            this.flatButtonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButtonCancel, "flatButtonCancel");
            this.flatButtonCancel.Image = PictureResources.RedButton;
            this.flatButtonCancel.Name = "flatButtonCancel";
            this.flatButtonCancel.TabStop = false;
            this.flatButtonCancel.UseVisualStyleBackColor = true;
            this.flatButtonCancel.Click += new System.EventHandler(this.flatButtonCancel_Click);
            // 
            // groupBoxSum
            // 
            this.groupBoxSum.Controls.Add(this.pnlSum);
            this.groupBoxSum.Controls.Add(this.restPanel);
            this.groupBoxSum.Controls.Add(this.moneyLabelTotalSum);
            this.groupBoxSum.Controls.Add(this.label6);
            resources.ApplyResources(this.groupBoxSum, "groupBoxSum");
            this.groupBoxSum.Name = "groupBoxSum";
            this.groupBoxSum.TabStop = false;
            // 
            // pnlSum
            // 
            resources.ApplyResources(this.pnlSum, "pnlSum");
            this.pnlSum.Controls.Add(this.moneyLabelSum);
            this.pnlSum.Controls.Add(this.labelSum);
            this.pnlSum.Controls.Add(this.flatButtonKeyboard);
            this.pnlSum.Name = "pnlSum";
            // 
            // moneyLabelSum
            // 
            resources.ApplyResources(this.moneyLabelSum, "moneyLabelSum");
            this.moneyLabelSum.BackColor = System.Drawing.Color.White;
            this.moneyLabelSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.moneyLabelSum.MaxMoneyValue = ((QuaneRen.Globals.Units.Money)(resources.GetObject("moneyLabelSum.MaxMoneyValue")));
            this.moneyLabelSum.MoneyValue = ((QuaneRen.Globals.Units.Money)(resources.GetObject("moneyLabelSum.MoneyValue")));
            this.moneyLabelSum.Name = "moneyLabelSum";
            // 
            // labelSum
            // 
            resources.ApplyResources(this.labelSum, "labelSum");
            this.labelSum.Name = "labelSum";
            // 
            // flatButtonKeyboard
            // 
            resources.ApplyResources(this.flatButtonKeyboard, "flatButtonKeyboard");
            this.flatButtonKeyboard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonKeyboard.Image = PictureResources.keybrd;
            this.flatButtonKeyboard.Name = "flatButtonKeyboard";
            this.flatButtonKeyboard.TabStop = false;
            this.flatButtonKeyboard.UseVisualStyleBackColor = false;
            this.flatButtonKeyboard.Click += new System.EventHandler(this.flatButtonKeyboard_Click);
            // 
            // restPanel
            // 
            resources.ApplyResources(this.restPanel, "restPanel");
            this.restPanel.Controls.Add(this.labelRest);
            this.restPanel.Controls.Add(this.moneyLabelRest);
            this.restPanel.Name = "restPanel";
            // 
            // labelRest
            // 
            resources.ApplyResources(this.labelRest, "labelRest");
            this.labelRest.ForeColor = System.Drawing.Color.DarkGreen;
            this.labelRest.Name = "labelRest";
            // 
            // moneyLabelRest
            // 
            this.moneyLabelRest.BackColor = System.Drawing.Color.Transparent;
            this.moneyLabelRest.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.moneyLabelRest, "moneyLabelRest");
            this.moneyLabelRest.ForeColor = System.Drawing.Color.DarkGreen;
            this.moneyLabelRest.MaxMoneyValue = ((QuaneRen.Globals.Units.Money)(resources.GetObject("moneyLabelRest.MaxMoneyValue")));
            this.moneyLabelRest.MoneyValue = ((QuaneRen.Globals.Units.Money)(resources.GetObject("moneyLabelRest.MoneyValue")));
            this.moneyLabelRest.Name = "moneyLabelRest";
            // 
            // moneyLabelTotalSum
            // 
            resources.ApplyResources(this.moneyLabelTotalSum, "moneyLabelTotalSum");
            this.moneyLabelTotalSum.BackColor = System.Drawing.Color.Transparent;
            this.moneyLabelTotalSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.moneyLabelTotalSum.MaxMoneyValue = ((QuaneRen.Globals.Units.Money)(resources.GetObject("moneyLabelTotalSum.MaxMoneyValue")));
            this.moneyLabelTotalSum.MoneyValue = ((QuaneRen.Globals.Units.Money)(resources.GetObject("moneyLabelTotalSum.MoneyValue")));
            this.moneyLabelTotalSum.Name = "moneyLabelTotalSum";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // RefundPaymentView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxSum);
            this.Name = "RefundPaymentView";
            this.FastKeyPressed += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms.FastKeyPressedEventArgs>(this.CardFormView_FastKeyPressed);
            this.ChildShowed += new System.EventHandler<System.EventArgs>(this.CardFormView_ChildShowed);
            this.KeyBoardMessage += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.StringMessageEventArgs>(this.CardFormView_KeyBoardMessage);
            this.Controls.SetChildIndex(this.groupBoxSum, 0);
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.captionPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
            this.infoPanel.ResumeLayout(false);
            this.captionPanel.ResumeLayout(false);
            this.groupBoxSum.ResumeLayout(false);
            this.pnlSum.ResumeLayout(false);
            this.restPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonExit;
        private ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonOk;
        private ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonCancel;
        private System.Windows.Forms.GroupBox groupBoxSum;
        private ProcessingCashDesk.CashDeskGUI.GUIControlls.MoneyLabel moneyLabelRest;
        private System.Windows.Forms.Label labelRest;
        private ProcessingCashDesk.CashDeskGUI.GUIControlls.MoneyLabel moneyLabelSum;
        private System.Windows.Forms.Label labelSum;
        private ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonKeyboard;
        private ProcessingCashDesk.CashDeskGUI.GUIControlls.MoneyLabel moneyLabelTotalSum;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel restPanel;
        private System.Windows.Forms.Panel pnlSum;
    }
}
