using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Keyboards
{
	public partial class MoneyKeyboardView
	{
		private Label flatButton1;
		private Label flatButton2;
		private Label flatButton3;
		private Label flatButton4;
		private Label flatButton5;
		private Label flatButton6;
		private Label flatButton7;
		private Label flatButton8;
		private Label flatButton9;
		private Label flatButton10;
		private Label flatButton11;
		private Label flatButton12;
		private MoneyLabel summaLabel;
		private Panel panel1;
		private Panel panel2;
		private Panel panel3;
		private Panel panel4;
		private Panel panel5;
		private Panel panel6;
		private Panel panel7;
		private Panel panel8;
		private Panel panel9;
		private Panel panel10;
		private Panel panel11;
		private Panel panel12;
		private Label label1;
		private Label label2;
		private Label label4;
		private Label label3;

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(MoneyKeyboardView));
			this.flatButton1 = new Label();
			this.flatButton2 = new Label();
			this.flatButton3 = new Label();
			this.flatButton4 = new Label();
			this.flatButton5 = new Label();
			this.flatButton6 = new Label();
			this.flatButton7 = new Label();
			this.flatButton8 = new Label();
			this.flatButton9 = new Label();
			this.flatButton10 = new Label();
			this.flatButton11 = new Label();
			this.flatButton12 = new Label();
			this.summaLabel = new MoneyLabel();
			this.panel1 = new Panel();
			this.panel12 = new Panel();
			this.panel11 = new Panel();
			this.panel2 = new Panel();
			this.label1 = new Label();
			this.panel6 = new Panel();
			this.panel3 = new Panel();
			this.label2 = new Label();
			this.panel7 = new Panel();
			this.panel4 = new Panel();
			this.label3 = new Label();
			this.panel8 = new Panel();
			this.panel5 = new Panel();
			this.label4 = new Label();
			this.panel10 = new Panel();
			this.panel9 = new Panel();
			((ISupportInitialize)(this.formIcon)).BeginInit();
			this.captionPanel.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel5.SuspendLayout();
			this.SuspendLayout();
			// 
			// bottomBoxPanel
			// 
			resources.ApplyResources(this.bottomBoxPanel, "bottomBoxPanel");
			// 
			// levelIcon
			// 
			resources.ApplyResources(this.levelIcon, "levelIcon");
			// 
			// captionLabel
			// 
			resources.ApplyResources(this.captionLabel, "captionLabel");
			// 
			// topButtonPanel
			// 
			resources.ApplyResources(this.topButtonPanel, "topButtonPanel");
			// 
			// formIcon
			// 
			resources.ApplyResources(this.formIcon, "formIcon");
			// 
			// captionPanel
			// 
			resources.ApplyResources(this.captionPanel, "captionPanel");
			// 
			// bottomPanel
			// 
			resources.ApplyResources(this.bottomPanel, "bottomPanel");
			// 
			// infoPanel
			// 
			resources.ApplyResources(this.infoPanel, "infoPanel");
			// 
			// flatButton1
			// 
			this.flatButton1.Cursor = Cursors.Hand;
			resources.ApplyResources(this.flatButton1, "flatButton1");
			this.flatButton1.FlatStyle = FlatStyle.Popup;
			this.flatButton1.ForeColor = Color.White;
			this.flatButton1.Name = "flatButton1";
			this.flatButton1.Tag = "4";
			this.flatButton1.MouseDown += new MouseEventHandler(this.flatButton9_MouseDown);
			// 
			// flatButton2
			// 
			this.flatButton2.Cursor = Cursors.Hand;
			resources.ApplyResources(this.flatButton2, "flatButton2");
			this.flatButton2.FlatStyle = FlatStyle.Popup;
			this.flatButton2.ForeColor = Color.White;
			this.flatButton2.Name = "flatButton2";
			this.flatButton2.Tag = "3";
			this.flatButton2.MouseDown += new MouseEventHandler(this.flatButton9_MouseDown);
			// 
			// flatButton3
			// 
			this.flatButton3.Cursor = Cursors.Default;
			resources.ApplyResources(this.flatButton3, "flatButton3");
			this.flatButton3.FlatStyle = FlatStyle.Popup;
			this.flatButton3.ForeColor = Color.White;
			this.flatButton3.Name = "flatButton3";
			// 
			// flatButton4
			// 
			this.flatButton4.Cursor = Cursors.Hand;
			resources.ApplyResources(this.flatButton4, "flatButton4");
			this.flatButton4.FlatStyle = FlatStyle.Popup;
			this.flatButton4.ForeColor = Color.White;
			this.flatButton4.Name = "flatButton4";
			this.flatButton4.Tag = "8";
			this.flatButton4.MouseDown += new MouseEventHandler(this.flatButton9_MouseDown);
			// 
			// flatButton5
			// 
			this.flatButton5.Cursor = Cursors.Hand;
			resources.ApplyResources(this.flatButton5, "flatButton5");
			this.flatButton5.FlatStyle = FlatStyle.Popup;
			this.flatButton5.ForeColor = Color.White;
			this.flatButton5.Name = "flatButton5";
			this.flatButton5.Tag = "5";
			this.flatButton5.MouseDown += new MouseEventHandler(this.flatButton9_MouseDown);
			// 
			// flatButton6
			// 
			this.flatButton6.Cursor = Cursors.Hand;
			resources.ApplyResources(this.flatButton6, "flatButton6");
			this.flatButton6.FlatStyle = FlatStyle.Popup;
			this.flatButton6.ForeColor = Color.White;
			this.flatButton6.Name = "flatButton6";
			this.flatButton6.Tag = "0";
			this.flatButton6.MouseDown += new MouseEventHandler(this.flatButton9_MouseDown);
			// 
			// flatButton7
			// 
			this.flatButton7.Cursor = Cursors.Hand;
			resources.ApplyResources(this.flatButton7, "flatButton7");
			this.flatButton7.FlatStyle = FlatStyle.Popup;
			this.flatButton7.ForeColor = Color.White;
			this.flatButton7.Name = "flatButton7";
			this.flatButton7.Tag = "9";
			this.flatButton7.MouseDown += new MouseEventHandler(this.flatButton9_MouseDown);
			// 
			// flatButton8
			// 
			this.flatButton8.Cursor = Cursors.Hand;
			resources.ApplyResources(this.flatButton8, "flatButton8");
			this.flatButton8.FlatStyle = FlatStyle.Popup;
			this.flatButton8.ForeColor = Color.White;
			this.flatButton8.Name = "flatButton8";
			this.flatButton8.Tag = "7";
			this.flatButton8.MouseDown += new MouseEventHandler(this.flatButton9_MouseDown);
			// 
			// flatButton9
			// 
			this.flatButton9.Cursor = Cursors.Hand;
			resources.ApplyResources(this.flatButton9, "flatButton9");
			this.flatButton9.FlatStyle = FlatStyle.Popup;
			this.flatButton9.ForeColor = Color.White;
			this.flatButton9.Name = "flatButton9";
			this.flatButton9.Tag = ".";
			this.flatButton9.MouseDown += new MouseEventHandler(this.flatButton9_MouseDown);
			// 
			// flatButton10
			// 
			this.flatButton10.Cursor = Cursors.Hand;
			resources.ApplyResources(this.flatButton10, "flatButton10");
			this.flatButton10.FlatStyle = FlatStyle.Popup;
			this.flatButton10.ForeColor = Color.White;
			this.flatButton10.Name = "flatButton10";
			this.flatButton10.Tag = "6";
			this.flatButton10.MouseDown += new MouseEventHandler(this.flatButton9_MouseDown);
			// 
			// flatButton11
			// 
			this.flatButton11.Cursor = Cursors.Hand;
			resources.ApplyResources(this.flatButton11, "flatButton11");
			this.flatButton11.FlatStyle = FlatStyle.Popup;
			this.flatButton11.ForeColor = Color.White;
			this.flatButton11.Name = "flatButton11";
			this.flatButton11.Tag = "2";
			this.flatButton11.MouseDown += new MouseEventHandler(this.flatButton9_MouseDown);
			// 
			// flatButton12
			// 
			this.flatButton12.Cursor = Cursors.Hand;
			resources.ApplyResources(this.flatButton12, "flatButton12");
			this.flatButton12.FlatStyle = FlatStyle.Popup;
			this.flatButton12.ForeColor = Color.White;
			this.flatButton12.Name = "flatButton12";
			this.flatButton12.Tag = "1";
			this.flatButton12.MouseDown += new MouseEventHandler(this.flatButton9_MouseDown);
			// 
			// summaLabel
			// 
			this.summaLabel.BackColor = Color.White;
			this.summaLabel.BorderStyle = BorderStyle.FixedSingle;
			resources.ApplyResources(this.summaLabel, "summaLabel");
			this.summaLabel.MaxMoneyValue = ((Money)(resources.GetObject("summaLabel.MaxMoneyValue")));
			this.summaLabel.MoneyValue = ((Money)(resources.GetObject("summaLabel.MoneyValue")));
			this.summaLabel.Name = "summaLabel";
			this.summaLabel.UseClearEscape = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panel12);
			this.panel1.Controls.Add(this.panel11);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// panel12
			// 
			this.panel12.BorderStyle = BorderStyle.FixedSingle;
			resources.ApplyResources(this.panel12, "panel12");
			this.panel12.Name = "panel12";
			// 
			// panel11
			// 
			this.panel11.BorderStyle = BorderStyle.FixedSingle;
			resources.ApplyResources(this.panel11, "panel11");
			this.panel11.Name = "panel11";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.panel6);
			this.panel2.Controls.Add(this.flatButton7);
			this.panel2.Controls.Add(this.flatButton4);
			this.panel2.Controls.Add(this.flatButton8);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// label1
			// 
			this.label1.Cursor = Cursors.Hand;
			resources.ApplyResources(this.label1, "label1");
			this.label1.FlatStyle = FlatStyle.Popup;
			this.label1.ForeColor = Color.White;
			this.label1.Name = "label1";
			this.label1.Tag = "9";
			this.label1.MouseDown += new MouseEventHandler(this.label1_MouseDown);
			// 
			// panel6
			// 
			this.panel6.BorderStyle = BorderStyle.FixedSingle;
			resources.ApplyResources(this.panel6, "panel6");
			this.panel6.Name = "panel6";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.label2);
			this.panel3.Controls.Add(this.panel7);
			this.panel3.Controls.Add(this.flatButton10);
			this.panel3.Controls.Add(this.flatButton5);
			this.panel3.Controls.Add(this.flatButton1);
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Name = "panel3";
			// 
			// label2
			// 
			this.label2.Cursor = Cursors.Hand;
			resources.ApplyResources(this.label2, "label2");
			this.label2.FlatStyle = FlatStyle.Popup;
			this.label2.ForeColor = Color.White;
			this.label2.Name = "label2";
			this.label2.Tag = "9";
			this.label2.MouseDown += new MouseEventHandler(this.label2_MouseDown);
			// 
			// panel7
			// 
			this.panel7.BorderStyle = BorderStyle.FixedSingle;
			resources.ApplyResources(this.panel7, "panel7");
			this.panel7.Name = "panel7";
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.label3);
			this.panel4.Controls.Add(this.panel8);
			this.panel4.Controls.Add(this.flatButton2);
			this.panel4.Controls.Add(this.flatButton11);
			this.panel4.Controls.Add(this.flatButton12);
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Name = "panel4";
			// 
			// label3
			// 
			this.label3.Cursor = Cursors.Hand;
			resources.ApplyResources(this.label3, "label3");
			this.label3.FlatStyle = FlatStyle.Popup;
			this.label3.ForeColor = Color.White;
			this.label3.Name = "label3";
			this.label3.Tag = "9";
			this.label3.MouseDown += new MouseEventHandler(this.label3_MouseDown);
			// 
			// panel8
			// 
			this.panel8.BorderStyle = BorderStyle.FixedSingle;
			resources.ApplyResources(this.panel8, "panel8");
			this.panel8.Name = "panel8";
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.label4);
			this.panel5.Controls.Add(this.panel10);
			this.panel5.Controls.Add(this.flatButton3);
			this.panel5.Controls.Add(this.flatButton9);
			this.panel5.Controls.Add(this.flatButton6);
			resources.ApplyResources(this.panel5, "panel5");
			this.panel5.Name = "panel5";
			// 
			// label4
			// 
			this.label4.Cursor = Cursors.Hand;
			resources.ApplyResources(this.label4, "label4");
			this.label4.FlatStyle = FlatStyle.Popup;
			this.label4.ForeColor = Color.White;
			this.label4.Name = "label4";
			this.label4.Tag = "9";
			this.label4.MouseDown += new MouseEventHandler(this.label4_MouseDown);
			// 
			// panel10
			// 
			this.panel10.BorderStyle = BorderStyle.FixedSingle;
			resources.ApplyResources(this.panel10, "panel10");
			this.panel10.Name = "panel10";
			// 
			// panel9
			// 
			resources.ApplyResources(this.panel9, "panel9");
			this.panel9.Name = "panel9";
			// 
			// MoneyKeyboardView
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.summaLabel);
			this.Name = "MoneyKeyboardForm";
			this.FastKeyPressed += new System.EventHandler<FastKeyPressedEventArgs>(this.QuantityKeyboardForm_FastKeyPressed);
			this.ChildShowed += new System.EventHandler<System.EventArgs>(this.QuantityKeyboardForm_ChildShowed);
			this.SummaMessage += new System.EventHandler<StringMessageEventArgs>(this.MoneyKeyboardView_SummaMessage);
			this.Controls.SetChildIndex(this.summaLabel, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.panel2, 0);
			this.Controls.SetChildIndex(this.panel3, 0);
			this.Controls.SetChildIndex(this.panel4, 0);
			this.Controls.SetChildIndex(this.panel5, 0);
			((ISupportInitialize)(this.formIcon)).EndInit();
			this.captionPanel.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
