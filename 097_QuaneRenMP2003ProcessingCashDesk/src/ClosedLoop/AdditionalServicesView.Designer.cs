using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop
{
    partial class AdditionalServicesView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdditionalServicesView));
            this.panelMain = new System.Windows.Forms.Panel();
            this.flowLayoutPanel = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.CashDeskFlowLayoutPanel();
            this.panelScroller = new System.Windows.Forms.Panel();
            this.flatButtonRDown = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonRUp = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.panelArtCode = new System.Windows.Forms.Panel();
            this.flatButtonKeyboard = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.label21 = new System.Windows.Forms.Label();
            this.stringLabelCode = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringLabel();
            this.flatButtonClose = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).BeginInit();
            this.infoPanel.SuspendLayout();
            this.captionPanel.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelScroller.SuspendLayout();
            this.panelArtCode.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // infoPanel
            // 
            this.infoPanel.Controls.Add(this.flatButtonClose);
            resources.ApplyResources(this.infoPanel, "infoPanel");
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.flowLayoutPanel);
            this.panelMain.Controls.Add(this.panelScroller);
            this.panelMain.Controls.Add(this.panelArtCode);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // flowLayoutPanel
            // 
            resources.ApplyResources(this.flowLayoutPanel, "flowLayoutPanel");
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.ScrollSize = 56;
            // 
            // panelScroller
            // 
            this.panelScroller.Controls.Add(this.flatButtonRDown);
            this.panelScroller.Controls.Add(this.flatButtonRUp);
            resources.ApplyResources(this.panelScroller, "panelScroller");
            this.panelScroller.Name = "panelScroller";
            // 
            // flatButtonRDown
            // 
            this.flatButtonRDown.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButtonRDown, "flatButtonRDown");
            this.flatButtonRDown.Image = PictureResources.DownPicture;
            this.flatButtonRDown.Name = "flatButtonRDown";
            this.flatButtonRDown.TabStop = false;
            this.flatButtonRDown.UseVisualStyleBackColor = true;
            this.flatButtonRDown.Click += new System.EventHandler(this.flatButtonRDown_Click);
            // 
            // flatButtonRUp
            // 
            this.flatButtonRUp.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButtonRUp, "flatButtonRUp");
            this.flatButtonRUp.Image = PictureResources.UpPicture;
            this.flatButtonRUp.Name = "flatButtonRUp";
            this.flatButtonRUp.TabStop = false;
            this.flatButtonRUp.UseVisualStyleBackColor = true;
            this.flatButtonRUp.Click += new System.EventHandler(this.flatButtonRUp_Click);
            // 
            // panelArtCode
            // 
            this.panelArtCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelArtCode.Controls.Add(this.flatButtonKeyboard);
            this.panelArtCode.Controls.Add(this.label21);
            this.panelArtCode.Controls.Add(this.stringLabelCode);
            resources.ApplyResources(this.panelArtCode, "panelArtCode");
            this.panelArtCode.Name = "panelArtCode";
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
            this.stringLabelCode.IsNumeric = true;
            this.stringLabelCode.MaxLenght = 10;
            this.stringLabelCode.Name = "stringLabelCode";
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
            // AdditionalServicesView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Name = "AdditionalServicesView";
            this.FastKeyPressed += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms.FastKeyPressedEventArgs>(this.AdditionalServicesView_FastKeyPressed);
            this.ChildShowed += new System.EventHandler<System.EventArgs>(this.AdditionalServicesView_ChildShowed);
            this.ArticleMessage += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.StringMessageEventArgs>(this.AdditionalServicesView_ArticleMessage);
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.captionPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.panelMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
            this.infoPanel.ResumeLayout(false);
            this.captionPanel.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelScroller.ResumeLayout(false);
            this.panelArtCode.ResumeLayout(false);
            this.panelArtCode.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panelScroller;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonRDown;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonRUp;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.CashDeskFlowLayoutPanel flowLayoutPanel;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonClose;
        private System.Windows.Forms.Panel panelArtCode;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonKeyboard;
        private System.Windows.Forms.Label label21;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringLabel stringLabelCode;
    }
}
