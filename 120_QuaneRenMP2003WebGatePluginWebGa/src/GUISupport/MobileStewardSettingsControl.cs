/*
 * Edits cash-desk plugin settings through two binding sources: one over the settings object for
 * the plain fields, and one over this control for the read-only state and the derived
 * session-closing values. Settings must be assigned before any bound property is read, since those
 * properties dereference the stored settings.
 */
using System.Windows.Forms;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.GUI;
using QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.Settings;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.SettingsSupport;

namespace QuaneRen.MP2003.WebGate.Plugin.WebGateCashDeskPlugin.GUISupport
{
	/// <summary>
	/// Summary description for MobileStewardSettingsControl.
	/// </summary>
	internal class MobileStewardSettingsControl : UserControl, IBasisSettingsControl
	{
		#region Dispose and InitializeComponent

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Bound to this control once settings arrive. It feeds the ReadOnly, IsEnabled and
		/// SessionLimitTextBoxAccessible flags and the session-closing values below.
		/// </summary>
		private System.Windows.Forms.BindingSource readOnlyBindingSource;
		private System.Windows.Forms.TextBox restaurantServiceAddressTextBox;
		private System.Windows.Forms.Label restaurantServiceAddressLabel;
		private System.Windows.Forms.TextBox restaurantServicePortTextBox;
		private System.Windows.Forms.Label restaurantServicePortLabel;
		private System.Windows.Forms.TextBox restaurantRequestTimeoutTextBox;
		private System.Windows.Forms.Label restaurantRequestTimeoutLabel;
		private System.Windows.Forms.TextBox cashDeskIdTextBox;
		private System.Windows.Forms.Label cashDeskIdLabel;
		/// <summary>
		/// Bound to the settings object. The address, port, timeout, cash desk id and sessions
		/// count boxes write into it, and the error provider reads errors from it.
		/// </summary>
		private System.Windows.Forms.BindingSource bindingSource;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.Label sessionLimitLabel;
		private System.Windows.Forms.TextBox sessionLimitLabelTextBox;
		private System.Windows.Forms.TextBox outOfUseLimitTextBox;
		private System.Windows.Forms.CheckBox allowSessionCloseCheckBox;
		private System.Windows.Forms.Label outOfUseLimitLabel;

