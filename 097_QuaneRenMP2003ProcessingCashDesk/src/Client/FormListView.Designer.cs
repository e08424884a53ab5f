namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.Client
{
    public partial class FormListView
    {
        private System.ComponentModel.IContainer components;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonOk;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonCancel;
        private System.Windows.Forms.BindingSource bindingSource;
        private System.Windows.Forms.Panel panelMain;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.CashDeskDataGrid cashDeskDataGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIsPayment;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLocked;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colIsFilled;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormListView));
            System.Windows.Forms.DataGridViewCellStyle headerCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle codeCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle activeFromCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle activeToCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.flatButtonOk = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonCancel = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panelMain = new System.Windows.Forms.Panel();
            this.cashDeskDataGrid = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.CashDeskDataGrid();
            this.colCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIsPayment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLocked = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIsFilled = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).BeginInit();
            this.infoPanel.SuspendLayout();
            this.captionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cashDeskDataGrid)).BeginInit();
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
            headerCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = System.Drawing.SystemColors.Control;
            headerCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            headerCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.cashDeskDataGrid.ColumnHeadersDefaultCellStyle = headerCellStyle;
            resources.ApplyResources(this.cashDeskDataGrid, "cashDeskDataGrid");
            this.cashDeskDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCode,
            this.colName,
            this.colIsPayment,
            this.colLocked,
            this.colIsFilled});
            this.cashDeskDataGrid.DataSource = this.bindingSource;
            this.cashDeskDataGrid.Name = "cashDeskDataGrid";
            this.cashDeskDataGrid.ReadOnly = true;
            this.cashDeskDataGrid.RowHeadersVisible = false;
            this.cashDeskDataGrid.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cashDeskDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.cashDeskDataGrid.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.cashDeskDataGrid_RowsAdded);
            this.cashDeskDataGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.cashDeskDataGrid_DataError);
            this.cashDeskDataGrid.DoubleClick += new System.EventHandler(this.cashDeskDataGrid_DoubleClick);
            // 
            // colCode
            // 
            this.colCode.DataPropertyName = "ClientFormID";
            codeCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colCode.DefaultCellStyle = codeCellStyle;
            resources.ApplyResources(this.colCode, "colCode");
            this.colCode.Name = "colCode";
            this.colCode.ReadOnly = true;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.DataPropertyName = "ClientFormName";
            resources.ApplyResources(this.colName, "colName");
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colIsPayment
            // 
            this.colIsPayment.DataPropertyName = "ActiveFrom";
            activeFromCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            activeFromCellStyle.Format = "d";
            activeFromCellStyle.NullValue = null;
            this.colIsPayment.DefaultCellStyle = activeFromCellStyle;
            resources.ApplyResources(this.colIsPayment, "colIsPayment");
            this.colIsPayment.Name = "colIsPayment";
            this.colIsPayment.ReadOnly = true;
            this.colIsPayment.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colIsPayment.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colLocked
            // 
            this.colLocked.DataPropertyName = "ActiveTo";
            activeToCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            activeToCellStyle.Format = "d";
            activeToCellStyle.NullValue = null;
            this.colLocked.DefaultCellStyle = activeToCellStyle;
            resources.ApplyResources(this.colLocked, "colLocked");
            this.colLocked.Name = "colLocked";
            this.colLocked.ReadOnly = true;
            this.colLocked.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colLocked.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colIsFilled
            // 
            this.colIsFilled.DataPropertyName = "IsFilled";
            this.colIsFilled.FalseValue = "";
            resources.ApplyResources(this.colIsFilled, "colIsFilled");
            this.colIsFilled.Name = "colIsFilled";
            this.colIsFilled.ReadOnly = true;
            this.colIsFilled.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colIsFilled.TrueValue = "";
            // 
            // FormListView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Name = "FormListView";
            this.FastKeyPressed += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms.FastKeyPressedEventArgs>(this.FormListView_FastKeyPressed);
            this.ChildShowed += new System.EventHandler<System.EventArgs>(this.FormListView_ChildShowed);
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.captionPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.panelMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
            this.infoPanel.ResumeLayout(false);
            this.captionPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cashDeskDataGrid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
