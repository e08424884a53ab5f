using System.ComponentModel;
using System.Windows.Forms;

namespace QuaneRen.MP2003.WebGate.Plugin.ClientFormsPlugin.GUI
    {
    partial class ProfileSettingsControl
        {
        #region Methods

        /// <summary>
        ///   Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        /// <summary>
        ///   Required method for Designer support - do not modify
        ///   the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
            {
            components = new Container();
            readOnlyBindingSource = new BindingSource(components);
            iBasisSettingsControlBindingSource = new BindingSource(components);
            bindingSource = new BindingSource(components);
            serverNameTextBox = new TextBox();
            profileIdLabel = new Label();
            ((ISupportInitialize)(readOnlyBindingSource)).BeginInit();
            ((ISupportInitialize)(iBasisSettingsControlBindingSource)).BeginInit();
            ((ISupportInitialize)(bindingSource)).BeginInit();
            SuspendLayout();
            // 
            // iBasisSettingsControlBindingSource
            // 
            iBasisSettingsControlBindingSource.DataSource = typeof (WebPartCore.GUI.IBasisSettingsControl);
            // 
            // serverNameTextBox
            // 
            serverNameTextBox.DataBindings.Add(new Binding("Enabled", readOnlyBindingSource, "EnableControls", true));
            serverNameTextBox.DataBindings.Add(new Binding("Text", bindingSource, "ProfileId", true));
            serverNameTextBox.Location = new System.Drawing.Point(152, 21);
            serverNameTextBox.Name = "serverNameTextBox";
            serverNameTextBox.Size = new System.Drawing.Size(140, 20);
            serverNameTextBox.TabIndex = 20;
            // 
            // profileIdLabel
            // 
            profileIdLabel.Location = new System.Drawing.Point(3, 19);
            profileIdLabel.Name = "profileIdLabel";
            profileIdLabel.Size = new System.Drawing.Size(143, 23);
            profileIdLabel.TabIndex = 19;
            profileIdLabel.Text = "&Идентификатор профиля:";
            profileIdLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ProfileSettingsControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(serverNameTextBox);
            Controls.Add(profileIdLabel);
            Name = "ProfileSettingsControl";
            Size = new System.Drawing.Size(318, 89);
            ((ISupportInitialize)(readOnlyBindingSource)).EndInit();
            ((ISupportInitialize)(iBasisSettingsControlBindingSource)).EndInit();
            ((ISupportInitialize)(bindingSource)).EndInit();
            ResumeLayout(false);
            PerformLayout();
            }

        #endregion

        #region Fields

        private IContainer components;
        private BindingSource readOnlyBindingSource;
        private BindingSource iBasisSettingsControlBindingSource;
        private BindingSource bindingSource;
        private TextBox serverNameTextBox;
        private Label profileIdLabel;

        #endregion

        }
    }