		protected override void Dispose(bool disposing)
		{
			if (disposing) 
			{
				if(components != null) components.Dispose();
			}
			
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.readOnlyBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.restaurantServiceAddressTextBox = new System.Windows.Forms.TextBox();
			this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.restaurantServiceAddressLabel = new System.Windows.Forms.Label();
			this.restaurantServicePortTextBox = new System.Windows.Forms.TextBox();
			this.restaurantServicePortLabel = new System.Windows.Forms.Label();
			this.restaurantRequestTimeoutTextBox = new System.Windows.Forms.TextBox();
			this.restaurantRequestTimeoutLabel = new System.Windows.Forms.Label();
			this.cashDeskIdTextBox = new System.Windows.Forms.TextBox();
			this.cashDeskIdLabel = new System.Windows.Forms.Label();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.allowSessionCloseCheckBox = new System.Windows.Forms.CheckBox();
			this.outOfUseLimitTextBox = new System.Windows.Forms.TextBox();
			this.sessionLimitLabelTextBox = new System.Windows.Forms.TextBox();
			this.sessionLimitLabel = new System.Windows.Forms.Label();
			this.outOfUseLimitLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.readOnlyBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// restaurantServiceAddressTextBox
			// 
			this.restaurantServiceAddressTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource, "RestaurantServiceAddress", true));
			this.restaurantServiceAddressTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.readOnlyBindingSource, "ReadOnly", true));
			this.restaurantServiceAddressTextBox.Location = new System.Drawing.Point(211, 19);
			this.restaurantServiceAddressTextBox.Name = "restaurantServiceAddressTextBox";
			this.restaurantServiceAddressTextBox.Size = new System.Drawing.Size(112, 20);
			this.restaurantServiceAddressTextBox.TabIndex = 6;
			this.restaurantServiceAddressTextBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBox_PreviewKeyDown);
			// 
			// restaurantServiceAddressLabel
			// 
			this.restaurantServiceAddressLabel.Location = new System.Drawing.Point(6, 22);
			this.restaurantServiceAddressLabel.Name = "restaurantServiceAddressLabel";
			this.restaurantServiceAddressLabel.Size = new System.Drawing.Size(199, 13);
			this.restaurantServiceAddressLabel.TabIndex = 5;
			this.restaurantServiceAddressLabel.Text = "Адрес сервера ресторана:";
			this.restaurantServiceAddressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// restaurantServicePortTextBox
			// 
			this.restaurantServicePortTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.readOnlyBindingSource, "ReadOnly", true));
			this.restaurantServicePortTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource, "RestaurantServicePort", true));
			this.restaurantServicePortTextBox.Location = new System.Drawing.Point(211, 45);
			this.restaurantServicePortTextBox.Name = "restaurantServicePortTextBox";
			this.restaurantServicePortTextBox.Size = new System.Drawing.Size(112, 20);
			this.restaurantServicePortTextBox.TabIndex = 8;
			this.restaurantServicePortTextBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBox_PreviewKeyDown);
			// 
			// restaurantServicePortLabel
			// 
			this.restaurantServicePortLabel.Location = new System.Drawing.Point(3, 48);
			this.restaurantServicePortLabel.Name = "restaurantServicePortLabel";
			this.restaurantServicePortLabel.Size = new System.Drawing.Size(202, 13);
            this.restaurantServicePortLabel.TabIndex = 7;
			this.restaurantServicePortLabel.Text = "Порт сервера ресторана:";
			this.restaurantServicePortLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// restaurantRequestTimeoutTextBox
			// 
			this.restaurantRequestTimeoutTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.readOnlyBindingSource, "ReadOnly", true));
			this.restaurantRequestTimeoutTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource, "RestaurantRequestTimeout", true));
			this.restaurantRequestTimeoutTextBox.Location = new System.Drawing.Point(211, 71);
			this.restaurantRequestTimeoutTextBox.Name = "restaurantRequestTimeoutTextBox";
			this.restaurantRequestTimeoutTextBox.Size = new System.Drawing.Size(112, 20);
			this.restaurantRequestTimeoutTextBox.TabIndex = 10;
			this.restaurantRequestTimeoutTextBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBox_PreviewKeyDown);
			// 
			// restaurantRequestTimeoutLabel
			// 
			this.restaurantRequestTimeoutLabel.Location = new System.Drawing.Point(3, 74);
			this.restaurantRequestTimeoutLabel.Name = "restaurantRequestTimeoutLabel";
			this.restaurantRequestTimeoutLabel.Size = new System.Drawing.Size(202, 13);
			this.restaurantRequestTimeoutLabel.TabIndex = 9;
			this.restaurantRequestTimeoutLabel.Text = "Таймаут запроса, мс.:";
			this.restaurantRequestTimeoutLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cashDeskIdTextBox
			// 
			this.cashDeskIdTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.readOnlyBindingSource, "ReadOnly", true));
			this.cashDeskIdTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource, "CashDeskId", true));
			this.cashDeskIdTextBox.Location = new System.Drawing.Point(211, 97);
			this.cashDeskIdTextBox.Name = "cashDeskIdTextBox";
			this.cashDeskIdTextBox.Size = new System.Drawing.Size(112, 20);
			this.cashDeskIdTextBox.TabIndex = 12;
			this.cashDeskIdTextBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBox_PreviewKeyDown);
			// 
			// cashDeskIdLabel
			// 
			this.cashDeskIdLabel.Location = new System.Drawing.Point(3, 100);
			this.cashDeskIdLabel.Name = "cashDeskIdLabel";
			this.cashDeskIdLabel.Size = new System.Drawing.Size(202, 13);
			this.cashDeskIdLabel.TabIndex = 11;
			this.cashDeskIdLabel.Text = "Префикс идентификатора кассы:";
			this.cashDeskIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			this.errorProvider.DataSource = this.bindingSource;
			// 
			// allowSessionCloseCheckBox
			// 
			this.allowSessionCloseCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.readOnlyBindingSource, "AllowSessionClosing", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.allowSessionCloseCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.readOnlyBindingSource, "IsEnabled", true));
			this.allowSessionCloseCheckBox.Location = new System.Drawing.Point(9, 160);
			this.allowSessionCloseCheckBox.Name = "allowSessionCloseCheckBox";
			this.allowSessionCloseCheckBox.Size = new System.Drawing.Size(295, 43);
			this.allowSessionCloseCheckBox.TabIndex = 13;
			this.allowSessionCloseCheckBox.Text = "Разрешать закрывать сессию при недостаточном кол-ве лицензий";
			this.allowSessionCloseCheckBox.UseVisualStyleBackColor = true;
			// 
			// outOfUseLimitTextBox
			// 
			this.outOfUseLimitTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.readOnlyBindingSource, "SessionLimitTextBoxAccessible", true));
			this.outOfUseLimitTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.readOnlyBindingSource, "OutOfUseLimitBeforeSessionClosingSeconds", true));
			this.outOfUseLimitTextBox.Location = new System.Drawing.Point(211, 203);
			this.outOfUseLimitTextBox.Name = "outOfUseLimitTextBox";
			this.outOfUseLimitTextBox.Size = new System.Drawing.Size(112, 20);
			this.outOfUseLimitTextBox.TabIndex = 14;
			this.outOfUseLimitTextBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBox_PreviewKeyDown);
			// 
			// sessionLimitLabelTextBox
			// 
			this.sessionLimitLabelTextBox.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.readOnlyBindingSource, "ReadOnly", true));
			this.sessionLimitLabelTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource, "SessionsCount", true));
			this.sessionLimitLabelTextBox.Location = new System.Drawing.Point(211, 123);
			this.sessionLimitLabelTextBox.Name = "sessionLimitLabelTextBox";
			this.sessionLimitLabelTextBox.Size = new System.Drawing.Size(112, 20);
			this.sessionLimitLabelTextBox.TabIndex = 15;
			this.sessionLimitLabelTextBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.textBox_PreviewKeyDown);
			// 
			// sessionLimitLabel
			// 
			this.sessionLimitLabel.AutoSize = true;
			this.sessionLimitLabel.Location = new System.Drawing.Point(38, 126);
			this.sessionLimitLabel.Name = "sessionLimitLabel";
			this.sessionLimitLabel.Size = new System.Drawing.Size(167, 13);
			this.sessionLimitLabel.TabIndex = 16;
			this.sessionLimitLabel.Text = "Макс. кол-во открытых сессий:";
			// 
			// outOfUseLimitLabel
			// 
			this.outOfUseLimitLabel.AutoSize = true;
			this.outOfUseLimitLabel.Location = new System.Drawing.Point(28, 206);
			this.outOfUseLimitLabel.Name = "outOfUseLimitLabel";
			this.outOfUseLimitLabel.Size = new System.Drawing.Size(181, 13);
			this.outOfUseLimitLabel.TabIndex = 17;
			this.outOfUseLimitLabel.Text = "Период до закрытия сессии, сек.:";
			// 
			// MobileStewardSettingsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.outOfUseLimitLabel);
			this.Controls.Add(this.sessionLimitLabel);
			this.Controls.Add(this.sessionLimitLabelTextBox);
			this.Controls.Add(this.outOfUseLimitTextBox);
			this.Controls.Add(this.allowSessionCloseCheckBox);
			this.Controls.Add(this.cashDeskIdTextBox);
			this.Controls.Add(this.cashDeskIdLabel);
			this.Controls.Add(this.restaurantRequestTimeoutTextBox);
			this.Controls.Add(this.restaurantRequestTimeoutLabel);
			this.Controls.Add(this.restaurantServicePortTextBox);
			this.Controls.Add(this.restaurantServicePortLabel);
			this.Controls.Add(this.restaurantServiceAddressTextBox);
			this.Controls.Add(this.restaurantServiceAddressLabel);
			this.Name = "MobileStewardSettingsControl";
			this.Size = new System.Drawing.Size(330, 247);
			((System.ComponentModel.ISupportInitialize)(this.readOnlyBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion Dispose and InitializeComponent
		
		public MobileStewardSettingsControl()
		{
			InitializeComponent();
		}

		public bool ReadOnly
		{
			get
			{
				return isReadOnly;
			}
		}

		public bool IsEnabled
		{
			get
			{
				return !isReadOnly;
			}
		}

		public bool SessionLimitTextBoxAccessible
		{
			get
			{
				// The out-of-use box is enabled only when the page is editable and session closing
				// is allowed, so with AllowSessionClosing false it stays disabled even when
				// editable.
				return !isReadOnly && vkSettings.AllowSessionClosing;
			}
		}

        public bool AllowSessionClosing
        {
            get
            {
                return vkSettings.AllowSessionClosing;
            }
            set
            {
                vkSettings.AllowSessionClosing = value;
            }
        }

		public int OutOfUseLimitBeforeSessionClosingSeconds
		{
			get
			{
				// Settings hold milliseconds and integer division truncates, so 90500 reads as 90,
				// and writing 90 back stores 90000.
				return vkSettings.OutOfUseLimitBeforeSessionClosing / 1000;
			}
			set
			{
				vkSettings.OutOfUseLimitBeforeSessionClosing = value * 1000;
			}
		}

		#region IBasisSettingsControl Members

		string IBasisSettingsControl.ShortName
		{
			get
			{
				return "Мобильный официант";
			}
		}

		string IBasisSettingsControl.Name
		{
			get
			{
				return "Настройки мобильного официанта";
			}
		}

		string IBasisSettingsControl.Description
		{
			get
			{
				return "Настройки мобильного официанта";
			}
		}

		int IBasisSettingsControl.ImageIndex
		{
			get
			{
				return 0;
			}
		}

		bool IBasisSettingsControl.IsReadOnly
		{
			get 
			{
				return isReadOnly;
			}
			set
			{
				isReadOnly = value;
			}
		}

		BasicSettings IBasisSettingsControl.Settings
		{
			set
			{
				basicSettings = value;
				// The cast throws if the settings are another BasicSettings type. The field is set
				// before this control becomes a data source because the bound properties read
				// through it.
				vkSettings = (MPCashDeskPluginSettings)value;
				readOnlyBindingSource.DataSource = this;
				bindingSource.DataSource = vkSettings;
			}
		}

		UserControl IBasisSettingsControl.Control
		{
			get 
			{
				return this;
			}
		}

		#endregion


		private void textBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				// With no error shown there is nothing to undo, so Escape is left to normal
				// handling.
				if (errorProvider.GetError((TextBox)sender) == string.Empty)
				{
					return;
				}
				// отменяем изменения в BindingSourse		
				bindingSource.ResetBindings(false);
				// ResetBindings reloads the controls from the settings, dropping the rejected
				// text. Marking Escape as an input key keeps it in the text box.
				e.IsInputKey = true;
			}
		}

		private BasicSettings basicSettings;
		private MPCashDeskPluginSettings vkSettings;
		private bool isReadOnly;
	}
}
