namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls
{
    partial class StringParamPanel
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringParamPanel));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblValue = new StringLabel();
            this.lblDescription = new System.Windows.Forms.Label();
            this.virtualKeyboard = new FlatButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlPicture.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlPicture
            // 
            resources.ApplyResources(this.pnlPicture, "pnlPicture");
            // 
            // selectPicture
            // 
            resources.ApplyResources(this.selectPicture, "selectPicture");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // lblValue
            // 
            resources.ApplyResources(this.lblValue, "lblValue");
            this.lblValue.BackColor = System.Drawing.Color.White;
            this.lblValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblValue.Name = "lblValue";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // virtualKeyboard
            // 
            this.virtualKeyboard.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.virtualKeyboard, "virtualKeyboard");
            this.virtualKeyboard.Name = "virtualKeyboard";
            this.virtualKeyboard.TabStop = false;
            this.virtualKeyboard.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // StringParamPanel
            // 
            this.Controls.Add(this.lblValue);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.virtualKeyboard);
            this.Name = "StringParamPanel";
            resources.ApplyResources(this, "$this");
            this.SelectPanelDoubleClick += new SelectingPanel.SelectPanelDoubleClickEventHandler(this.StringParamPanel_SelectPanelDoubleClick);
            this.Controls.SetChildIndex(this.virtualKeyboard, 0);
            this.Controls.SetChildIndex(this.panel3, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.pnlPicture, 0);
            this.Controls.SetChildIndex(this.lblDescription, 0);
            this.Controls.SetChildIndex(this.lblValue, 0);
            this.pnlPicture.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.selectPicture)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        protected StringLabel lblValue;
        protected System.Windows.Forms.Label lblDescription;
        protected FlatButton virtualKeyboard;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
    }
}
