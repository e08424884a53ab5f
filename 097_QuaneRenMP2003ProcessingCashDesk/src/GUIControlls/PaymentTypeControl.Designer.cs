namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls
{
    partial class PaymentTypeControl
    {
        /// <summary> 
        /// Служит обязательным параметром конструктора класса
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary>
        /// Обязательный метод для поддержки Дизайнера - не изменяйте
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaymentTypeControl));
            this.panelMain = new System.Windows.Forms.Panel();
            this.flatButtonNoFiscal = new FlatButton();
            this.flatButtonBonus = new FlatButton();
            this.flatButtonCredit = new FlatButton();
            this.flatButtonCard = new FlatButton();
            this.flatButtonCash = new FlatButton();
            this.labelCaption = new System.Windows.Forms.Label();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.flatButtonNoFiscal);
            this.panelMain.Controls.Add(this.flatButtonBonus);
            this.panelMain.Controls.Add(this.flatButtonCredit);
            this.panelMain.Controls.Add(this.flatButtonCard);
            this.panelMain.Controls.Add(this.flatButtonCash);
            this.panelMain.Controls.Add(this.labelCaption);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // flatButtonNoFiscal
            // 
            this.flatButtonNoFiscal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(208)))), ((int)(((byte)(201)))));
            this.flatButtonNoFiscal.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButtonNoFiscal, "flatButtonNoFiscal");
            this.flatButtonNoFiscal.Image = global::QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.PictureResources.NoFiscalPaymentButton;
            this.flatButtonNoFiscal.Name = "flatButtonNoFiscal";
            this.flatButtonNoFiscal.TabStop = false;
            this.flatButtonNoFiscal.UseVisualStyleBackColor = false;
            this.flatButtonNoFiscal.Click += new System.EventHandler(this.FlatButton_Click);
            // 
            // flatButtonBonus
            // 
            this.flatButtonBonus.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(208)))), ((int)(((byte)(201)))));
            this.flatButtonBonus.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButtonBonus, "flatButtonBonus");
            this.flatButtonBonus.Image = global::QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.PictureResources.BonusPaymentButton;
            this.flatButtonBonus.Name = "flatButtonBonus";
            this.flatButtonBonus.TabStop = false;
            this.flatButtonBonus.UseVisualStyleBackColor = false;
            this.flatButtonBonus.Click += new System.EventHandler(this.FlatButton_Click);
            // 
            // flatButtonCredit
            // 
            this.flatButtonCredit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(208)))), ((int)(((byte)(201)))));
            this.flatButtonCredit.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButtonCredit, "flatButtonCredit");
            this.flatButtonCredit.Image = global::QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.PictureResources.CreditPaymentButton;
            this.flatButtonCredit.Name = "flatButtonCredit";
            this.flatButtonCredit.TabStop = false;
            this.flatButtonCredit.UseVisualStyleBackColor = false;
            this.flatButtonCredit.Click += new System.EventHandler(this.FlatButton_Click);
            // 
            // flatButtonCard
            // 
            this.flatButtonCard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(208)))), ((int)(((byte)(201)))));
            this.flatButtonCard.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButtonCard, "flatButtonCard");
            this.flatButtonCard.Image = global::QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.PictureResources.CardPaymentButton;
            this.flatButtonCard.Name = "flatButtonCard";
            this.flatButtonCard.TabStop = false;
            this.flatButtonCard.UseVisualStyleBackColor = false;
            this.flatButtonCard.Click += new System.EventHandler(this.FlatButton_Click);
            // 
            // flatButtonCash
            // 
            this.flatButtonCash.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(208)))), ((int)(((byte)(201)))));
            this.flatButtonCash.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButtonCash, "flatButtonCash");
            this.flatButtonCash.Image = global::QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.PictureResources.CashPaymentButton;
            this.flatButtonCash.Name = "flatButtonCash";
            this.flatButtonCash.TabStop = false;
            this.flatButtonCash.UseVisualStyleBackColor = false;
            this.flatButtonCash.Click += new System.EventHandler(this.FlatButton_Click);
            // 
            // labelCaption
            // 
            resources.ApplyResources(this.labelCaption, "labelCaption");
            this.labelCaption.Name = "labelCaption";
            // 
            // PaymentTypeControl
            // 
            this.Controls.Add(this.panelMain);
            resources.ApplyResources(this, "$this");
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public FlatButton flatButtonNoFiscal;
        public FlatButton flatButtonBonus;
        public FlatButton flatButtonCredit;
        public FlatButton flatButtonCard;
        public FlatButton flatButtonCash;
        private System.Windows.Forms.Label labelCaption;
        public System.Windows.Forms.Panel panelMain;


    }
}
