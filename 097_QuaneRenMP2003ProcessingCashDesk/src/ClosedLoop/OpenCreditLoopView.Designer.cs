using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.ClosedLoop
{
    partial class OpenCreditLoopView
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenCreditLoopView));
            this.flatButtonOk = new FlatButton();
            this.flatButtonCancel = new FlatButton();
            this.groupBoxSum = new System.Windows.Forms.GroupBox();
            this.stringParamPanelComment = new StringParamPanel();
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
            this.groupBoxSum.Controls.Add(this.stringParamPanelComment);
            resources.ApplyResources(this.groupBoxSum, "groupBoxSum");
            this.groupBoxSum.Name = "groupBoxSum";
            this.groupBoxSum.TabStop = false;
            // 
            // stringParamPanelComment
            // 
            resources.ApplyResources(this.stringParamPanelComment, "stringParamPanelComment");
            this.stringParamPanelComment.DescriptionWidth = 160;
            this.stringParamPanelComment.DownPanel = null;
            this.stringParamPanelComment.IsNumeric = false;
            this.stringParamPanelComment.IsPasswordType = false;
            this.stringParamPanelComment.IsSelect = false;
            this.stringParamPanelComment.LeftPanel = null;
            this.stringParamPanelComment.MaxLenght = 100;
            this.stringParamPanelComment.Name = "stringParamPanelComment";
            this.stringParamPanelComment.RightPanel = null;
            this.stringParamPanelComment.StringValue = "";
            this.stringParamPanelComment.UpPanel = null;
            this.stringParamPanelComment.SelectPanelMouseDown += new SelectingPanel.SelectPanelMouseDownEventHandler(this.SelectingPanel_SelectPanelMouseDown);
            // 
            // OpenCreditLoopView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxSum);
            this.Name = "OpenCreditLoopView";
            this.FastKeyPressed += new System.EventHandler<FastKeyPressedEventArgs>(this.View_FastKeyPressed);
            this.ChildShowed += new System.EventHandler<System.EventArgs>(this.View_ChildShowed);
            this.KeyBoardMessage += new System.EventHandler<StringMessageEventArgs>(this.View_KeyBoardMessage);
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.captionPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.groupBoxSum, 0);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
            this.infoPanel.ResumeLayout(false);
            this.captionPanel.ResumeLayout(false);
            this.groupBoxSum.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private FlatButton flatButtonOk;
        private FlatButton flatButtonCancel;
        private System.Windows.Forms.GroupBox groupBoxSum;
        private StringParamPanel stringParamPanelComment;
    }
}
