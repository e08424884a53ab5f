/*
 * A WinForms settings page for the database connection fields of a ClientFormsPluginSettings
 * object. The server, database name, login and password boxes bind their Text to the settings
 * through bindingSource. Their Enabled state binds to this control's EnableControls through
 * readOnlyBindingSource. The database type combo box is not data-bound: the Settings setter turns
 * DbType into a list index, and the SelectedIndexChanged handler turns the user's choice back into
 * DbType. A flag stops that handler from writing back while the setter is syncing the combo box.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using QuaneRen.MP2003.Globals;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.GUI;

using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.SettingsSupport;
using QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.SettingsSupport;
using QuaneRen.MP2003.WebGate.Plugin.WebPartCore.GUI.AuxForms;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.GUI
{
  public class DbSettingsControl : System.Windows.Forms.UserControl, IBasisSettingsControl
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.TextBox passwordTextBox;
    private System.Windows.Forms.BindingSource bindingSource;
    private System.Windows.Forms.BindingSource readOnlyBindingSource;
    private System.Windows.Forms.TextBox loginTextBox;
    private System.Windows.Forms.Label loginLabel;
    private System.Windows.Forms.Label dataBaseNameLabel;
    private System.Windows.Forms.TextBox dataBaseNameTextBox;
    private System.Windows.Forms.BindingSource iBasisSettingsControlBindingSource;
    private System.Windows.Forms.Label passwordLabel;
    private System.Windows.Forms.TextBox serverNameTextBox;
    private System.Windows.Forms.Label serverNameLabel;
    private System.Windows.Forms.Label dbTypeLabel;
    private System.Windows.Forms.ComboBox dbTypeComboBox;

    private bool isReadOnly;
    private ClientFormsPluginSettings settings;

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
        this.passwordTextBox = new System.Windows.Forms.TextBox();
        this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
        this.readOnlyBindingSource = new System.Windows.Forms.BindingSource(this.components);
        this.loginTextBox = new System.Windows.Forms.TextBox();
        this.loginLabel = new System.Windows.Forms.Label();
        this.dataBaseNameLabel = new System.Windows.Forms.Label();
        this.dataBaseNameTextBox = new System.Windows.Forms.TextBox();
        this.iBasisSettingsControlBindingSource = new System.Windows.Forms.BindingSource(this.components);
        this.passwordLabel = new System.Windows.Forms.Label();
        this.serverNameTextBox = new System.Windows.Forms.TextBox();
        this.serverNameLabel = new System.Windows.Forms.Label();
        this.dbTypeLabel = new System.Windows.Forms.Label();
        this.dbTypeComboBox = new System.Windows.Forms.ComboBox();
        ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.readOnlyBindingSource)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.iBasisSettingsControlBindingSource)).BeginInit();
        this.SuspendLayout();
        // 
        // passwordTextBox
        // 
        this.passwordTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource, "Password", true));
        this.passwordTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.readOnlyBindingSource, "EnableControls", true));
        this.passwordTextBox.Location = new System.Drawing.Point(101, 145);
        this.passwordTextBox.Name = "passwordTextBox";
        this.passwordTextBox.PasswordChar = '*';
        this.passwordTextBox.Size = new System.Drawing.Size(162, 20);
        this.passwordTextBox.TabIndex = 16;
        // 
        // loginTextBox
        // 
        this.loginTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource, "Login", true));
        this.loginTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.readOnlyBindingSource, "EnableControls", true));
        this.loginTextBox.Location = new System.Drawing.Point(101, 112);
        this.loginTextBox.Name = "loginTextBox";
        this.loginTextBox.Size = new System.Drawing.Size(162, 20);
        this.loginTextBox.TabIndex = 14;
        // 
        // loginLabel
        // 
        this.loginLabel.Location = new System.Drawing.Point(3, 115);
        this.loginLabel.Name = "loginLabel";
        this.loginLabel.Size = new System.Drawing.Size(92, 13);
        this.loginLabel.TabIndex = 13;
        this.loginLabel.Text = "&Логин:";
        this.loginLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // dataBaseNameLabel
        // 
        this.dataBaseNameLabel.Location = new System.Drawing.Point(3, 82);
        this.dataBaseNameLabel.Name = "dataBaseNameLabel";
        this.dataBaseNameLabel.Size = new System.Drawing.Size(92, 13);
        this.dataBaseNameLabel.TabIndex = 11;
        this.dataBaseNameLabel.Text = "Название &БД:";
        this.dataBaseNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // dataBaseNameTextBox
        // 
        this.dataBaseNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource, "DataBaseName", true));
        this.dataBaseNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.readOnlyBindingSource, "EnableControls", true));
        this.dataBaseNameTextBox.Location = new System.Drawing.Point(101, 79);
        this.dataBaseNameTextBox.Name = "dataBaseNameTextBox";
        this.dataBaseNameTextBox.Size = new System.Drawing.Size(162, 20);
        this.dataBaseNameTextBox.TabIndex = 12;
        // 
        // iBasisSettingsControlBindingSource
        // 
        this.iBasisSettingsControlBindingSource.DataSource = typeof(QuaneRen.MP2003.WebGate.Plugin.WebPartCore.GUI.IBasisSettingsControl);
        // 
        // passwordLabel
        // 
        this.passwordLabel.Location = new System.Drawing.Point(3, 148);
        this.passwordLabel.Name = "passwordLabel";
        this.passwordLabel.Size = new System.Drawing.Size(92, 13);
        this.passwordLabel.TabIndex = 15;
        this.passwordLabel.Text = "&Пароль:";
        this.passwordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // serverNameTextBox
        // 
        this.serverNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource, "ServerName", true));
        this.serverNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.readOnlyBindingSource, "EnableControls", true));
        this.serverNameTextBox.Location = new System.Drawing.Point(101, 12);
        this.serverNameTextBox.Name = "serverNameTextBox";
        this.serverNameTextBox.Size = new System.Drawing.Size(162, 20);
        this.serverNameTextBox.TabIndex = 10;
        // 
        // serverNameLabel
        // 
        this.serverNameLabel.Location = new System.Drawing.Point(3, 10);
        this.serverNameLabel.Name = "serverNameLabel";
        this.serverNameLabel.Size = new System.Drawing.Size(92, 23);
        this.serverNameLabel.TabIndex = 9;
        this.serverNameLabel.Text = "&Сервер:";
        this.serverNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // dbTypeLabel
        // 
        this.dbTypeLabel.Location = new System.Drawing.Point(3, 48);
        this.dbTypeLabel.Name = "dbTypeLabel";
        this.dbTypeLabel.Size = new System.Drawing.Size(92, 13);
        this.dbTypeLabel.TabIndex = 17;
        this.dbTypeLabel.Text = "Ти&п БД:";
        this.dbTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // dbTypeComboBox
        // 
        this.dbTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.dbTypeComboBox.FormattingEnabled = true;
        this.dbTypeComboBox.Items.AddRange(new object[] {
            "MS SQL Server 2000/MSDE 2000",
            "Firebird 2.0",
            "Oracle"});
        this.dbTypeComboBox.Location = new System.Drawing.Point(101, 45);
        this.dbTypeComboBox.Name = "dbTypeComboBox";
        this.dbTypeComboBox.Size = new System.Drawing.Size(162, 21);
        this.dbTypeComboBox.TabIndex = 18;
        this.dbTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.dbTpyeComboBox_SelectedIndexChanged);
        // 
        // DbSettingsControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.dbTypeComboBox);
        this.Controls.Add(this.dbTypeLabel);
        this.Controls.Add(this.passwordTextBox);
        this.Controls.Add(this.loginTextBox);
        this.Controls.Add(this.loginLabel);
        this.Controls.Add(this.dataBaseNameLabel);
        this.Controls.Add(this.dataBaseNameTextBox);
        this.Controls.Add(this.passwordLabel);
        this.Controls.Add(this.serverNameTextBox);
        this.Controls.Add(this.serverNameLabel);
        this.Name = "DbSettingsControl";
        this.Size = new System.Drawing.Size(300, 197);
        ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.readOnlyBindingSource)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.iBasisSettingsControlBindingSource)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion

    /// <summary>
    /// Cleared by the Settings setter while it picks the combo item, so the handler does not write
    /// the value it just read back into settings.
    /// </summary>
    private bool needToHandleDbTypeChanging = true;

    public DbSettingsControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Source of the Enabled binding on every text box, so the boxes are disabled when IsReadOnly
    /// is true; it is read when Settings assigns readOnlyBindingSource.
    /// </summary>
    public bool EnableControls
    {
      get { return !isReadOnly; }
    }

    #region Реализация - Интерфейс IBasisSettingsControl
    string IBasisSettingsControl.ShortName
    {
      get { return CultureStrings.DbSettingsControlName; }
    }

    string IBasisSettingsControl.Name
    {
      get { return CultureStrings.DbSettingsControlName; }
    }

    string IBasisSettingsControl.Description
    {
      get { return CultureStrings.DbSettingsControlName; }
    }

    int IBasisSettingsControl.ImageIndex
    {
      get { return 3; }
    }

    bool IBasisSettingsControl.IsReadOnly
    {
      get { return isReadOnly; }
      set { isReadOnly = value; }
    }

    BasicSettings IBasisSettingsControl.Settings
    {
      set 
      {
        // The cast throws InvalidCastException if another BasicSettings subtype is passed.
        settings = (ClientFormsPluginSettings)value;
        bindingSource.DataSource = settings;
        readOnlyBindingSource.DataSource = this; 
        needToHandleDbTypeChanging = false;
        // Any DbType other than MSSQL2000 or Firebird2 falls through to index 2, the Oracle entry.
        if ( settings.DbType== DBType.MSSQL2000 )
          dbTypeComboBox.SelectedIndex = 0;
        else if (settings.DbType == DBType.Firebird2)
          dbTypeComboBox.SelectedIndex = 1;
        else 
          dbTypeComboBox.SelectedIndex = 2;
        needToHandleDbTypeChanging =true;
      }
    }

    UserControl IBasisSettingsControl.Control
    {
      get { return this; }
    }
    #endregion

    private void dbTpyeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // The branches follow the combo item order: index 0 gives MSSQL2000, 1 gives Firebird2, and
      // anything else gives Oracle.
      if (needToHandleDbTypeChanging)
      {
        if ( dbTypeComboBox.SelectedIndex == 0 )
          settings.DbType = DBType.MSSQL2000;
        else 
          if ( dbTypeComboBox.SelectedIndex == 1 )
          settings.DbType = DBType.Firebird2;
        else
          settings.DbType = DBType.Oracle;      
      }
    }
  }
}
