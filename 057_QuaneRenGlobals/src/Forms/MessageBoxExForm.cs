/*
 * A modal message box that can also show exception details. A Show overload fills the message,
 * icon, exception text and stack trace, sizes the form to fit the message and then opens it with
 * ShowDialog. The More button toggles a lower panel that holds two read-only tabs, one for the
 * message text and one for the stack trace, each with a copy button. When an Exception is given,
 * check boxes rebuild those texts so that they include the chain of inner exceptions. The exShowed
 * flag is shared by sizing and toggling, so the form height always assumes the panel state
 * recorded in that flag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuaneRen.Globals.Forms
{
	public class MessageBoxExForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelEx;
		private System.Windows.Forms.Panel panelPrimary;
		private System.Windows.Forms.PictureBox ctlIcon;
		private System.Windows.Forms.Button btnMore;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label ctlMessage;
		
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TextBox ctlExtText;
		private System.Windows.Forms.TextBox ctlStackText;
		
		private System.Windows.Forms.CheckBox ctlShowParentStack;
		private System.Windows.Forms.CheckBox ctlShowParentMsg;
		private System.Windows.Forms.Button btnCopyExMessage;
		private System.Windows.Forms.Button btnCopyStack;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// {0} is the newline and {1} is the depth of the inner exception, 1 for the first inner
		/// one.
		/// </summary>
		private static readonly string DelimiterFormat = "{0}{0}---------------------------------------------------Inner {1}---------------------------------------------------{0}";
		private static readonly Size PrimaryPannelMinSize	= new Size(440, 95);
		private static readonly Size ExPannelMinSize		= new Size(440, 224);

		private static readonly Size FormMinShortSize		= new Size(446, 120);
		private static readonly Size FormMinFullSize		= new Size(446, 344);
		private static readonly int MsgWidth				= 360;
		private static readonly int MsgMinHeight			= 64;

		/// <summary>
		/// Tracks whether the lower panel is expanded, and SetNewFormSize and ShowEx both rely on
		/// it.
		/// </summary>
		private bool exShowed							= false;
		private System.Exception exceptionToShow;

		public MessageBoxExForm()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageBoxExForm));
			this.panelEx = new System.Windows.Forms.Panel();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.btnCopyExMessage = new System.Windows.Forms.Button();
			this.ctlShowParentMsg = new System.Windows.Forms.CheckBox();
			this.ctlExtText = new System.Windows.Forms.TextBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.btnCopyStack = new System.Windows.Forms.Button();
			this.ctlShowParentStack = new System.Windows.Forms.CheckBox();
			this.ctlStackText = new System.Windows.Forms.TextBox();
			this.panelPrimary = new System.Windows.Forms.Panel();
			this.btnMore = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.ctlMessage = new System.Windows.Forms.Label();
			this.ctlIcon = new System.Windows.Forms.PictureBox();
			this.panelEx.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.panelPrimary.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ctlIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// panelEx
			// 
			this.panelEx.Controls.Add(this.tabControl1);
			resources.ApplyResources(this.panelEx, "panelEx");
			this.panelEx.Name = "panelEx";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.btnCopyExMessage);
			this.tabPage1.Controls.Add(this.ctlShowParentMsg);
			this.tabPage1.Controls.Add(this.ctlExtText);
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// btnCopyExMessage
			// 
			resources.ApplyResources(this.btnCopyExMessage, "btnCopyExMessage");
			this.btnCopyExMessage.Name = "btnCopyExMessage";
			this.btnCopyExMessage.Click += new System.EventHandler(this.btnCopyExMessage_Click);
			// 
			// ctlShowParentMsg
			// 
			resources.ApplyResources(this.ctlShowParentMsg, "ctlShowParentMsg");
			this.ctlShowParentMsg.Name = "ctlShowParentMsg";
			this.ctlShowParentMsg.CheckedChanged += new System.EventHandler(this.ctlShowParentMsg_CheckedChanged);
			// 
			// ctlExtText
			// 
			resources.ApplyResources(this.ctlExtText, "ctlExtText");
			this.ctlExtText.Name = "ctlExtText";
			this.ctlExtText.ReadOnly = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.btnCopyStack);
			this.tabPage2.Controls.Add(this.ctlShowParentStack);
			this.tabPage2.Controls.Add(this.ctlStackText);
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// btnCopyStack
			// 
			resources.ApplyResources(this.btnCopyStack, "btnCopyStack");
			this.btnCopyStack.Name = "btnCopyStack";
			this.btnCopyStack.Click += new System.EventHandler(this.btnCopyStack_Click);
			// 
			// ctlShowParentStack
			// 
			resources.ApplyResources(this.ctlShowParentStack, "ctlShowParentStack");
			this.ctlShowParentStack.Name = "ctlShowParentStack";
			this.ctlShowParentStack.CheckedChanged += new System.EventHandler(this.ctlShowParentStack_CheckedChanged);
			// 
			// ctlStackText
			// 
			resources.ApplyResources(this.ctlStackText, "ctlStackText");
			this.ctlStackText.Name = "ctlStackText";
			this.ctlStackText.ReadOnly = true;
			// 
			// panelPrimary
			// 
			this.panelPrimary.Controls.Add(this.btnMore);
			this.panelPrimary.Controls.Add(this.btnClose);
			this.panelPrimary.Controls.Add(this.ctlMessage);
			this.panelPrimary.Controls.Add(this.ctlIcon);
			resources.ApplyResources(this.panelPrimary, "panelPrimary");
			this.panelPrimary.Name = "panelPrimary";
			// 
			// btnMore
			// 
			resources.ApplyResources(this.btnMore, "btnMore");
			this.btnMore.Name = "btnMore";
			this.btnMore.Click += new System.EventHandler(this.btnMore_Click);
			// 
			// btnClose
			// 
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Name = "btnClose";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// ctlMessage
			// 
			resources.ApplyResources(this.ctlMessage, "ctlMessage");
			this.ctlMessage.Name = "ctlMessage";
			// 
			// ctlIcon
			// 
			resources.ApplyResources(this.ctlIcon, "ctlIcon");
			this.ctlIcon.Name = "ctlIcon";
			this.ctlIcon.TabStop = false;
			// 
			// MessageBoxExForm
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panelPrimary);
			this.Controls.Add(this.panelEx);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MessageBoxExForm";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.MessageBoxExForm_Load);
			this.panelEx.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.panelPrimary.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ctlIcon)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public System.Windows.Forms.DialogResult Show(string caption, string message,
			Exception err, 
			System.Windows.Forms.MessageBoxIcon icon)
		{
			return Show(null, caption, message, err, icon);
		}

		/// <summary>
		/// err must not be null because InnerException is read first, and the parent check boxes
		/// are shown only when an inner exception exists.
		/// </summary>
		public System.Windows.Forms.DialogResult Show(System.Windows.Forms.IWin32Window owner, string caption, string message,
			Exception err, 
			System.Windows.Forms.MessageBoxIcon icon)
		{
			ctlShowParentMsg.Checked	= false;
			ctlShowParentStack.Checked	= false;

			if(err.InnerException != null)
			{
				ctlShowParentMsg.Visible = true;
				ctlShowParentStack.Visible = true;
			}
			else
			{
				ctlShowParentMsg.Visible = false;
				ctlShowParentStack.Visible = false;
			}


			exceptionToShow = err;
			
			this.Text		= caption;
			Icon iconImage	= GetIcon(icon);
			ctlIcon.Image	= iconImage != null ? iconImage.ToBitmap() : null;

			ctlExtText.Text = "Exception type:" + 
				exceptionToShow.GetType().ToString() +
				Environment.NewLine + err.Message;

			ctlStackText.Text = err.StackTrace;

			// Sizing happens first using the current exShowed, so a panel left expanded from an
			// earlier call gets the full size and is then shrunk by ShowEx(false).
			SetNewFormSize(message);
			ShowEx(false);
            
			return this.ShowDialog(owner);
		}


		public System.Windows.Forms.DialogResult Show(string caption, string message,
				string extMessage, 
				string stack, 
				System.Windows.Forms.MessageBoxIcon icon)
		{
			return Show(null, caption, message, extMessage, stack, icon);
		}

		/// <summary>
		/// Shows caller-supplied texts, and clearing exceptionToShow makes the check box handlers
		/// do nothing.
		/// </summary>
		public System.Windows.Forms.DialogResult Show(
			System.Windows.Forms.IWin32Window owner,
			string caption, string message,
			string extMessage, 
			string stack, 
			System.Windows.Forms.MessageBoxIcon icon)
		{
			ctlShowParentMsg.Checked	= false;
			ctlShowParentStack.Checked	= false;
				
			ctlShowParentMsg.Visible	= false;
			ctlShowParentStack.Visible	= ctlShowParentMsg.Visible;

			exceptionToShow	= null;
            
			this.Text		= caption;
			Icon iconImage	= GetIcon(icon);
			ctlIcon.Image	= iconImage != null ? iconImage.ToBitmap() : null;

			ctlExtText.Text		= extMessage;
			ctlStackText.Text	= stack;

			SetNewFormSize(message);
			ShowEx(false);
            
			return this.ShowDialog(owner);
		}

		/// <summary>
		/// Resets the form to its base size, then grows the form and the primary panel by however
		/// much the measured message exceeds the minimum height.
		/// </summary>
		private void SetNewFormSize(string message)
		{
			panelEx.Visible	= exShowed;

			if(exShowed)	this.Size = FormMinFullSize;
			else			this.Size = FormMinShortSize;

			Graphics gr = ctlMessage.CreateGraphics();

			Size messageSize = gr.MeasureString(message, ctlMessage.Font, MsgWidth, new StringFormat()).ToSize();
			// For example, a message 80 px high with a 23 px button gives 80 + 23 + 8 - 64 = 47,
			// so the form grows by 47 and the panel becomes 95 + 47 = 142 px.
			int newHeightDelta = messageSize.Height + btnClose.Height + 8 - MsgMinHeight;
			
			if(newHeightDelta > 0)
			{
				this.Height		+= newHeightDelta;
				panelPrimary.Height = PrimaryPannelMinSize.Height + newHeightDelta;
			}

			ctlMessage.ClientSize = new Size(messageSize.Width + 5, messageSize.Height + 5);
			ctlMessage.Text = message;
			
			
			gr.Dispose();
		}

		/// <summary>
		/// Adds or removes the panel height from the form height and swaps the button caption.
		/// </summary>
		private void ShowEx(bool show)
		{
			// Returning early on an unchanged state keeps the height from being added or
			// subtracted twice.
			if(exShowed == show) return;

			exShowed = show;
			panelEx.Visible = exShowed;
            
			if(show)
			{
				btnMore.Text	= CultureStrings.Less;
				this.Height	+= panelEx.Height;
			}
			else
			{
				btnMore.Text	= CultureStrings.More;
				this.Height	-= panelEx.Height;
			}
		}

		/// <summary>
		/// None and any unlisted value give null, and the picture box is then left empty.
		/// </summary>
		private Icon GetIcon (MessageBoxIcon icon)
		{
			switch(icon)
			{
				case MessageBoxIcon.Error:            
					return SystemIcons.Error;

				case MessageBoxIcon.Information:    
					return SystemIcons.Information;

				case MessageBoxIcon.None:
					return null;

				case MessageBoxIcon.Question:
					return SystemIcons.Question;

				case MessageBoxIcon.Warning:        
					return SystemIcons.Warning;

				default:
					return null;
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void btnMore_Click(object sender, System.EventArgs e)
		{
			ShowEx(!exShowed);
		}

		private void btnCopyExMessage_Click(object sender, System.EventArgs e)
		{
			Clipboard.SetDataObject(ctlExtText.Text);
		}

		private void btnCopyStack_Click(object sender, System.EventArgs e)
		{
			Clipboard.SetDataObject(ctlStackText.Text);
		}

		/// <summary>
		/// Always rebuilds the text from the outer exception, so unchecking leaves only its stack
		/// trace.
		/// </summary>
		private void ctlShowParentStack_CheckedChanged(object sender, System.EventArgs e)
		{
			if(exceptionToShow == null)  return;

			ctlStackText.Text = "Exception type:" + 
				exceptionToShow.GetType().ToString() + 
				Environment.NewLine + exceptionToShow.StackTrace;

			// Walks the entire InnerException chain, putting a numbered delimiter before each
			// level's type and stack trace.
			if(ctlShowParentStack.Checked)
			{
				Exception inner = exceptionToShow.InnerException;
				int iteration = 0;

				while(inner != null)
				{
					iteration++;

					ctlStackText.Text += 
						string.Format(DelimiterFormat,  Environment.NewLine, iteration);

					ctlStackText.Text += ("Exception type:" + inner.GetType().ToString() + Environment.NewLine);

					ctlStackText.Text += inner.StackTrace;

					inner = inner.InnerException;
				}
			}
		}

		/// <summary>
		/// Same rebuild as the stack handler, but with Message instead of StackTrace.
		/// </summary>
		private void ctlShowParentMsg_CheckedChanged(object sender, System.EventArgs e)
		{
			if(exceptionToShow == null)  return;

			ctlExtText.Text = "Exception type:" + 
				exceptionToShow.GetType().ToString() + 
				Environment.NewLine + exceptionToShow.Message;

			if(ctlShowParentMsg.Checked)
			{
				Exception inner = exceptionToShow.InnerException;
				int iteration = 0;

				while(inner != null)
				{
					iteration++;

					ctlExtText.Text += 
						string.Format(DelimiterFormat,  Environment.NewLine, iteration);

					ctlExtText.Text += ("Exception type:" + inner.GetType().ToString() + Environment.NewLine);

					ctlExtText.Text += inner.Message;

					inner = inner.InnerException;
				}
			}

		}

		private void MessageBoxExForm_Load(object sender, System.EventArgs e)
		{
            
		}
	}
}
