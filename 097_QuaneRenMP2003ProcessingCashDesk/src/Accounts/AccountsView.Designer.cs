namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Accounts
{
    partial class AccountsView
    {
        /// <summary>
        /// Контейнер компонентов.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освобождает используемые ресурсы.
        /// </summary>
        /// <param name="disposing">Освобождать ли управляемые ресурсы.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountsView));
            this.flatButtonClose = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.flatButtonKeyboard = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.label21 = new System.Windows.Forms.Label();
            this.stringLabelCode = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringLabel();
            this.flatButtonSearch = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.labelClientName = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.labelNumber = new System.Windows.Forms.Label();
            this.labelCurrency = new System.Windows.Forms.Label();
            this.labelType = new System.Windows.Forms.Label();
            this.labelKind = new System.Windows.Forms.Label();
            this.labelLimit = new System.Windows.Forms.Label();
            this.labelBalance = new System.Windows.Forms.Label();
            this.flatButtonChangeAccont = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonOpenAccount = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonCloseAccount = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonSubFromAccount = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonAddToAccount = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonMoveToAccount = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonPrint = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.labelTypeName = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.labelOpenDate = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.labelIsLocked = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelIsLocal = new System.Windows.Forms.Label();
            this.flatButtonClear = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).BeginInit();
            this.infoPanel.SuspendLayout();
            this.captionPanel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // infoPanel
            // 
            this.infoPanel.Controls.Add(this.flatButtonClear);
            this.infoPanel.Controls.Add(this.flatButtonClose);
            resources.ApplyResources(this.infoPanel, "infoPanel");
            // 
            // flatButtonClose
            // 
            resources.ApplyResources(this.flatButtonClose, "flatButtonClose");
            this.flatButtonClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonClose.Image = PictureResources.RedButton;
            this.flatButtonClose.Name = "flatButtonClose";
            this.flatButtonClose.TabStop = false;
            this.flatButtonClose.UseVisualStyleBackColor = true;
            this.flatButtonClose.Click += new System.EventHandler(this.flatButtonClose_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.flatButtonKeyboard);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.stringLabelCode);
            this.groupBox1.Controls.Add(this.flatButtonSearch);
            this.groupBox1.Controls.Add(this.labelClientName);
            this.groupBox1.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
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
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // stringLabelCode
            // 
            resources.ApplyResources(this.stringLabelCode, "stringLabelCode");
            this.stringLabelCode.BackColor = System.Drawing.Color.White;
            this.stringLabelCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.stringLabelCode.MaxLenght = 30;
            this.stringLabelCode.Name = "stringLabelCode";
            // 
            // flatButtonSearch
            // 
            resources.ApplyResources(this.flatButtonSearch, "flatButtonSearch");
            this.flatButtonSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonSearch.Image = PictureResources.SearchPicture;
            this.flatButtonSearch.Name = "flatButtonSearch";
            this.flatButtonSearch.TabStop = false;
            this.flatButtonSearch.UseVisualStyleBackColor = false;
            this.flatButtonSearch.Click += new System.EventHandler(this.flatButtonSearch_Click);
            // 
            // labelClientName
            // 
            resources.ApplyResources(this.labelClientName, "labelClientName");
            this.labelClientName.BackColor = System.Drawing.Color.White;
            this.labelClientName.Name = "labelClientName";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // labelNumber
            // 
            resources.ApplyResources(this.labelNumber, "labelNumber");
            this.labelNumber.BackColor = System.Drawing.Color.White;
            this.labelNumber.Name = "labelNumber";
            // 
            // labelCurrency
            // 
            resources.ApplyResources(this.labelCurrency, "labelCurrency");
            this.labelCurrency.BackColor = System.Drawing.Color.White;
            this.labelCurrency.Name = "labelCurrency";
            // 
            // labelType
            // 
            resources.ApplyResources(this.labelType, "labelType");
            this.labelType.BackColor = System.Drawing.Color.White;
            this.labelType.Name = "labelType";
            // 
            // labelKind
            // 
            resources.ApplyResources(this.labelKind, "labelKind");
            this.labelKind.BackColor = System.Drawing.Color.White;
            this.labelKind.Name = "labelKind";
            // 
            // labelLimit
            // 
            resources.ApplyResources(this.labelLimit, "labelLimit");
            this.labelLimit.BackColor = System.Drawing.Color.White;
            this.labelLimit.Name = "labelLimit";
            // 
            // labelBalance
            // 
            resources.ApplyResources(this.labelBalance, "labelBalance");
            this.labelBalance.BackColor = System.Drawing.Color.White;
            this.labelBalance.Name = "labelBalance";
            // 
            // flatButtonChangeAccont
            // 
            resources.ApplyResources(this.flatButtonChangeAccont, "flatButtonChangeAccont");
            this.flatButtonChangeAccont.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonChangeAccont.Image = PictureResources.FolderSearch;
            this.flatButtonChangeAccont.Name = "flatButtonChangeAccont";
            this.flatButtonChangeAccont.TabStop = false;
            this.flatButtonChangeAccont.UseVisualStyleBackColor = true;
            this.flatButtonChangeAccont.Click += new System.EventHandler(this.flatButtonChangeAccont_Click);
            // 
            // flatButtonOpenAccount
            // 
            resources.ApplyResources(this.flatButtonOpenAccount, "flatButtonOpenAccount");
            this.flatButtonOpenAccount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonOpenAccount.Image = PictureResources.OpenAccountPicture;
            this.flatButtonOpenAccount.Name = "flatButtonOpenAccount";
            this.flatButtonOpenAccount.TabStop = false;
            this.flatButtonOpenAccount.UseVisualStyleBackColor = false;
            this.flatButtonOpenAccount.Click += new System.EventHandler(this.flatButtonOpenAccount_Click);
            // 
            // flatButtonCloseAccount
            // 
            resources.ApplyResources(this.flatButtonCloseAccount, "flatButtonCloseAccount");
            this.flatButtonCloseAccount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonCloseAccount.Image = PictureResources.CloseAccountPicture;
            this.flatButtonCloseAccount.Name = "flatButtonCloseAccount";
            this.flatButtonCloseAccount.TabStop = false;
            this.flatButtonCloseAccount.UseVisualStyleBackColor = false;
            this.flatButtonCloseAccount.Click += new System.EventHandler(this.flatButtonCloseAccount_Click);
            // 
            // flatButtonSubFromAccount
            // 
            resources.ApplyResources(this.flatButtonSubFromAccount, "flatButtonSubFromAccount");
            this.flatButtonSubFromAccount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonSubFromAccount.Image = PictureResources.WithdrawAccountPicture;
            this.flatButtonSubFromAccount.Name = "flatButtonSubFromAccount";
            this.flatButtonSubFromAccount.TabStop = false;
            this.flatButtonSubFromAccount.UseVisualStyleBackColor = false;
            this.flatButtonSubFromAccount.Click += new System.EventHandler(this.flatButtonSubFromAccount_Click);
            // 
            // flatButtonAddToAccount
            // 
            resources.ApplyResources(this.flatButtonAddToAccount, "flatButtonAddToAccount");
            this.flatButtonAddToAccount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonAddToAccount.Image = PictureResources.ChargeAccountPicture;
            this.flatButtonAddToAccount.Name = "flatButtonAddToAccount";
            this.flatButtonAddToAccount.TabStop = false;
            this.flatButtonAddToAccount.UseVisualStyleBackColor = false;
            this.flatButtonAddToAccount.Click += new System.EventHandler(this.flatButtonAddToAccount_Click);
            // 
            // flatButtonMoveToAccount
            // 
            resources.ApplyResources(this.flatButtonMoveToAccount, "flatButtonMoveToAccount");
            this.flatButtonMoveToAccount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonMoveToAccount.Image = PictureResources.ShiftingMoneyPicture;
            this.flatButtonMoveToAccount.Name = "flatButtonMoveToAccount";
            this.flatButtonMoveToAccount.TabStop = false;
            this.flatButtonMoveToAccount.UseVisualStyleBackColor = false;
            this.flatButtonMoveToAccount.Click += new System.EventHandler(this.flatButtonMoveToAccount_Click);
            // 
            // flatButtonPrint
            // 
            resources.ApplyResources(this.flatButtonPrint, "flatButtonPrint");
            this.flatButtonPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonPrint.Image = PictureResources.print;
            this.flatButtonPrint.Name = "flatButtonPrint";
            this.flatButtonPrint.TabStop = false;
            this.flatButtonPrint.UseVisualStyleBackColor = false;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.labelTypeName);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.labelOpenDate);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.labelIsLocked);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.labelIsLocal);
            this.groupBox2.Controls.Add(this.flatButtonChangeAccont);
            this.groupBox2.Controls.Add(this.labelNumber);
            this.groupBox2.Controls.Add(this.labelCurrency);
            this.groupBox2.Controls.Add(this.labelType);
            this.groupBox2.Controls.Add(this.labelKind);
            this.groupBox2.Controls.Add(this.labelLimit);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.labelBalance);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // labelTypeName
            // 
            resources.ApplyResources(this.labelTypeName, "labelTypeName");
            this.labelTypeName.BackColor = System.Drawing.Color.White;
            this.labelTypeName.Name = "labelTypeName";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // labelOpenDate
            // 
            resources.ApplyResources(this.labelOpenDate, "labelOpenDate");
            this.labelOpenDate.BackColor = System.Drawing.Color.White;
            this.labelOpenDate.Name = "labelOpenDate";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // labelIsLocked
            // 
            resources.ApplyResources(this.labelIsLocked, "labelIsLocked");
            this.labelIsLocked.BackColor = System.Drawing.Color.White;
            this.labelIsLocked.Name = "labelIsLocked";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // labelIsLocal
            // 
            resources.ApplyResources(this.labelIsLocal, "labelIsLocal");
            this.labelIsLocal.BackColor = System.Drawing.Color.White;
            this.labelIsLocal.Name = "labelIsLocal";
            // 
            // flatButtonClear
            // 
            this.flatButtonClear.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButtonClear, "flatButtonClear");
            this.flatButtonClear.Image = PictureResources.delete;
            this.flatButtonClear.Name = "flatButtonClear";
            this.flatButtonClear.TabStop = false;
            this.flatButtonClear.UseVisualStyleBackColor = true;
            this.flatButtonClear.Click += new System.EventHandler(this.flatButtonClear_Click);
            // 
            // AccountsView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flatButtonPrint);
            this.Controls.Add(this.flatButtonMoveToAccount);
            this.Controls.Add(this.flatButtonSubFromAccount);
            this.Controls.Add(this.flatButtonAddToAccount);
            this.Controls.Add(this.flatButtonCloseAccount);
            this.Controls.Add(this.flatButtonOpenAccount);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "AccountsView";
            this.FastKeyPressed += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms.FastKeyPressedEventArgs>(this.AccountsView_FastKeyPressed);
            this.ChildShowed += new System.EventHandler<System.EventArgs>(this.AccountsView_ChildShowed);
            this.DiscountMessage += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.StringMessageEventArgs>(this.AccountsView_DiscountMessage);
            this.ChildHided += new System.EventHandler<System.EventArgs>(this.AccountsView_ChildHided);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.captionPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.flatButtonOpenAccount, 0);
            this.Controls.SetChildIndex(this.flatButtonCloseAccount, 0);
            this.Controls.SetChildIndex(this.flatButtonAddToAccount, 0);
            this.Controls.SetChildIndex(this.flatButtonSubFromAccount, 0);
            this.Controls.SetChildIndex(this.flatButtonMoveToAccount, 0);
            this.Controls.SetChildIndex(this.flatButtonPrint, 0);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
            this.infoPanel.ResumeLayout(false);
            this.captionPanel.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonClose;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelClientName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label labelNumber;
        private System.Windows.Forms.Label labelCurrency;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.Label labelKind;
        private System.Windows.Forms.Label labelLimit;
        private System.Windows.Forms.Label labelBalance;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonChangeAccont;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonOpenAccount;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonCloseAccount;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonSubFromAccount;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonAddToAccount;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonMoveToAccount;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonPrint;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label labelOpenDate;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label labelIsLocked;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelIsLocal;
        private System.Windows.Forms.Label label21;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringLabel stringLabelCode;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonSearch;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonKeyboard;
        private System.Windows.Forms.Label labelTypeName;
        private System.Windows.Forms.Label label3;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonClear;
    }
}
