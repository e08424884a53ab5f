/*
 * A form that asks whether printing succeeded and passes the answer to the print controller. When
 * the base form raises ChildShowed, Init loads the question text from the controller and binds the
 * three buttons to fast keys from the profile. A button click or matching fast key calls one of
 * three methods that send Ok, Repeat or Cancel to SetPaymentQuestionAction. Controller exceptions
 * are shown and logged rather than leaving the event handler.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.PrintManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Entities.DocumentPrint;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.PrintManagement
{
	/// <summary>
	/// View форма для печати чека
	/// </summary>
	public class PrintView : PrintView1
	{
		private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label textLabel;
        private FlatButton printFailedButton;
		private FlatButton repeatPrintButton;
		private FlatButton printOkButton;

		public PrintView()
		{
			InitializeComponent();
		}

		private void Init()
		{
			// Runs on every ChildShowed, so the text is reread from the controller each time the
			// view appears.
			textLabel.Text = Controller.PaymentQuestionText;

			InitFastButton(printFailedButton, FastKeys.PrintNotOkKey, false, false, true, true);
			InitFastButton(printOkButton,FastKeys.PrintOkKey, false, false, true, true);
			InitFastButton(repeatPrintButton, FastKeys.RepeatPrintKey, false, false, true, true);

			RegisterFastKeys();
		}

		private void CancelPayment()
		{
			// MessageService is reached through a cast to Controller<IPrintPresenter>, so errors
			// are only reported if the assigned controller is of that type.
			try
			{
				Controller.SetPaymentQuestionAction(PaymentQuestionAction.Cancel);
			}
			catch(Exception error)
			{
				((Controller<IPrintPresenter>)Controller).MessageService.ShowAndLogException(error);
			}
		}
		
		private void OkPayment()
		{
			try
			{
				Controller.SetPaymentQuestionAction(PaymentQuestionAction.Ok);
			}
			catch(Exception error)
			{
				((Controller<IPrintPresenter>)Controller).MessageService.ShowAndLogException(error);
			}
		}
		
		private void RepeatPayment()
		{
			try
			{
				Controller.SetPaymentQuestionAction(PaymentQuestionAction.Repeat);
			}
			catch(Exception error)
			{
				((Controller<IPrintPresenter>)Controller).MessageService.ShowAndLogException(error);
			}
		}

		private void printOkButton_Click(object sender, System.EventArgs e)
		{
			OkPayment();
		}

		private void repeatPrintButton_Click(object sender, System.EventArgs e)
		{
			RepeatPayment();
		}

		private void printFailedButton_Click(object sender, System.EventArgs e)
		{
			CancelPayment();
		}

		private void PrintView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
		{
			// The key is checked against each configured action key in turn. IsCommit is set only
			// on a match, and any other key leaves the arguments untouched.
			if(e.Key == Profile.FastKeys[FastKeys.PrintNotOkKey].Key)
			{	
				CancelPayment();
				e.IsCommit = true;
			}
			else if(e.Key == Profile.FastKeys[FastKeys.PrintOkKey].Key)
			{	
				OkPayment();
				e.IsCommit = true;
			}
			else if(e.Key == Profile.FastKeys[FastKeys.RepeatPrintKey].Key)
			{	
				RepeatPayment();
				e.IsCommit = true;
			}
		}

		private void PrintView_ChildShowed(object sender, System.EventArgs e)
		{
			Init();
		}

		#region Windows Form Designer generated code
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only when disposing is true, while the base form is
			// disposed in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintView));
            this.textLabel = new System.Windows.Forms.Label();
            this.printFailedButton = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.repeatPrintButton = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.printOkButton = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).BeginInit();
            this.infoPanel.SuspendLayout();
            this.captionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomBoxPanel
            // 
            resources.ApplyResources(this.bottomBoxPanel, "bottomBoxPanel");
            // 
            // captionLabel
            // 
            resources.ApplyResources(this.captionLabel, "captionLabel");
            // 
            // formIcon
            // 
            resources.ApplyResources(this.formIcon, "formIcon");
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // infoPanel
            // 
            this.infoPanel.Controls.Add(this.printFailedButton);
            this.infoPanel.Controls.Add(this.repeatPrintButton);
            this.infoPanel.Controls.Add(this.printOkButton);
            resources.ApplyResources(this.infoPanel, "infoPanel");
            // 
            // topPanel
            // 
            resources.ApplyResources(this.topPanel, "topPanel");
            // 
            // captionPanel
            // 
            resources.ApplyResources(this.captionPanel, "captionPanel");
            // 
            // topButtonPanel
            // 
            resources.ApplyResources(this.topButtonPanel, "topButtonPanel");
            // 
            // rightIndentPanel
            // 
            resources.ApplyResources(this.rightIndentPanel, "rightIndentPanel");
            // 
            // textLabel
            // 
            resources.ApplyResources(this.textLabel, "textLabel");
            this.textLabel.Name = "textLabel";
            // 
            // printFailedButton
            // 
            this.printFailedButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.printFailedButton, "printFailedButton");
            this.printFailedButton.Name = "printFailedButton";
            this.printFailedButton.TabStop = false;
            this.printFailedButton.Click += new System.EventHandler(this.printFailedButton_Click);
            // 
            // repeatPrintButton
            // 
            this.repeatPrintButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.repeatPrintButton, "repeatPrintButton");
            this.repeatPrintButton.Name = "repeatPrintButton";
            this.repeatPrintButton.TabStop = false;
            this.repeatPrintButton.Click += new System.EventHandler(this.repeatPrintButton_Click);
            // 
            // printOkButton
            // 
            this.printOkButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.printOkButton, "printOkButton");
            this.printOkButton.Name = "printOkButton";
            this.printOkButton.TabStop = false;
            this.printOkButton.Click += new System.EventHandler(this.printOkButton_Click);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textLabel);
            this.Name = "PrintView";
            this.FastKeyPressed += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms.FastKeyPressedEventArgs>(this.PrintView_FastKeyPressed);
            this.ChildShowed += new System.EventHandler<System.EventArgs>(this.PrintView_ChildShowed);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.captionPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.bottomBoxPanel, 0);
            this.Controls.SetChildIndex(this.textLabel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
            this.infoPanel.ResumeLayout(false);
            this.captionPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion
	}
}
