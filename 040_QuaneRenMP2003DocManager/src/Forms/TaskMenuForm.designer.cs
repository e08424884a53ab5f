namespace QuaneRen.MP2003.DocManager.Forms
{
    partial class TaskMenuForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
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
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPostponeTask = new System.Windows.Forms.Button();
            this.btnFinishTask = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(1, 161);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(234, 40);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPostponeTask
            // 
            this.btnPostponeTask.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPostponeTask.Location = new System.Drawing.Point(2, 7);
            this.btnPostponeTask.Name = "btnPostponeTask";
            this.btnPostponeTask.Size = new System.Drawing.Size(234, 40);
            this.btnPostponeTask.TabIndex = 1;
            this.btnPostponeTask.Text = "Отложить задание";
            this.btnPostponeTask.Click += new System.EventHandler(this.btnPostponeTask_Click);
            // 
            // btnFinishTask
            // 
            this.btnFinishTask.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFinishTask.Location = new System.Drawing.Point(3, 51);
            this.btnFinishTask.Name = "btnFinishTask";
            this.btnFinishTask.Size = new System.Drawing.Size(234, 40);
            this.btnFinishTask.TabIndex = 2;
            this.btnFinishTask.Text = "Завершить задание";
            this.btnFinishTask.Click += new System.EventHandler(this.btnFinishTask_Click);
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.Location = new System.Drawing.Point(3, 95);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(234, 40);
            this.btnExit.TabIndex = 3;
            this.btnExit.Text = "Выйти";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // TaskMenuForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(238, 203);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnFinishTask);
            this.Controls.Add(this.btnPostponeTask);
            this.Controls.Add(this.btnCancel);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TaskMenuForm";
            this.Text = "Сбор данных: меню";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TaskMenuForm_KeyDown);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnPostponeTask;
        private System.Windows.Forms.Button btnFinishTask;
        private System.Windows.Forms.Button btnExit;
    }
}
