#pragma warning disable 1591

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Reports
{
    partial class FastReportPrintView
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

        
        private AxFastReport.AxTfrxPreviewX axTfrxPreviewX1;

        private GUIControlls.FlatButton btnPrint;
        private GUIControlls.FlatButton oKButton;



        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FastReportPrintView));
            this.axTfrxPreviewX1 = new AxFastReport.AxTfrxPreviewX();
            this.btnPrint = new GUIControlls.FlatButton();
            this.oKButton = new GUIControlls.FlatButton();
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).BeginInit();
            this.infoPanel.SuspendLayout();
            this.captionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axTfrxPreviewX1)).BeginInit();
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
            this.infoPanel.Controls.Add(this.btnPrint);
            this.infoPanel.Controls.Add(this.oKButton);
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
            // axTfrxPreviewX1
            // 
            resources.ApplyResources(this.axTfrxPreviewX1, "axTfrxPreviewX1");
            this.axTfrxPreviewX1.Name = "axTfrxPreviewX1";
            this.axTfrxPreviewX1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axTfrxPreviewX1.OcxState")));
            // 
            // btnPrint
            // 
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.TabStop = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // oKButton
            // 
            resources.ApplyResources(this.oKButton, "oKButton");
            this.oKButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.oKButton.Name = "oKButton";
            this.oKButton.TabStop = false;
            this.oKButton.Click += new System.EventHandler(this.oKButton_Click);
            // 
            // FastReportPrintView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.axTfrxPreviewX1);
            this.Name = "FastReportPrintView";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FastKeyPressed += new System.EventHandler<GUIForms.FastKeyPressedEventArgs>(this.FastReportForm_FastKeyPressed);
            this.ChildShowed += new System.EventHandler<System.EventArgs>(this.FastReportForm_ChildShowed);
            this.Controls.SetChildIndex(this.bottomBoxPanel, 0);
            this.Controls.SetChildIndex(this.axTfrxPreviewX1, 0);
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.captionPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
            this.infoPanel.ResumeLayout(false);
            this.captionPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axTfrxPreviewX1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

#pragma warning restore 1591
