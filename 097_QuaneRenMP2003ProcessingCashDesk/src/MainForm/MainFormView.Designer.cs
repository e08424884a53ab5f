using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm
{
    partial class MainFormView
    {
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private MenuPanel pnlMenu;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel exitPanel;
        private System.Windows.Forms.Panel cashNumPanel;
        private System.Windows.Forms.Label cashNumLabel;
        private System.Windows.Forms.Label cashNumCaptionLabel;
        private System.Windows.Forms.Label dataServerInfoLabel;
        private System.Windows.Forms.Label smenaInfoLabel;
        private System.Windows.Forms.Label infoLabel;
        private System.Windows.Forms.Panel timePanel;
        private System.Windows.Forms.Label timeLabel;
        private System.Windows.Forms.Label dateLabel;
        private System.Windows.Forms.Panel LangPanel;
        private System.Windows.Forms.Panel dataServerPanel;
        private System.Windows.Forms.PictureBox syncPicture;
        private System.Windows.Forms.PictureBox waitPicture;
        private System.Windows.Forms.PictureBox onlinePicture;
        private System.Windows.Forms.PictureBox offlinePicture;
        private System.Windows.Forms.PictureBox errorPicture;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton btnClose;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton languageButton;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Timer dateTimeTimer;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Label marketName;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.Label cashierNamLabel;
        private System.Windows.Forms.Label cashierCaptionLabel;
        private System.Windows.Forms.PictureBox pictureBox2;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton helpButton;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton calcButton;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton btnExtendedMenu;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton extReportButton;
        

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFormView));
            this.pnlMenu = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.MenuPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnExtendedMenu = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.exitPanel = new System.Windows.Forms.Panel();
            this.btnClose = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.cashNumPanel = new System.Windows.Forms.Panel();
            this.cashNumLabel = new System.Windows.Forms.Label();
            this.cashNumCaptionLabel = new System.Windows.Forms.Label();
            this.dataServerInfoLabel = new System.Windows.Forms.Label();
            this.smenaInfoLabel = new System.Windows.Forms.Label();
            this.infoLabel = new System.Windows.Forms.Label();
            this.timePanel = new System.Windows.Forms.Panel();
            this.timeLabel = new System.Windows.Forms.Label();
            this.dateLabel = new System.Windows.Forms.Label();
            this.LangPanel = new System.Windows.Forms.Panel();
            this.languageButton = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.dataServerPanel = new System.Windows.Forms.Panel();
            this.syncPicture = new System.Windows.Forms.PictureBox();
            this.waitPicture = new System.Windows.Forms.PictureBox();
            this.onlinePicture = new System.Windows.Forms.PictureBox();
            this.offlinePicture = new System.Windows.Forms.PictureBox();
            this.errorPicture = new System.Windows.Forms.PictureBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.dateTimeTimer = new System.Windows.Forms.Timer(this.components);
            this.panel13 = new System.Windows.Forms.Panel();
            this.marketName = new System.Windows.Forms.Label();
            this.panel15 = new System.Windows.Forms.Panel();
            this.panel16 = new System.Windows.Forms.Panel();
            this.cashierNamLabel = new System.Windows.Forms.Label();
            this.cashierCaptionLabel = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.helpButton = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.calcButton = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.extReportButton = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.infoPanel.SuspendLayout();
            this.captionPanel.SuspendLayout();
            this.topButtonPanel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.exitPanel.SuspendLayout();
            this.cashNumPanel.SuspendLayout();
            this.timePanel.SuspendLayout();
            this.LangPanel.SuspendLayout();
            this.dataServerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.syncPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.waitPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.onlinePicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offlinePicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorPicture)).BeginInit();
            this.panel13.SuspendLayout();
            this.panel16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // infoPanel
            // 
            this.infoPanel.Controls.Add(this.dataServerInfoLabel);
            this.infoPanel.Controls.Add(this.panel8);
            this.infoPanel.Controls.Add(this.smenaInfoLabel);
            this.infoPanel.Controls.Add(this.panel7);
            this.infoPanel.Controls.Add(this.infoLabel);
            this.infoPanel.Controls.Add(this.panel5);
            this.infoPanel.Controls.Add(this.timePanel);
            this.infoPanel.Controls.Add(this.panel4);
            this.infoPanel.Controls.Add(this.LangPanel);
            this.infoPanel.Controls.Add(this.panel3);
            this.infoPanel.Controls.Add(this.dataServerPanel);
            this.infoPanel.Controls.Add(this.panel6);
            this.infoPanel.Controls.Add(this.cashNumPanel);
            this.infoPanel.Controls.Add(this.panel9);
            this.infoPanel.Controls.Add(this.exitPanel);
            resources.ApplyResources(this.infoPanel, "infoPanel");
            // 
            // topPanel
            // 
            resources.ApplyResources(this.topPanel, "topPanel");
            // 
            // captionPanel
            // 
            this.captionPanel.Controls.Add(this.panel16);
            this.captionPanel.Controls.Add(this.panel13);
            resources.ApplyResources(this.captionPanel, "captionPanel");
            this.captionPanel.Controls.SetChildIndex(this.rightIndentPanel, 0);
            this.captionPanel.Controls.SetChildIndex(this.panel13, 0);
            this.captionPanel.Controls.SetChildIndex(this.panel16, 0);
            this.captionPanel.Controls.SetChildIndex(this.topButtonPanel, 0);
            // 
            // topButtonPanel
            // 
            this.topButtonPanel.Controls.Add(this.extReportButton);
            this.topButtonPanel.Controls.Add(this.calcButton);
            this.topButtonPanel.Controls.Add(this.helpButton);
            resources.ApplyResources(this.topButtonPanel, "topButtonPanel");
            // 
            // rightIndentPanel
            // 
            resources.ApplyResources(this.rightIndentPanel, "rightIndentPanel");
            // 
            // pnlMenu
            // 
            resources.ApplyResources(this.pnlMenu, "pnlMenu");
            this.pnlMenu.MenuControllers = null;
            this.pnlMenu.Name = "pnlMenu";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnExtendedMenu);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btnExtendedMenu
            // 
            resources.ApplyResources(this.btnExtendedMenu, "btnExtendedMenu");
            this.btnExtendedMenu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExtendedMenu.ForeColor = System.Drawing.Color.Black;
            this.btnExtendedMenu.Image = PictureResources.NextPicture;
            this.btnExtendedMenu.Name = "btnExtendedMenu";
            this.btnExtendedMenu.TabStop = false;
            this.btnExtendedMenu.Click += new System.EventHandler(this.btnExtendedMenu_Click);
            // 
            // exitPanel
            // 
            this.exitPanel.Controls.Add(this.btnClose);
            resources.ApplyResources(this.exitPanel, "exitPanel");
            this.exitPanel.Name = "exitPanel";
            // 
            // btnClose
            // 
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.ForeColor = System.Drawing.Color.Transparent;
            this.btnClose.Name = "btnClose";
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // cashNumPanel
            // 
            this.cashNumPanel.Controls.Add(this.cashNumLabel);
            this.cashNumPanel.Controls.Add(this.cashNumCaptionLabel);
            resources.ApplyResources(this.cashNumPanel, "cashNumPanel");
            this.cashNumPanel.Name = "cashNumPanel";
            // 
            // cashNumLabel
            // 
            resources.ApplyResources(this.cashNumLabel, "cashNumLabel");
            this.cashNumLabel.Name = "cashNumLabel";
            // 
            // cashNumCaptionLabel
            // 
            resources.ApplyResources(this.cashNumCaptionLabel, "cashNumCaptionLabel");
            this.cashNumCaptionLabel.Name = "cashNumCaptionLabel";
            // 
            // dataServerInfoLabel
            // 
            resources.ApplyResources(this.dataServerInfoLabel, "dataServerInfoLabel");
            this.dataServerInfoLabel.Name = "dataServerInfoLabel";
            // 
            // smenaInfoLabel
            // 
            resources.ApplyResources(this.smenaInfoLabel, "smenaInfoLabel");
            this.smenaInfoLabel.Name = "smenaInfoLabel";
            // 
            // infoLabel
            // 
            this.infoLabel.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            resources.ApplyResources(this.infoLabel, "infoLabel");
            this.infoLabel.ForeColor = System.Drawing.Color.DarkBlue;
            this.infoLabel.Name = "infoLabel";
            // 
            // timePanel
            // 
            this.timePanel.Controls.Add(this.timeLabel);
            this.timePanel.Controls.Add(this.dateLabel);
            resources.ApplyResources(this.timePanel, "timePanel");
            this.timePanel.Name = "timePanel";
            // 
            // timeLabel
            // 
            resources.ApplyResources(this.timeLabel, "timeLabel");
            this.timeLabel.Name = "timeLabel";
            // 
            // dateLabel
            // 
            resources.ApplyResources(this.dateLabel, "dateLabel");
            this.dateLabel.Name = "dateLabel";
            // 
            // LangPanel
            // 
            this.LangPanel.Controls.Add(this.languageButton);
            resources.ApplyResources(this.LangPanel, "LangPanel");
            this.LangPanel.Name = "LangPanel";
            // 
            // languageButton
            // 
            this.languageButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.languageButton, "languageButton");
            this.languageButton.Name = "languageButton";
            this.languageButton.TabStop = false;
            this.languageButton.Click += new System.EventHandler(this.languageButton_Click);
            // 
            // dataServerPanel
            // 
            this.dataServerPanel.Controls.Add(this.syncPicture);
            this.dataServerPanel.Controls.Add(this.waitPicture);
            this.dataServerPanel.Controls.Add(this.onlinePicture);
            this.dataServerPanel.Controls.Add(this.offlinePicture);
            this.dataServerPanel.Controls.Add(this.errorPicture);
            resources.ApplyResources(this.dataServerPanel, "dataServerPanel");
            this.dataServerPanel.Name = "dataServerPanel";
            // 
            // syncPicture
            // 
            resources.ApplyResources(this.syncPicture, "syncPicture");
            this.syncPicture.Name = "syncPicture";
            this.syncPicture.TabStop = false;
            // 
            // waitPicture
            // 
            resources.ApplyResources(this.waitPicture, "waitPicture");
            this.waitPicture.Name = "waitPicture";
            this.waitPicture.TabStop = false;
            // 
            // onlinePicture
            // 
            resources.ApplyResources(this.onlinePicture, "onlinePicture");
            this.onlinePicture.Name = "onlinePicture";
            this.onlinePicture.TabStop = false;
            // 
            // offlinePicture
            // 
            resources.ApplyResources(this.offlinePicture, "offlinePicture");
            this.offlinePicture.Name = "offlinePicture";
            this.offlinePicture.TabStop = false;
            // 
            // errorPicture
            // 
            resources.ApplyResources(this.errorPicture, "errorPicture");
            this.errorPicture.Name = "errorPicture";
            this.errorPicture.TabStop = false;
            // 
            // panel8
            // 
            this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // panel7
            // 
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // panel5
            // 
            this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // panel6
            // 
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // panel9
            // 
            this.panel9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Name = "panel9";
            // 
            // dateTimeTimer
            // 
            this.dateTimeTimer.Interval = 1000;
            this.dateTimeTimer.Tick += new System.EventHandler(this.dateTimeTimer_Tick);
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.marketName);
            this.panel13.Controls.Add(this.panel15);
            resources.ApplyResources(this.panel13, "panel13");
            this.panel13.Name = "panel13";
            // 
            // marketName
            // 
            resources.ApplyResources(this.marketName, "marketName");
            this.marketName.Name = "marketName";
            // 
            // panel15
            // 
            resources.ApplyResources(this.panel15, "panel15");
            this.panel15.Name = "panel15";
            // 
            // panel16
            // 
            this.panel16.Controls.Add(this.cashierNamLabel);
            this.panel16.Controls.Add(this.cashierCaptionLabel);
            this.panel16.Controls.Add(this.pictureBox2);
            resources.ApplyResources(this.panel16, "panel16");
            this.panel16.Name = "panel16";
            // 
            // cashierNamLabel
            // 
            resources.ApplyResources(this.cashierNamLabel, "cashierNamLabel");
            this.cashierNamLabel.Name = "cashierNamLabel";
            // 
            // cashierCaptionLabel
            // 
            resources.ApplyResources(this.cashierCaptionLabel, "cashierCaptionLabel");
            this.cashierCaptionLabel.Name = "cashierCaptionLabel";
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // helpButton
            // 
            this.helpButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.TabStop = false;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // calcButton
            // 
            this.calcButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.calcButton, "calcButton");
            this.calcButton.Name = "calcButton";
            this.calcButton.TabStop = false;
            this.calcButton.Click += new System.EventHandler(this.calcButton_Click);
            // 
            // extReportButton
            // 
            this.extReportButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.extReportButton, "extReportButton");
            this.extReportButton.Name = "extReportButton";
            this.extReportButton.TabStop = false;
            this.extReportButton.Click += new System.EventHandler(this.extReportButton_Click);
            // 
            // MainFormView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMenu);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "MainFormView";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FastKeyPressed += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms.FastKeyPressedEventArgs>(this.MainFormView_FastKeyPressed);
            this.FastKeyEnter += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms.FastKeyEventArgs>(this.MainFormView_FastKeyEnter);
            this.AppInputLanguageChanged += new System.EventHandler<System.Windows.Forms.InputLanguageChangedEventArgs>(this.MainFormView_AppInputLanguageChanged);
            this.FastKeyLeave += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms.FastKeyEventArgs>(this.MainFormView_FastKeyLeave);
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.captionPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.pnlMenu, 0);
            this.infoPanel.ResumeLayout(false);
            this.captionPanel.ResumeLayout(false);
            this.topButtonPanel.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.exitPanel.ResumeLayout(false);
            this.cashNumPanel.ResumeLayout(false);
            this.timePanel.ResumeLayout(false);
            this.LangPanel.ResumeLayout(false);
            this.dataServerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.syncPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.waitPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.onlinePicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offlinePicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorPicture)).EndInit();
            this.panel13.ResumeLayout(false);
            this.panel16.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
