using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client
{
	public partial class ClientFormView
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox groupBox2;
		private StringParamPanel stringParamPanelName;
		private FlatButton flatButtonCancel;
		private FlatButton flatButtonOk;
		private System.Windows.Forms.BindingSource bindingSourceLock;
		private System.Windows.Forms.BindingSource bindingSourceGroup;
		private ComboBoxParamPanel comboBoxParamPanelLocked;
		private ComboBoxParamPanel comboBoxParamPanelGroup;
		private DateParamPanel dateParamPanelBirthday;
		private StringParamPanel stringParamPanelPhone;
		private StringParamPanel stringParamPanelEmail;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClientFormView));
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.stringParamPanelPhone = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringParamPanel();
			this.comboBoxParamPanelLocked = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.ComboBoxParamPanel();
			this.stringParamPanelEmail = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringParamPanel();
			this.dateParamPanelBirthday = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.DateParamPanel();
			this.comboBoxParamPanelGroup = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.ComboBoxParamPanel();
			this.stringParamPanelName = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.StringParamPanel();
			this.bindingSourceGroup = new System.Windows.Forms.BindingSource(this.components);
			this.flatButtonCancel = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
			this.flatButtonOk = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
			this.bindingSourceLock = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.formIcon)).BeginInit();
			this.infoPanel.SuspendLayout();
			this.captionPanel.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceLock)).BeginInit();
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
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.stringParamPanelEmail);
			this.groupBox2.Controls.Add(this.comboBoxParamPanelGroup);
			this.groupBox2.Controls.Add(this.comboBoxParamPanelLocked);
			this.groupBox2.Controls.Add(this.stringParamPanelName);
			this.groupBox2.Controls.Add(this.stringParamPanelPhone);
			this.groupBox2.Controls.Add(this.dateParamPanelBirthday);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// stringParamPanelPhone
			// 
			resources.ApplyResources(this.stringParamPanelPhone, "stringParamPanelPhone");
			this.stringParamPanelPhone.DescriptionWidth = 180;
			this.stringParamPanelPhone.DownPanel = this.comboBoxParamPanelGroup;
			this.stringParamPanelPhone.IsNumeric = false;
			this.stringParamPanelPhone.IsPasswordType = false;
			this.stringParamPanelPhone.IsSelect = false;
			this.stringParamPanelPhone.LeftPanel = null;
			this.stringParamPanelPhone.MaxLenght = 50;
			this.stringParamPanelPhone.Name = "stringParamPanelPhone";
			this.stringParamPanelPhone.RightPanel = null;
			this.stringParamPanelPhone.StringValue = "";
			this.stringParamPanelPhone.UpPanel = this.stringParamPanelEmail;
			this.stringParamPanelPhone.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.stringParamPanel_SelectPanelMouseDown);
			// 
			// comboBoxParamPanelLocked
			// 
			this.comboBoxParamPanelLocked.DataSource = null;
			resources.ApplyResources(this.comboBoxParamPanelLocked, "comboBoxParamPanelLocked");
			this.comboBoxParamPanelLocked.DescriptionWidth = 180;
			this.comboBoxParamPanelLocked.DisplayMember = "";
			this.comboBoxParamPanelLocked.DownPanel = null;
			this.comboBoxParamPanelLocked.IsSelect = false;
			this.comboBoxParamPanelLocked.LeftPanel = null;
			this.comboBoxParamPanelLocked.Name = "comboBoxParamPanelLocked";
			this.comboBoxParamPanelLocked.RightPanel = null;
			this.comboBoxParamPanelLocked.SelectedIndex = -1;
			this.comboBoxParamPanelLocked.SelectedValue = null;
			this.comboBoxParamPanelLocked.UpPanel = this.dateParamPanelBirthday;
			this.comboBoxParamPanelLocked.ValueMember = "";
			this.comboBoxParamPanelLocked.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.stringParamPanel_SelectPanelMouseDown);
			// 
			// stringParamPanelEmail
			// 
			resources.ApplyResources(this.stringParamPanelEmail, "stringParamPanelEmail");
			this.stringParamPanelEmail.DescriptionWidth = 180;
			this.stringParamPanelEmail.DownPanel = this.stringParamPanelPhone;
			this.stringParamPanelEmail.IsNumeric = false;
			this.stringParamPanelEmail.IsPasswordType = false;
			this.stringParamPanelEmail.IsSelect = false;
			this.stringParamPanelEmail.LeftPanel = null;
			this.stringParamPanelEmail.MaxLenght = 50;
			this.stringParamPanelEmail.Name = "stringParamPanelEmail";
			this.stringParamPanelEmail.RightPanel = null;
			this.stringParamPanelEmail.StringValue = "";
			this.stringParamPanelEmail.UpPanel = this.stringParamPanelName;
			this.stringParamPanelEmail.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.stringParamPanel_SelectPanelMouseDown);
			// 
			// dateParamPanelBirthday
			// 
			resources.ApplyResources(this.dateParamPanelBirthday, "dateParamPanelBirthday");
			this.dateParamPanelBirthday.DateValue = new System.DateTime(((long)(0)));
			this.dateParamPanelBirthday.DescriptionWidth = 180;
			this.dateParamPanelBirthday.DownPanel = this.comboBoxParamPanelLocked;
			this.dateParamPanelBirthday.IsSelect = false;
			this.dateParamPanelBirthday.LeftPanel = null;
			this.dateParamPanelBirthday.Name = "dateParamPanelBirthday";
			this.dateParamPanelBirthday.RightPanel = null;
			this.dateParamPanelBirthday.UpPanel = this.comboBoxParamPanelGroup;
			this.dateParamPanelBirthday.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.stringParamPanel_SelectPanelMouseDown);
			// 
			// comboBoxParamPanelGroup
			// 
			resources.ApplyResources(this.comboBoxParamPanelGroup, "comboBoxParamPanelGroup");
			this.comboBoxParamPanelGroup.DataSource = null;
			this.comboBoxParamPanelGroup.DescriptionWidth = 180;
			this.comboBoxParamPanelGroup.DisplayMember = "";
			this.comboBoxParamPanelGroup.DownPanel = this.dateParamPanelBirthday;
			this.comboBoxParamPanelGroup.IsSelect = false;
			this.comboBoxParamPanelGroup.LeftPanel = null;
			this.comboBoxParamPanelGroup.Name = "comboBoxParamPanelGroup";
			this.comboBoxParamPanelGroup.RightPanel = null;
			this.comboBoxParamPanelGroup.SelectedIndex = -1;
			this.comboBoxParamPanelGroup.SelectedValue = null;
			this.comboBoxParamPanelGroup.UpPanel = this.stringParamPanelPhone;
			this.comboBoxParamPanelGroup.ValueMember = "";
			this.comboBoxParamPanelGroup.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.stringParamPanel_SelectPanelMouseDown);
			// 
			// stringParamPanelName
			// 
			resources.ApplyResources(this.stringParamPanelName, "stringParamPanelName");
			this.stringParamPanelName.DescriptionWidth = 180;
			this.stringParamPanelName.DownPanel = this.stringParamPanelEmail;
			this.stringParamPanelName.IsNumeric = false;
			this.stringParamPanelName.IsPasswordType = false;
			this.stringParamPanelName.IsSelect = false;
			this.stringParamPanelName.LeftPanel = null;
			this.stringParamPanelName.MaxLenght = 50;
			this.stringParamPanelName.Name = "stringParamPanelName";
			this.stringParamPanelName.RightPanel = null;
			this.stringParamPanelName.StringValue = "";
			this.stringParamPanelName.UpPanel = null;
			this.stringParamPanelName.SelectPanelMouseDown += new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.SelectingPanel.SelectPanelMouseDownEventHandler(this.stringParamPanel_SelectPanelMouseDown);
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
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox2);
			this.Name = "ClientFormView";
			this.FastKeyPressed += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms.FastKeyPressedEventArgs>(this.ClientFormView_FastKeyPressed);
			this.ChildShowed += new System.EventHandler<System.EventArgs>(this.ClientFormView_ChildShowed);
			this.KeyBoardMessage += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.StringMessageEventArgs>(this.ClientFormView_KeyBoardMessage);
			this.Controls.SetChildIndex(this.infoPanel, 0);
			this.Controls.SetChildIndex(this.bottomPanel, 0);
			this.Controls.SetChildIndex(this.captionPanel, 0);
			this.Controls.SetChildIndex(this.topPanel, 0);
			this.Controls.SetChildIndex(this.groupBox2, 0);
			((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
			this.infoPanel.ResumeLayout(false);
			this.captionPanel.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceLock)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
