namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client
{
    public partial class FormView
    {
        private System.ComponentModel.IContainer components;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonOk;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonCancel;
        private System.Windows.Forms.GroupBox groupBoxMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormView));
            this.flatButtonOk = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonCancel = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.groupBoxMain = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).BeginInit();
            this.infoPanel.SuspendLayout();
            this.captionPanel.SuspendLayout();
            this.groupBoxMain.SuspendLayout();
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
            // groupBoxMain
            // 
            this.groupBoxMain.Controls.Add(this.tableLayoutPanel);
            resources.ApplyResources(this.groupBoxMain, "groupBoxMain");
            this.groupBoxMain.Name = "groupBoxMain";
            this.groupBoxMain.TabStop = false;
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // FormView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxMain);
            this.Name = "FormView";
            this.FastKeyPressed += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms.FastKeyPressedEventArgs>(this.FormView_FastKeyPressed);
            this.ChildShowed += new System.EventHandler<System.EventArgs>(this.FormView_ChildShowed);
            this.KeyBoardMessage += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.StringMessageEventArgs>(this.FormView_KeyBoardMessage);
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.captionPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.groupBoxMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
            this.infoPanel.ResumeLayout(false);
            this.captionPanel.ResumeLayout(false);
            this.groupBoxMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
