/*
 * A borderless, topmost modal dialog that serves IMessageService by showing info, warning, error
 * and question messages in the colors of the assigned profile. Each public Show method sets the
 * icon and colors through InitColor, picks either the single button or the yes/no pair, sets which
 * keys confirm and cancel, fills in the caption and text, grows the form to fit the text, then
 * blocks in ShowDialog. Button clicks and key presses set the shared result flag and close the
 * form, and the bool-returning methods read that flag once the dialog returns. Profile must be set
 * before any Show call, because InitColor reads its colors.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.Profile;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.Globals.CashDesk;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms
{
	public class MessageForm : System.Windows.Forms.Form, IMessageService
	{
		#region Designer Controls
		private System.Windows.Forms.Label captionLabel;
		private System.Windows.Forms.PictureBox questionIcon;
		private System.Windows.Forms.PictureBox warningIcon;
		private System.Windows.Forms.PictureBox errorIcon;
		private System.Windows.Forms.PictureBox infoIcon;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion

		/// <summary>
		/// Selects which of the four icons is visible and which caption colors InitColor applies.
		/// </summary>
		private enum MessageType { Info = 0, Warning = 1, Error = 2, Question = 3 }
		private System.Windows.Forms.Panel mainPanel;
		private System.Windows.Forms.Label textLabel;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel buttonPanel;
		private System.Windows.Forms.Panel captionPanel;
		/// <summary>
		/// Source of every color InitColor applies; it is null until the Profile setter is called.
		/// </summary>
		private PCashProfile profile;
		private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton singleYesButton;
		private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton noButton;
		private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton yesButton;
		/// <summary>
		/// Keys that MessageForm_KeyDown compares against; each Show method reassigns both before
		/// the dialog opens.
		/// </summary>
		private Keys ok = Keys.Return;
		private Keys cancel = Keys.Escape;
		/// <summary>
		/// Answer read by the confirm and question methods; it keeps its value from the previous
		/// dialog on this instance unless a button or key sets it again.
		/// </summary>
		private bool result = false;
		
		public MessageForm()
		{
			InitializeComponent();
		}

		public PCashProfile Profile
		{
			get{ return profile; }
			set{ profile = value; }
		}

		/// <summary>
		/// Makes exactly one icon visible, then applies the form background, button and text
		/// colors, and finally the caption colors for the given type.
		/// </summary>
		private void InitColor(MessageType messageType)
		{
			infoIcon.Visible = (messageType == MessageType.Info);
			warningIcon.Visible = (messageType == MessageType.Warning);
			errorIcon.Visible = (messageType == MessageType.Error);
			questionIcon.Visible = (messageType == MessageType.Question);

			this.BackColor = Profile.Colors[UserColors.MessageForm_Normal];
			
			this.yesButton.ForeColor = Profile.Colors[UserColors.MessageForm_ButtonsText];
			this.noButton.ForeColor = Profile.Colors[UserColors.MessageForm_ButtonsText];
			this.textLabel.ForeColor = Profile.Colors[UserColors.MessageForm_ButtonsText];

			switch(messageType)
			{
				case MessageType.Info:
					this.captionPanel.BackColor = Profile.Colors[UserColors.MessageForm_Info];
					this.captionLabel.ForeColor = Profile.Colors[UserColors.MessageForm_InfoText];
					break;

				case MessageType.Warning:
					this.captionPanel.BackColor = Profile.Colors[UserColors.MessageForm_Warning];
					this.captionLabel.ForeColor = Profile.Colors[UserColors.MessageForm_WarningText];
					break;

				case MessageType.Error:
					this.captionPanel.BackColor = Profile.Colors[UserColors.MessageForm_Error];
					this.captionLabel.ForeColor = Profile.Colors[UserColors.MessageForm_ErrorText];
					break;

				case MessageType.Question:
					this.captionPanel.BackColor = Profile.Colors[UserColors.MessageForm_Question];
					this.captionLabel.ForeColor = Profile.Colors[UserColors.MessageForm_QuestionText];
					break;
			}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageForm));
			this.captionLabel = new System.Windows.Forms.Label();
			this.questionIcon = new System.Windows.Forms.PictureBox();
			this.warningIcon = new System.Windows.Forms.PictureBox();
			this.errorIcon = new System.Windows.Forms.PictureBox();
			this.infoIcon = new System.Windows.Forms.PictureBox();
			this.mainPanel = new System.Windows.Forms.Panel();
			this.textLabel = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonPanel = new System.Windows.Forms.Panel();
			this.singleYesButton = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
			this.noButton = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
			this.yesButton = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
			this.captionPanel = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.questionIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.warningIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.infoIcon)).BeginInit();
			this.mainPanel.SuspendLayout();
			this.buttonPanel.SuspendLayout();
			this.captionPanel.SuspendLayout();
			this.SuspendLayout();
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
			// mainPanel
			// 
			this.mainPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mainPanel.Controls.Add(this.textLabel);
			this.mainPanel.Controls.Add(this.panel2);
			this.mainPanel.Controls.Add(this.panel1);
			this.mainPanel.Controls.Add(this.buttonPanel);
			this.mainPanel.Controls.Add(this.captionPanel);
			resources.ApplyResources(this.mainPanel, "mainPanel");
			this.mainPanel.Name = "mainPanel";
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
			// MessageForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.mainPanel);
			this.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "MessageForm";
			this.TopMost = true;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MessageForm_KeyDown);
			this.Load += new System.EventHandler(this.MessageForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.questionIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.warningIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.infoIcon)).EndInit();
			this.mainPanel.ResumeLayout(false);
			this.buttonPanel.ResumeLayout(false);
			this.captionPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Measures the message wrapped at the label's width; when it is taller than the label, the
		/// form is widened and heightened so the text fits. Example: a 300x40 label whose text
		/// measures 100 high overflows by 60, so it is measured again at width 330; a 330x70 result
		/// adds 30 to the form width and 30 plus one font height to its height.
		/// </summary>
		private void ResizeForm()
		{
			Graphics g = textLabel.CreateGraphics();
			SizeF messageSize = g.MeasureString(textLabel.Text, textLabel.Font, textLabel.Width);
			Size sizeNeeded = messageSize.ToSize();
			if(sizeNeeded.Height > textLabel.Height)
			{
				// Widens the wrap width by half the height overflow, so some of the extra text
				// goes into width rather than only into height.
				sizeNeeded = g.MeasureString(textLabel.Text, textLabel.Font, textLabel.Width + (sizeNeeded.Height - textLabel.Height)/2).ToSize();
				Width += sizeNeeded.Width - textLabel.Width;
				Height += (sizeNeeded.Height - textLabel.Height) + textLabel.Font.Height;
			}
			// The Graphics object from CreateGraphics is disposed here, after both measurements.
			g.Dispose();
		}

		private void singleYesButton_Click(object sender, System.EventArgs e)
		{
			result = true;
			this.Close();
		}

		private void yesButton_Click(object sender, System.EventArgs e)
		{
			result = true;
			this.Close();
		}

		private void noButton_Click(object sender, System.EventArgs e)
		{
			result = false;
			this.Close(); 
		}

		/// <summary>
		/// KeyPreview is on, so this handler sees keys before any child control does.
		/// </summary>
		private void MessageForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == ok)
			{
				result = true;
				this.Close();
			}

			if(e.KeyCode == cancel)
			{
				result = false;
				this.Close();
			}
		}

		private void MessageForm_Load(object sender, System.EventArgs e)
		{
			LocalCompManagment.ActivateApplication(this);
		}

		/// <summary>
		/// ShowDialog blocks until a click or key handler calls Close.
		/// </summary>
		private void ShowForm()
		{
			this.BringToFront();
			ShowDialog();
		}

		#region IMessageService Members

		/// <summary>
		/// Writes the exception to the log, then shows its Message with the default error caption.
		/// </summary>
		public void ShowAndLogException(Exception err)
		{
			QuaneRen.Globals.Log.Write(err, null);
			ShowError(err.Message);
		}

		public void ShowInfo(string msg, string caption)
		{
			InitColor(MessageType.Info);
			singleYesButton.Visible = true;
			yesButton.Visible = false;
			noButton.Visible = false;
			ok = Keys.Return;
			// Keys.None matches no pressed key, so Escape does not close a single-button message;
			// only Return or the button does.
			cancel = Keys.None;
			captionLabel.Text = caption;
			textLabel.Text  = msg;
			ResizeForm();
			ShowForm();
		}

		public void ShowWarning(string msg, string caption)
		{
			InitColor(MessageType.Warning);
			singleYesButton.Visible = true;
			yesButton.Visible = false;
			noButton.Visible = false;
			ok = Keys.Return;
			cancel = Keys.None;
			captionLabel.Text = caption;
			textLabel.Text  = msg;
			ResizeForm();
			ShowForm();
		}

		public void ShowError(string msg, string caption)
		{
			InitColor(MessageType.Error);
			singleYesButton.Visible = true;
			yesButton.Visible = false;
			noButton.Visible = false;
			ok = Keys.Return;
			cancel = Keys.None;
			captionLabel.Text = caption;
			textLabel.Text = msg;
			ResizeForm();
			ShowForm();
		}

		public bool ShowErrorConfirm(string msg, string caption)
		{
			InitColor(MessageType.Error);
			singleYesButton.Visible = false;
			yesButton.Visible = true;
			noButton.Visible = true;
			ok = Keys.Return;
			cancel = Keys.Escape;
			captionLabel.Text = caption;
			textLabel.Text = msg;
			ResizeForm();
			ShowForm();
			// Read after ShowDialog returns: true from Yes or Return, false from No or Escape.
			return result;
		}

		public bool ShowWarningConfirm(string msg, string caption)
		{
			InitColor(MessageType.Warning);
			singleYesButton.Visible = false;
			yesButton.Visible = true;
			noButton.Visible = true;
			ok = Keys.Return;
			cancel = Keys.Escape;
			captionLabel.Text = caption;
			textLabel.Text = msg;
			ResizeForm();
			ShowForm();
			return result;
		}

		public bool ShowQuestion(string msg, string caption)
		{
			InitColor(MessageType.Question);
			singleYesButton.Visible = false;
			yesButton.Visible = true;
			noButton.Visible = true;
			ok = Keys.Return;
			cancel = Keys.Escape;
			captionLabel.Text = caption;
			textLabel.Text = msg;
			ResizeForm();
			ShowForm();
			return result;
		}

		/// <summary>
		/// Custom texts stay on the yes/no buttons for any later dialog shown by this same
		/// instance.
		/// </summary>
		public bool ShowQuestion(string msg, string caption, string yesText, string noText)
		{
			this.yesButton.Text = yesText;
			this.noButton.Text = noText;

			return ShowQuestion(msg, caption);
		}

		/// <summary>
		/// The single-argument overloads supply the matching caption from CultureStrings and
		/// delegate to the two-argument versions.
		/// </summary>
		public void ShowInfo(string msg)
		{
			ShowInfo(msg, CultureStrings.InfoCaption); 
		}

		public void ShowWarning(string msg)
		{
			ShowWarning(msg, CultureStrings.WarningCaption);
		}

		public void ShowError(string msg)
		{
			ShowError(msg, CultureStrings.ErrorCaption);
		}

		public bool ShowErrorConfirm(string msg)
		{
			return ShowErrorConfirm(msg, CultureStrings.ErrorCaption);
		}

		public bool ShowWarningConfirm(string msg)
		{
			return ShowWarningConfirm(msg, CultureStrings.WarningCaption);
		}

		public bool ShowQuestion(string msg)
		{
			return ShowQuestion(msg, CultureStrings.QuestionCaption);
		}

		#endregion
	}
}
