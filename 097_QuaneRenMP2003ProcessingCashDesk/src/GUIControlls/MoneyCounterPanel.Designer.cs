namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls
{
    partial class MoneyCounterPanel {
        /// <summary> 
        /// Служит обязательным параметром конструктора класса
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary>
        /// Обязательный метод для поддержки Дизайнера - не изменяйте
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MoneyCounterPanel));
            this.selectingPanel = new SelectingPanel();
            this.quantityLabel = new QuantityLabel();
            this.moneyLabel = new MoneyLabel();
            this.flatButtonKeyboard = new FlatButton();
            this.labelEqual = new System.Windows.Forms.Label();
            this.labelCaption = new System.Windows.Forms.Label();
            this.pnlPicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectPicture)).BeginInit();
            this.selectingPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPicture
            // 
            this.pnlPicture.Size = new System.Drawing.Size(62, 42);
            // 
            // selectPicture
            // 
            this.selectPicture.Size = new System.Drawing.Size(62, 42);
            // 
            // selectingPanel
            // 
            this.selectingPanel.Controls.Add(this.quantityLabel);
            this.selectingPanel.Controls.Add(this.moneyLabel);
            this.selectingPanel.Controls.Add(this.flatButtonKeyboard);
            this.selectingPanel.Controls.Add(this.labelEqual);
            this.selectingPanel.Controls.Add(this.labelCaption);
            this.selectingPanel.DownPanel = null;
            this.selectingPanel.IsSelect = true;
            this.selectingPanel.LeftPanel = null;
            this.selectingPanel.Location = new System.Drawing.Point(0, 0);
            this.selectingPanel.Name = "selectingPanel";
            this.selectingPanel.RightPanel = null;
            this.selectingPanel.Size = new System.Drawing.Size(360, 42);
            this.selectingPanel.TabIndex = 0;
            this.selectingPanel.UpPanel = null;
            this.selectingPanel.SelectPanelDoubleClick += new SelectingPanel.SelectPanelDoubleClickEventHandler(this.selectingPanel_SelectPanelDoubleClick);
            // 
            // quantityLabel
            // 
            this.quantityLabel.BackColor = System.Drawing.Color.White;
            this.quantityLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.quantityLabel.Font = new System.Drawing.Font("Arial", 15.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.quantityLabel.Location = new System.Drawing.Point(112, 6);
            this.quantityLabel.MaxLength = ((uint)(100u));
            this.quantityLabel.MaxQuantity = ((QuaneRen.Globals.Units.Quantity)(resources.GetObject("quantityLabel.MaxQuantity")));
            this.quantityLabel.Name = "quantityLabel";
            this.quantityLabel.QuantityValue = ((QuaneRen.Globals.Units.Quantity)(resources.GetObject("quantityLabel.QuantityValue")));
            this.quantityLabel.Size = new System.Drawing.Size(48, 30);
            this.quantityLabel.TabIndex = 21;
            this.quantityLabel.Text = "000";
            this.quantityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.quantityLabel.DoubleClick += new System.EventHandler(this.quantityLabel_DoubleClick);
            this.quantityLabel.Click += new System.EventHandler(this.quantityLabel_Click);
            // 
            // moneyLabel
            // 
            this.moneyLabel.BackColor = System.Drawing.Color.Transparent;
            this.moneyLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.moneyLabel.Font = new System.Drawing.Font("Arial", 15.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.moneyLabel.Location = new System.Drawing.Point(229, 6);
            this.moneyLabel.MaxMoneyValue = ((QuaneRen.Globals.Units.Money)(resources.GetObject("moneyLabel.MaxMoneyValue")));
            this.moneyLabel.MoneyValue = ((QuaneRen.Globals.Units.Money)(resources.GetObject("moneyLabel.MoneyValue")));
            this.moneyLabel.Name = "moneyLabel";
            this.moneyLabel.ShowCurrencyName = false;
            this.moneyLabel.Size = new System.Drawing.Size(120, 30);
            this.moneyLabel.TabIndex = 116;
            this.moneyLabel.Text = "0,00";
            this.moneyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.moneyLabel.DoubleClick += new System.EventHandler(this.moneyLabel_DoubleClick);
            this.moneyLabel.Click += new System.EventHandler(this.moneyLabel_Click);
            // 
            // flatButtonKeyboard
            // 
            this.flatButtonKeyboard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.flatButtonKeyboard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonKeyboard.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.flatButtonKeyboard.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.flatButtonKeyboard.Image = ((System.Drawing.Image)(PictureResources.keybrd));
            this.flatButtonKeyboard.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.flatButtonKeyboard.Location = new System.Drawing.Point(163, 2);
            this.flatButtonKeyboard.Name = "flatButtonKeyboard";
            this.flatButtonKeyboard.Size = new System.Drawing.Size(40, 37);
            this.flatButtonKeyboard.TabIndex = 115;
            this.flatButtonKeyboard.TabStop = false;
            this.flatButtonKeyboard.UseVisualStyleBackColor = false;
            this.flatButtonKeyboard.Click += new System.EventHandler(this.flatButtonKeyboard_Click);
            // 
            // labelEqual
            // 
            this.labelEqual.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            this.labelEqual.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelEqual.Location = new System.Drawing.Point(206, 5);
            this.labelEqual.Name = "labelEqual";
            this.labelEqual.Size = new System.Drawing.Size(16, 32);
            this.labelEqual.TabIndex = 20;
            this.labelEqual.Text = "=";
            this.labelEqual.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelEqual.DoubleClick += new System.EventHandler(this.labelEqual_DoubleClick);
            this.labelEqual.Click += new System.EventHandler(this.labelEqual_Click);
            // 
            // labelCaption
            // 
            this.labelCaption.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            this.labelCaption.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelCaption.Location = new System.Drawing.Point(58, 5);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(54, 32);
            this.labelCaption.TabIndex = 19;
            this.labelCaption.Text = "0000";
            this.labelCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelCaption.DoubleClick += new System.EventHandler(this.labelCaption_DoubleClick);
            this.labelCaption.Click += new System.EventHandler(this.labelCaption_Click);
            // 
            // MoneyCounterControl
            // 
            this.Controls.Add(this.selectingPanel);
            this.Name = "MoneyCounterControl";
            this.Size = new System.Drawing.Size(360, 42);
            this.Controls.SetChildIndex(this.pnlPicture, 0);
            this.Controls.SetChildIndex(this.selectingPanel, 0);
            this.pnlPicture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.selectPicture)).EndInit();
            this.selectingPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelEqual;
        private System.Windows.Forms.Label labelCaption;
        private QuantityLabel quantityLabel;
        public SelectingPanel selectingPanel;
        private FlatButton flatButtonKeyboard;
        private MoneyLabel moneyLabel;


    }
}
