namespace QuaneRen.MP2003.WebGate.Plugin.WGWebCashDesk.Settings
{
    partial class CashProfileForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.ctlProfileList = new System.Windows.Forms.DataGridView();
            this.colProfileID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProfileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.profileBiSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.ctlProfileList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.profileBiSource)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(62, 210);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(104, 26);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "Принять";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(198, 210);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(104, 26);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Отменить";
            // 
            // ctlProfileList
            // 
            this.ctlProfileList.AllowUserToAddRows = false;
            this.ctlProfileList.AllowUserToDeleteRows = false;
            this.ctlProfileList.AllowUserToResizeRows = false;
            this.ctlProfileList.AutoGenerateColumns = false;
            this.ctlProfileList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ctlProfileList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colProfileID,
            this.colProfileName});
            this.ctlProfileList.DataSource = this.profileBiSource;
            this.ctlProfileList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnF2;
            this.ctlProfileList.Location = new System.Drawing.Point(4, 4);
            this.ctlProfileList.MultiSelect = false;
            this.ctlProfileList.Name = "ctlProfileList";
            this.ctlProfileList.ReadOnly = true;
            this.ctlProfileList.RowHeadersVisible = false;
            this.ctlProfileList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ctlProfileList.Size = new System.Drawing.Size(391, 196);
            this.ctlProfileList.TabIndex = 8;
            this.ctlProfileList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctlProfileList_KeyPress);
            this.ctlProfileList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ctlProfileList_MouseDoubleClick);
            // 
            // colProfileID
            // 
            this.colProfileID.HeaderText = "profileID";
            this.colProfileID.Name = "colProfileID";
            this.colProfileID.ReadOnly = true;
            this.colProfileID.Visible = false;
            // 
            // colProfileName
            // 
            this.colProfileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colProfileName.DataPropertyName = "ProfileName";
            this.colProfileName.HeaderText = "Название профиля";
            this.colProfileName.Name = "colProfileName";
            this.colProfileName.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "profileID";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Visible = false;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.DataPropertyName = "ProfileName";
            this.dataGridViewTextBoxColumn2.HeaderText = "Название профиля";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // CashProfileForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(399, 241);
            this.Controls.Add(this.ctlProfileList);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CashProfileForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Выберите профиль кассы";
            this.Shown += new System.EventHandler(this.CashProfileForm_Shown);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.CashProfileForm_Validating);
            ((System.ComponentModel.ISupportInitialize)(this.ctlProfileList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.profileBiSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridView ctlProfileList;
        private System.Windows.Forms.BindingSource profileBiSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProfileID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colProfileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    }
}
