namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms
{
    partial class ChildBaseForm<TController, TPresenter>
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.captionLabel = new System.Windows.Forms.Label();
            this.formIcon = new System.Windows.Forms.PictureBox();
            this.levelIcon = new System.Windows.Forms.Label();
            this.captionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            this.bottomPanel.Location = new System.Drawing.Point(0, 559);
            this.bottomPanel.Size = new System.Drawing.Size(800, 1);
            // 
            // infoPanel
            // 
            this.infoPanel.Location = new System.Drawing.Point(0, 560);
            this.infoPanel.Size = new System.Drawing.Size(800, 40);
            // 
            // topPanel
            // 
            this.topPanel.Size = new System.Drawing.Size(800, 1);
            // 
            // captionPanel
            // 
            this.captionPanel.Controls.Add(this.captionLabel);
            this.captionPanel.Controls.Add(this.formIcon);
            this.captionPanel.Controls.Add(this.levelIcon);
            this.captionPanel.Size = new System.Drawing.Size(800, 33);
            this.captionPanel.Controls.SetChildIndex(this.rightIndentPanel, 0);
            this.captionPanel.Controls.SetChildIndex(this.topButtonPanel, 0);
            this.captionPanel.Controls.SetChildIndex(this.levelIcon, 0);
            this.captionPanel.Controls.SetChildIndex(this.formIcon, 0);
            this.captionPanel.Controls.SetChildIndex(this.captionLabel, 0);
            // 
            // topButtonPanel
            // 
            this.topButtonPanel.Location = new System.Drawing.Point(600, 0);
            // 
            // rightIndentPanel
            // 
            this.rightIndentPanel.Location = new System.Drawing.Point(800, 0);
            // 
            // captionLabel
            // 
            this.captionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.captionLabel.Font = new System.Drawing.Font("Arial", 15F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
            this.captionLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.captionLabel.Location = new System.Drawing.Point(66, 0);
            this.captionLabel.Name = "captionLabel";
            this.captionLabel.Size = new System.Drawing.Size(534, 33);
            this.captionLabel.TabIndex = 8;
            this.captionLabel.Text = "Базовая форма";
            this.captionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // formIcon
            // 
            this.formIcon.Dock = System.Windows.Forms.DockStyle.Left;
            this.formIcon.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.formIcon.Location = new System.Drawing.Point(33, 0);
            this.formIcon.Name = "formIcon";
            this.formIcon.Size = new System.Drawing.Size(33, 33);
            this.formIcon.TabIndex = 6;
            this.formIcon.TabStop = false;
            // 
            // levelIcon
            // 
            this.levelIcon.Dock = System.Windows.Forms.DockStyle.Left;
            this.levelIcon.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.levelIcon.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.levelIcon.Location = new System.Drawing.Point(0, 0);
            this.levelIcon.Name = "levelIcon";
            this.levelIcon.Size = new System.Drawing.Size(33, 33);
            this.levelIcon.TabIndex = 7;
            // 
            // ChildBaseForm
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(208)))), ((int)(((byte)(201)))));
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "ChildBaseForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "";
            this.captionPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.Label captionLabel;
        protected System.Windows.Forms.PictureBox formIcon;
        protected System.Windows.Forms.Label levelIcon;
    }
}
