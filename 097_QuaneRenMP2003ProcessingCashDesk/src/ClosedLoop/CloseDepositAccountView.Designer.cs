using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop
{
    partial class CloseDepositAccountView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CloseDepositAccountView));
            this.flatButtonOk = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonCancel = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.groupBoxSum = new System.Windows.Forms.GroupBox();
            this.flatButtonPawning = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.labelAccountSum = new System.Windows.Forms.Label();
            this.labelIncome = new System.Windows.Forms.Label();
            this.labelExpense = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelSumTitle = new System.Windows.Forms.Label();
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
            // groupBoxSum
            // 
            this.groupBoxSum.Controls.Add(this.flatButtonPawning);
            this.groupBoxSum.Controls.Add(this.labelAccountSum);
            this.groupBoxSum.Controls.Add(this.labelIncome);
            this.groupBoxSum.Controls.Add(this.labelExpense);
            this.groupBoxSum.Controls.Add(this.label2);
            this.groupBoxSum.Controls.Add(this.label1);
            this.groupBoxSum.Controls.Add(this.labelSumTitle);
            resources.ApplyResources(this.groupBoxSum, "groupBoxSum");
            this.groupBoxSum.Name = "groupBoxSum";
            this.groupBoxSum.TabStop = false;
            // 
            // flatButtonPawning
            // 
            resources.ApplyResources(this.flatButtonPawning, "flatButtonPawning");
            this.flatButtonPawning.BackColor = System.Drawing.Color.Crimson;
            this.flatButtonPawning.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonPawning.Image = PictureResources.PaymentButton;
            this.flatButtonPawning.Name = "flatButtonPawning";
            this.flatButtonPawning.TabStop = false;
            this.flatButtonPawning.UseVisualStyleBackColor = false;
            this.flatButtonPawning.Click += new System.EventHandler(this.flatButtonPawning_Click);
            // 
            // labelAccountSum
            // 
            resources.ApplyResources(this.labelAccountSum, "labelAccountSum");
            this.labelAccountSum.BackColor = System.Drawing.Color.Transparent;
            this.labelAccountSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelAccountSum.Name = "labelAccountSum";
            // 
            // labelIncome
            // 
            resources.ApplyResources(this.labelIncome, "labelIncome");
            this.labelIncome.BackColor = System.Drawing.Color.Transparent;
            this.labelIncome.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelIncome.Name = "labelIncome";
            // 
            // labelExpense
            // 
            resources.ApplyResources(this.labelExpense, "labelExpense");
            this.labelExpense.BackColor = System.Drawing.Color.Transparent;
            this.labelExpense.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelExpense.Name = "labelExpense";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // labelSumTitle
            // 
            resources.ApplyResources(this.labelSumTitle, "labelSumTitle");
            this.labelSumTitle.Name = "labelSumTitle";
            // 
            // CloseDepositAccountView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxSum);
            this.Name = "CloseDepositAccountView";
            this.FastKeyPressed += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms.FastKeyPressedEventArgs>(this.CardFormView_FastKeyPressed);
            this.ChildShowed += new System.EventHandler<System.EventArgs>(this.CardFormView_ChildShowed);
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.captionPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.groupBoxSum, 0);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
            this.infoPanel.ResumeLayout(false);
            this.captionPanel.ResumeLayout(false);
            this.groupBoxSum.ResumeLayout(false);
            this.groupBoxSum.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonOk;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonCancel;
        private System.Windows.Forms.GroupBox groupBoxSum;
        private System.Windows.Forms.Label labelSumTitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelIncome;
        private System.Windows.Forms.Label labelExpense;
        private System.Windows.Forms.Label labelAccountSum;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonPawning;
    }
}
