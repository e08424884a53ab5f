using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using System.Windows.Forms;
namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client
{
    partial class FindCardView
    {
        /// <summary>
        /// Обязательная переменная конструктора.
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindCardView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.flatButtonOk = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonCancel = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.panelMain = new System.Windows.Forms.Panel();
            this.cashDeskDataGrid = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.CashDeskDataGrid();
            this.colCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIsPayment = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colLocked = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.flatButtonRefresh = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).BeginInit();
            this.infoPanel.SuspendLayout();
            this.captionPanel.SuspendLayout();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cashDeskDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // infoPanel
            // 
            this.infoPanel.Controls.Add(this.flatButtonRefresh);
            this.infoPanel.Controls.Add(this.flatButtonOk);
            this.infoPanel.Controls.Add(this.flatButtonCancel);
            resources.ApplyResources(this.infoPanel, "infoPanel");
            // 
            // flatButtonOk
            // 
            resources.ApplyResources(this.flatButtonOk, "flatButtonOk");
            this.flatButtonOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonOk.Image = global::QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client.PictureResources.GreenButton;
            this.flatButtonOk.Name = "flatButtonOk";
            this.flatButtonOk.TabStop = false;
            this.flatButtonOk.UseVisualStyleBackColor = true;
            this.flatButtonOk.Click += new System.EventHandler(this.flatButtonOk_Click);
            // 
            // flatButtonCancel
            // 
            resources.ApplyResources(this.flatButtonCancel, "flatButtonCancel");
            this.flatButtonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonCancel.Image = global::QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client.PictureResources.RedButton;
            this.flatButtonCancel.Name = "flatButtonCancel";
            this.flatButtonCancel.TabStop = false;
            this.flatButtonCancel.UseVisualStyleBackColor = true;
            this.flatButtonCancel.Click += new System.EventHandler(this.flatButtonCancel_Click);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.cashDeskDataGrid);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // cashDeskDataGrid
            // 
            this.cashDeskDataGrid.AllowUserToAddRows = false;
            this.cashDeskDataGrid.AllowUserToDeleteRows = false;
            this.cashDeskDataGrid.AllowUserToResizeRows = false;
            this.cashDeskDataGrid.AutoGenerateColumns = false;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.cashDeskDataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.cashDeskDataGrid, "cashDeskDataGrid");
            this.cashDeskDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCode,
            this.colName,
            this.colIsPayment,
            this.colLocked});
            this.cashDeskDataGrid.DataSource = this.bindingSource;
            this.cashDeskDataGrid.Name = "cashDeskDataGrid";
            this.cashDeskDataGrid.ReadOnly = true;
            this.cashDeskDataGrid.RowHeadersVisible = false;
            this.cashDeskDataGrid.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cashDeskDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.cashDeskDataGrid.DoubleClick += new System.EventHandler(this.cashDeskDataGrid_DoubleClick);
            this.cashDeskDataGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.cashDeskDataGrid_DataError);
            // 
            // colCode
            // 
            this.colCode.DataPropertyName = "CardCode";
            resources.ApplyResources(this.colCode, "colCode");
            this.colCode.Name = "colCode";
            this.colCode.ReadOnly = true;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.DataPropertyName = "CardName";
            resources.ApplyResources(this.colName, "colName");
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colIsPayment
            // 
            this.colIsPayment.DataPropertyName = "IsPayment";
            resources.ApplyResources(this.colIsPayment, "colIsPayment");
            this.colIsPayment.Name = "colIsPayment";
            this.colIsPayment.ReadOnly = true;
            // 
            // colLocked
            // 
            this.colLocked.DataPropertyName = "Locked";
            resources.ApplyResources(this.colLocked, "colLocked");
            this.colLocked.Name = "colLocked";
            this.colLocked.ReadOnly = true;
            // 
            // flatButtonRefresh
            // 
            this.flatButtonRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButtonRefresh, "flatButtonRefresh");
            this.flatButtonRefresh.Image = global::QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client.PictureResources.YellowButton;
            this.flatButtonRefresh.Name = "flatButtonRefresh";
            this.flatButtonRefresh.TabStop = false;
            this.flatButtonRefresh.UseVisualStyleBackColor = true;
            this.flatButtonRefresh.Click += new System.EventHandler(this.flatButtonRefresh_Click);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Name = "FindCardView";
            this.FastKeyPressed += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms.FastKeyPressedEventArgs>(this.CardListView_FastKeyPressed);
            this.ChildShowed += new System.EventHandler<System.EventArgs>(this.CardListView_ChildShowed);
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.captionPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.panelMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
            this.infoPanel.ResumeLayout(false);
            this.captionPanel.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cashDeskDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonOk;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonCancel;
        private Panel panelMain;
        private CashDeskDataGrid cashDeskDataGrid;
        private DataGridViewTextBoxColumn colCode;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewCheckBoxColumn colIsPayment;
        private DataGridViewCheckBoxColumn colLocked;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonRefresh;
        private BindingSource bindingSource;
    }
}
