using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.CashDesk.Globals.Forms
{
	partial class MessageForm
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Panel mainPanel;
		private System.Windows.Forms.Panel captionPanel;
		private System.Windows.Forms.PictureBox infoIcon;
		private System.Windows.Forms.PictureBox errorIcon;
		private System.Windows.Forms.PictureBox warningIcon;
		private System.Windows.Forms.PictureBox questionIcon;
		private System.Windows.Forms.Label captionLabel;
		private System.Windows.Forms.Panel buttonPanel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private FlatButton yesButton;
		private FlatButton noButton;
		private System.Windows.Forms.Label textLabel;
		private FlatButton singleYesButton;
		private System.Windows.Forms.Panel panel3;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageForm));
			this.mainPanel = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.textLabel = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonPanel = new System.Windows.Forms.Panel();
			this.singleYesButton = new FlatButton();
			this.noButton = new FlatButton();
			this.yesButton = new FlatButton();
			this.captionPanel = new System.Windows.Forms.Panel();
			this.captionLabel = new System.Windows.Forms.Label();
			this.questionIcon = new System.Windows.Forms.PictureBox();
			this.warningIcon = new System.Windows.Forms.PictureBox();
			this.errorIcon = new System.Windows.Forms.PictureBox();
			this.infoIcon = new System.Windows.Forms.PictureBox();
			this.mainPanel.SuspendLayout();
			this.panel3.SuspendLayout();
			this.buttonPanel.SuspendLayout();
			this.captionPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.questionIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.warningIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.infoIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			this.mainPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mainPanel.Controls.Add(this.panel3);
			this.mainPanel.Controls.Add(this.panel2);
			this.mainPanel.Controls.Add(this.panel1);
			this.mainPanel.Controls.Add(this.buttonPanel);
			this.mainPanel.Controls.Add(this.captionPanel);
			resources.ApplyResources(this.mainPanel, "mainPanel");
			this.mainPanel.Name = "mainPanel";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.textLabel);
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			// 
			// textLabel
			// 
			resources.ApplyResources(this.textLabel, "textLabel");
			this.textLabel.Name = "textLabel";
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// buttonPanel
			// 
			this.buttonPanel.Controls.Add(this.singleYesButton);
			this.buttonPanel.Controls.Add(this.noButton);
			this.buttonPanel.Controls.Add(this.yesButton);
			resources.ApplyResources(this.buttonPanel, "buttonPanel");
			this.buttonPanel.Name = "buttonPanel";
			// 
			// singleYesButton
			// 
			resources.ApplyResources(this.singleYesButton, "singleYesButton");
			this.singleYesButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.singleYesButton.Name = "singleYesButton";
			this.singleYesButton.TabStop = false;
			this.singleYesButton.Click += new System.EventHandler(this.singleYesButton_Click);
			// 
			// noButton
			// 
			resources.ApplyResources(this.noButton, "noButton");
			this.noButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.noButton.Name = "noButton";
			this.noButton.TabStop = false;
			this.noButton.Click += new System.EventHandler(this.noButton_Click);
			// 
			// yesButton
			// 
			resources.ApplyResources(this.yesButton, "yesButton");
			this.yesButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.yesButton.Name = "yesButton";
			this.yesButton.TabStop = false;
			this.yesButton.Click += new System.EventHandler(this.yesButton_Click);
			// 
			// captionPanel
			// 
			this.captionPanel.Controls.Add(this.captionLabel);
			this.captionPanel.Controls.Add(this.questionIcon);
			this.captionPanel.Controls.Add(this.warningIcon);
			this.captionPanel.Controls.Add(this.errorIcon);
			this.captionPanel.Controls.Add(this.infoIcon);
			resources.ApplyResources(this.captionPanel, "captionPanel");
			this.captionPanel.Name = "captionPanel";
			// 
			// captionLabel
			// 
			resources.ApplyResources(this.captionLabel, "captionLabel");
			this.captionLabel.Name = "captionLabel";
			// 
			// questionIcon
			// 
			resources.ApplyResources(this.questionIcon, "questionIcon");
			this.questionIcon.Name = "questionIcon";
			this.questionIcon.TabStop = false;
			// 
			// warningIcon
			// 
			resources.ApplyResources(this.warningIcon, "warningIcon");
			this.warningIcon.Name = "warningIcon";
			this.warningIcon.TabStop = false;
			// 
			// errorIcon
			// 
			resources.ApplyResources(this.errorIcon, "errorIcon");
			this.errorIcon.Name = "errorIcon";
			this.errorIcon.TabStop = false;
			// 
			// infoIcon
			// 
			resources.ApplyResources(this.infoIcon, "infoIcon");
			this.infoIcon.Name = "infoIcon";
			this.infoIcon.TabStop = false;
			// 
			// MessageForm
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.mainPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "MessageForm";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.MessageForm_Load);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MessageForm_KeyPress);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MessageForm_KeyDown);
			this.mainPanel.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.buttonPanel.ResumeLayout(false);
			this.captionPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.questionIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.warningIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.infoIcon)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
