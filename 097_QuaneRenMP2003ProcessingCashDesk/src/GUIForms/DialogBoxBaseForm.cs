/*
 * Turns a child form into a modal, top-most dialog framed by four one-pixel border panels.
 * ChildShow runs the setup in InitAfterChildShow and then blocks in ShowDialog. ChildHide records
 * the owner so that, once the dialog returns, ChildShow can detach the form from it.
 */
#region Using Directives

using System.ComponentModel;
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.MainForm;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.BankTerminalManagement;
#endregion

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms
{
	public class DialogBoxBaseForm<TController,TPresenter>: ChildBaseForm<TController,TPresenter> where TController:GuiController<TPresenter> where TPresenter:IGuiPresenter
	{
		#region Base construction and disposition !

		public DialogBoxBaseForm()
		{
			// These run before InitializeComponent and change controls that the base constructor
			// has already created.
			isModal=true;
			levelIcon.Visible=false;
			InitializeComponent();
		}

		protected override void InitView()
		{
			base.InitView();

			// Colours are applied only when a profile is present; otherwise the designer colours
			// stay.
			if(Profile!=null)
			{
				BackColor=Profile.Colors[MP2003.Globals.CashDesk.UserColors.MainForm];
				SetColtrolFontColor(this,Profile.Colors[MP2003.Globals.CashDesk.UserColors.MainFormFont]);

				captionPanel.BackColor=Profile.Colors[MP2003.Globals.CashDesk.UserColors.CaptionPanel];
				SetColtrolFontColor(captionPanel,Profile.Colors[MP2003.Globals.CashDesk.UserColors.CaptionPanelFont]);
			}

			leftBoxPanel.Location=new System.Drawing.Point(0,0);
			leftBoxPanel.Size=new System.Drawing.Size(1,Height);

			TopMost=true;
		}

		public override void ChildShow(MPFormInfo info)
		{
			InitAfterChildShow(info);

			
			this.BringToFront();
			// Blocks until the dialog closes.
			ShowDialog();

			if (dialogBoxFormOwner!=null)
			{
				dialogBoxFormOwner.RemoveOwnedForm(this);
				dialogBoxFormOwner=null;
			}
		}

		private Form dialogBoxFormOwner;
		protected override void InitAfterChildShow(MPFormInfo info)
		{			
			topButtonPanel.Width=0;
			rightIndentPanel.Width=0;
			// The size is captured before the base call and written back after it, so any size
			// change made by the base setup is undone.
			System.Drawing.Size size=this.Size;

			blockFastKey=true;
			base.InitAfterChildShow(info);
			// The cast throws if info.Owner is not a Form.
			this.Owner= (Form)info.Owner;
			
			CurrentLevel=0;
			this.StartPosition=System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Size=size;//Обеспечить правильное выравнивание формы клиентов класса по размеру формы по умолчанию ! 
		}

		public override void ChildHide()
		{
			// The owner is kept here because ChildShow removes the ownership only after ShowDialog
			// returns.
			dialogBoxFormOwner=this.Owner;
			base.ChildHide();
		}

		private System.ComponentModel.IContainer components=null;

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components!=null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		private System.Windows.Forms.Panel leftBoxPanel;
		private System.Windows.Forms.Panel rightBoxPanel;
		protected System.Windows.Forms.Panel bottomBoxPanel;
		private System.Windows.Forms.Panel topBoxPanel;

		private void InitializeComponent()
		{
			this.leftBoxPanel = new System.Windows.Forms.Panel();
			this.rightBoxPanel = new System.Windows.Forms.Panel();
			this.bottomBoxPanel = new System.Windows.Forms.Panel();
			this.topBoxPanel = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.formIcon)).BeginInit();
			this.captionPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// captionLabel
			// 
			this.captionLabel.Size = new System.Drawing.Size(308, 33);
			// 
			// bottomPanel
			// 
			this.bottomPanel.Location = new System.Drawing.Point(1, 359);
			this.bottomPanel.Size = new System.Drawing.Size(422, 1);
			// 
			// infoPanel
			// 
			this.infoPanel.Location = new System.Drawing.Point(1, 319);
			this.infoPanel.Size = new System.Drawing.Size(422, 40);
			// 
			// topPanel
			// 
			this.topPanel.Location = new System.Drawing.Point(1, 34);
			this.topPanel.Size = new System.Drawing.Size(422, 1);
			// 
			// captionPanel
			// 
			this.captionPanel.Location = new System.Drawing.Point(1, 1);
			this.captionPanel.Size = new System.Drawing.Size(422, 33);
			// 
			// topButtonPanel
			// 
			this.topButtonPanel.Location = new System.Drawing.Point(374, 0);
			this.topButtonPanel.Size = new System.Drawing.Size(48, 33);
			// 
			// rightIndentPanel
			// 
			this.rightIndentPanel.Location = new System.Drawing.Point(422, 0);
			// 
			// leftBoxPanel
			// 
			this.leftBoxPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.leftBoxPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.leftBoxPanel.Location = new System.Drawing.Point(0, 0);
			this.leftBoxPanel.Name = "leftBoxPanel";
			this.leftBoxPanel.Size = new System.Drawing.Size(1, 360);
			this.leftBoxPanel.TabIndex = 10;
			// 
			// rightBoxPanel
			// 
			this.rightBoxPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.rightBoxPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.rightBoxPanel.Location = new System.Drawing.Point(423, 0);
			this.rightBoxPanel.Name = "rightBoxPanel";
			this.rightBoxPanel.Size = new System.Drawing.Size(1, 360);
			this.rightBoxPanel.TabIndex = 11;
			// 
			// bottomBoxPanel
			// 
			this.bottomBoxPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.bottomBoxPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomBoxPanel.Location = new System.Drawing.Point(1, 318);
			this.bottomBoxPanel.Name = "bottomBoxPanel";
			this.bottomBoxPanel.Size = new System.Drawing.Size(422, 1);
			this.bottomBoxPanel.TabIndex = 12;
			// 
			// topBoxPanel
			// 
			this.topBoxPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.topBoxPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.topBoxPanel.Location = new System.Drawing.Point(1, 0);
			this.topBoxPanel.Name = "topBoxPanel";
			this.topBoxPanel.Size = new System.Drawing.Size(422, 1);
			this.topBoxPanel.TabIndex = 13;
			// 
			// DialogBoxBaseForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.ClientSize = new System.Drawing.Size(424, 360);
			this.Controls.Add(this.bottomBoxPanel);
			this.Controls.Add(this.topBoxPanel);
			this.Controls.Add(this.rightBoxPanel);
			this.Controls.Add(this.leftBoxPanel);
			this.Name = "DialogBoxBaseForm";
			this.Controls.SetChildIndex(this.leftBoxPanel, 0);
			this.Controls.SetChildIndex(this.rightBoxPanel, 0);
			this.Controls.SetChildIndex(this.bottomPanel, 0);
			this.Controls.SetChildIndex(this.topBoxPanel, 0);
			this.Controls.SetChildIndex(this.infoPanel, 0);
			this.Controls.SetChildIndex(this.captionPanel, 0);
			this.Controls.SetChildIndex(this.topPanel, 0);
			this.Controls.SetChildIndex(this.bottomBoxPanel, 0);
			((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
			this.captionPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
