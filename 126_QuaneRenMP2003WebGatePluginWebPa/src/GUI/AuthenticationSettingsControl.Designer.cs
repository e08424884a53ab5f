namespace QuaneRen.MP2003.WebGate.Plugin.WebPartCore.GUI
{
	partial class AuthenticationSettingsControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.CheckBox useMonitorCheckBox;
		private System.Windows.Forms.BindingSource bindingSource;
		private System.Windows.Forms.Label secondLabel1;
		private System.Windows.Forms.NumericUpDown monitorPeriodUpDown;
		private System.Windows.Forms.Label monitorPeriodLabel;
		private System.Windows.Forms.CheckBox useGlobalLifePeriodCheckBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown globalLifePeriodUpDown;
		private System.Windows.Forms.Label globalLifePeriodLabel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numericUpDown2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox useOutOfUsePeriodCheckBox;
		private System.Windows.Forms.BindingSource basisSettingsBindingSource;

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
			this.useMonitorCheckBox = new System.Windows.Forms.CheckBox();
			this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.secondLabel1 = new System.Windows.Forms.Label();
			this.monitorPeriodUpDown = new System.Windows.Forms.NumericUpDown();
			this.monitorPeriodLabel = new System.Windows.Forms.Label();
			this.useGlobalLifePeriodCheckBox = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.globalLifePeriodUpDown = new System.Windows.Forms.NumericUpDown();
			this.globalLifePeriodLabel = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.useOutOfUsePeriodCheckBox = new System.Windows.Forms.CheckBox();
			this.basisSettingsBindingSource = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.monitorPeriodUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.globalLifePeriodUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.basisSettingsBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// useMonitorCheckBox
			// 
			this.useMonitorCheckBox.AutoSize = true;
			this.useMonitorCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSource, "UseStorageMonitor", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.useMonitorCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindingSource, "IsEditable", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.useMonitorCheckBox.Location = new System.Drawing.Point(13, 13);
			this.useMonitorCheckBox.Name = "useMonitorCheckBox";
			this.useMonitorCheckBox.Size = new System.Drawing.Size(204, 17);
			this.useMonitorCheckBox.TabIndex = 1;
			this.useMonitorCheckBox.Text = "&Использовать монитор хранилища";
			this.useMonitorCheckBox.UseVisualStyleBackColor = true;
			// 
			// secondLabel1
			// 
			this.secondLabel1.AutoSize = true;
			this.secondLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.secondLabel1.Location = new System.Drawing.Point(227, 33);
			this.secondLabel1.Name = "secondLabel1";
			this.secondLabel1.Size = new System.Drawing.Size(28, 13);
			this.secondLabel1.TabIndex = 6;
			this.secondLabel1.Text = "сек.";
			// 
			// monitorPeriodUpDown
			// 
			this.monitorPeriodUpDown.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSource, "MonitorPeriod", true));
			this.monitorPeriodUpDown.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindingSource, "MonitorSettingsEnabled", true));
			this.monitorPeriodUpDown.Location = new System.Drawing.Point(162, 31);
			this.monitorPeriodUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.monitorPeriodUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.monitorPeriodUpDown.Name = "monitorPeriodUpDown";
			this.monitorPeriodUpDown.Size = new System.Drawing.Size(59, 20);
			this.monitorPeriodUpDown.TabIndex = 5;
			this.monitorPeriodUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// monitorPeriodLabel
			// 
			this.monitorPeriodLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.monitorPeriodLabel.Location = new System.Drawing.Point(10, 33);
			this.monitorPeriodLabel.Name = "monitorPeriodLabel";
			this.monitorPeriodLabel.Size = new System.Drawing.Size(146, 13);
			this.monitorPeriodLabel.TabIndex = 4;
			this.monitorPeriodLabel.Text = "&Пероид итераций:";
			this.monitorPeriodLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// useGlobalLifePeriodCheckBox
			// 
			this.useGlobalLifePeriodCheckBox.AutoSize = true;
			this.useGlobalLifePeriodCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSource, "UseGlobalLifePeriod", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.useGlobalLifePeriodCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindingSource, "MonitorSettingsEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.useGlobalLifePeriodCheckBox.Location = new System.Drawing.Point(32, 77);
			this.useGlobalLifePeriodCheckBox.Name = "useGlobalLifePeriodCheckBox";
			this.useGlobalLifePeriodCheckBox.Size = new System.Drawing.Size(209, 17);
			this.useGlobalLifePeriodCheckBox.TabIndex = 7;
			this.useGlobalLifePeriodCheckBox.Text = "&Ограничивать длительность сессии";
			this.useGlobalLifePeriodCheckBox.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label1.Location = new System.Drawing.Point(227, 97);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(28, 13);
			this.label1.TabIndex = 10;
			this.label1.Text = "сек.";
			// 
			// globalLifePeriodUpDown
			// 
			this.globalLifePeriodUpDown.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSource, "GlobalLifePeriodValue", true));
			this.globalLifePeriodUpDown.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindingSource, "GlobalLifePeriodEnabled", true));
			this.globalLifePeriodUpDown.Location = new System.Drawing.Point(162, 95);
			this.globalLifePeriodUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.globalLifePeriodUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.globalLifePeriodUpDown.Name = "globalLifePeriodUpDown";
			this.globalLifePeriodUpDown.Size = new System.Drawing.Size(59, 20);
			this.globalLifePeriodUpDown.TabIndex = 9;
			this.globalLifePeriodUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// globalLifePeriodLabel
			// 
			this.globalLifePeriodLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.globalLifePeriodLabel.Location = new System.Drawing.Point(10, 97);
			this.globalLifePeriodLabel.Name = "globalLifePeriodLabel";
			this.globalLifePeriodLabel.Size = new System.Drawing.Size(146, 13);
			this.globalLifePeriodLabel.TabIndex = 8;
			this.globalLifePeriodLabel.Text = "&Длительность сессии:";
			this.globalLifePeriodLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(227, 160);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(28, 13);
			this.label3.TabIndex = 14;
			this.label3.Text = "сек.";
			// 
			// numericUpDown2
			// 
			this.numericUpDown2.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindingSource, "OutOfUseEnabled", true));
			this.numericUpDown2.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bindingSource, "OutOfUsePeriodValue", true));
			this.numericUpDown2.Location = new System.Drawing.Point(162, 158);
			this.numericUpDown2.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.numericUpDown2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDown2.Name = "numericUpDown2";
			this.numericUpDown2.Size = new System.Drawing.Size(59, 20);
			this.numericUpDown2.TabIndex = 13;
			this.numericUpDown2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// label4
			// 
			this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label4.Location = new System.Drawing.Point(10, 160);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(146, 13);
			this.label4.TabIndex = 12;
			this.label4.Text = "Период &бездействия:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// useOutOfUsePeriodCheckBox
			// 
			this.useOutOfUsePeriodCheckBox.AutoSize = true;
			this.useOutOfUsePeriodCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSource, "UseOutOfUsePeriod", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.useOutOfUsePeriodCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.bindingSource, "MonitorSettingsEnabled", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.useOutOfUsePeriodCheckBox.Location = new System.Drawing.Point(32, 140);
			this.useOutOfUsePeriodCheckBox.Name = "useOutOfUsePeriodCheckBox";
			this.useOutOfUsePeriodCheckBox.Size = new System.Drawing.Size(246, 17);
			this.useOutOfUsePeriodCheckBox.TabIndex = 11;
			this.useOutOfUsePeriodCheckBox.Text = "Проводить &аутентификацию после простоя";
			this.useOutOfUsePeriodCheckBox.UseVisualStyleBackColor = true;
			// 
			// basisSettingsBindingSource
			// 
			this.basisSettingsBindingSource.DataSource = typeof(QuaneRen.MP2003.WebGate.Plugin.WebPartCore.SettingsSupport.BasicSettings);
			// 
			// AuthenticationSettingsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label3);
			this.Controls.Add(this.numericUpDown2);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.useOutOfUsePeriodCheckBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.globalLifePeriodUpDown);
			this.Controls.Add(this.globalLifePeriodLabel);
			this.Controls.Add(this.useGlobalLifePeriodCheckBox);
			this.Controls.Add(this.secondLabel1);
			this.Controls.Add(this.monitorPeriodUpDown);
			this.Controls.Add(this.monitorPeriodLabel);
			this.Controls.Add(this.useMonitorCheckBox);
			this.Name = "AuthenticationSettingsControl";
			this.Size = new System.Drawing.Size(298, 208);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.monitorPeriodUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.globalLifePeriodUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.basisSettingsBindingSource)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}

}
