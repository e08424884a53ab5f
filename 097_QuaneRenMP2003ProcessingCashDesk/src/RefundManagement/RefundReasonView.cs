/*
 * Shows the refund reasons supplied by the controller in a read-only grid and passes the one the
 * cashier picks back to the controller. When the form is shown, it registers its fast keys and
 * then binds the grid, through a BindingSource, to Controller.Reasons. The fast keys and the two
 * buttons lead to the same OK and Cancel actions, and two more keys move the selection. Exceptions
 * are shown and logged through the controller's message service, not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.RefundManagement;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.Entities;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.RefundManagement
{
    public class RefundReasonView : RefundReasonView1
    {
        private System.ComponentModel.IContainer components;
        private FlatButton flatButtonOk;
        private FlatButton flatButtonCancel;
        private CashDeskDataGrid reasonDataGrid;
        private BindingSource bindingSource;
        private DataGridViewTextBoxColumn columnText;

        public RefundReasonView()
        {
            InitializeComponent();
        }

        #region BaseChildForm overrides

        private void InitForm()
        {
            try
            {
                // The grid does not generate its own columns, so it shows only the TxtBinText
                // property of each reason, through columnText.
                bindingSource.DataSource = Controller.Reasons;
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
                // If the reasons cannot be read, the view cancels at once instead of staying open
                // with an empty grid.
                Exit();
            }
        }

        #endregion

        #region User Actions

        private void RefundReasonOK()
        {
            try
            {
                // Current follows the grid's selected row because the grid's DataSource is this
                // BindingSource. A failed cast throws, and the catch below handles it.
                Controller.RefundReasonSpecify((TxtBin)bindingSource.Current);
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
        }

        private void Exit()
        {
            Controller.Cancel();
        }

        private void NextElement()
        {
            // At the last row the position stays put, so navigation does not wrap around.
            bindingSource.MoveNext();
        }

        private void PreviousElement()
        {
            bindingSource.MovePrevious();
        }

        #endregion

        #region KeyBoard and Form Events

        private void RefundReasonView_ChildShowed(object sender, EventArgs e)
        {
            // The OK and Cancel keys are tied to their buttons, while Prev and Next are plain keys
            // with no button.
            InitFastButton(flatButtonOk, QuaneRen.MP2003.Globals.CashDesk.FastKeys.RefundReasonOk, false, false, true, true);
            InitFastButton(flatButtonCancel, QuaneRen.MP2003.Globals.CashDesk.FastKeys.RefundReasonCancel, false, false, true, true);
            InitFastButton(QuaneRen.MP2003.Globals.CashDesk.FastKeys.RefundReasonPrev, false);
            InitFastButton(QuaneRen.MP2003.Globals.CashDesk.FastKeys.RefundReasonNext, false);
            // Registration comes after every InitFastButton call, so it covers all four keys.
            RegisterFastKeys();
            InitForm();
        }

        private void RefundReasonView_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            // Each key is compared with the key set for that action in the profile. A key that
            // matches none of them leaves IsCommit untouched.
            if (e.Key == Profile.FastKeys[QuaneRen.MP2003.Globals.CashDesk.FastKeys.RefundReasonCancel].Key)
            {
                Exit();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[QuaneRen.MP2003.Globals.CashDesk.FastKeys.RefundReasonOk].Key)
            {
                RefundReasonOK();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[QuaneRen.MP2003.Globals.CashDesk.FastKeys.RefundReasonNext].Key)
            {
                NextElement();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[QuaneRen.MP2003.Globals.CashDesk.FastKeys.RefundReasonPrev].Key)
            {
                PreviousElement();
                e.IsCommit = true;
            }
        }

        /// <summary>
        /// Grid binding errors are routed to the message service.
        /// </summary>
        private void reasonDataGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Controller.MessageService.ShowAndLogException(e.Exception);
        }

        #endregion

        #region same as FastButtons actions

        private void flatButtonCancel_Click(object sender, EventArgs e)
        {
            Exit();
        }

        private void flatButtonOk_Click(object sender, EventArgs e)
        {
            RefundReasonOK();
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RefundReasonView));
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            this.flatButtonOk = new FlatButton();
            this.flatButtonCancel = new FlatButton();
            this.reasonDataGrid = new CashDeskDataGrid();
            this.columnText = new DataGridViewTextBoxColumn();
            this.bindingSource = new BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).BeginInit();
            this.infoPanel.SuspendLayout();
            this.captionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reasonDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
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
            this.flatButtonOk.Cursor = Cursors.Hand;
            this.flatButtonOk.Image = PictureResources.GreenButton;
            this.flatButtonOk.Name = "flatButtonOk";
            this.flatButtonOk.TabStop = false;
            this.flatButtonOk.UseVisualStyleBackColor = true;
            this.flatButtonOk.Click += new EventHandler(this.flatButtonOk_Click);
            // 
            // flatButtonCancel
            // 
            resources.ApplyResources(this.flatButtonCancel, "flatButtonCancel");
            this.flatButtonCancel.Cursor = Cursors.Hand;
            this.flatButtonCancel.Image = PictureResources.RedButton;
            this.flatButtonCancel.Name = "flatButtonCancel";
            this.flatButtonCancel.TabStop = false;
            this.flatButtonCancel.UseVisualStyleBackColor = true;
            this.flatButtonCancel.Click += new EventHandler(this.flatButtonCancel_Click);
            // 
            // reasonDataGrid
            // 
            this.reasonDataGrid.AllowUserToAddRows = false;
            this.reasonDataGrid.AllowUserToDeleteRows = false;
            this.reasonDataGrid.AllowUserToResizeColumns = false;
            this.reasonDataGrid.AllowUserToResizeRows = false;
            resources.ApplyResources(this.reasonDataGrid, "reasonDataGrid");
            this.reasonDataGrid.AutoGenerateColumns = false;
            this.reasonDataGrid.BackgroundColor = System.Drawing.Color.White;
            this.reasonDataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.reasonDataGrid.ColumnHeadersVisible = false;
            this.reasonDataGrid.Columns.AddRange(new DataGridViewColumn[] { this.columnText });
            this.reasonDataGrid.DataSource = this.bindingSource;
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            defaultCellStyle.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            defaultCellStyle.ForeColor = System.Drawing.Color.Black;
            defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.reasonDataGrid.DefaultCellStyle = defaultCellStyle;
            this.reasonDataGrid.MultiSelect = false;
            this.reasonDataGrid.Name = "reasonDataGrid";
            this.reasonDataGrid.RowHeadersVisible = false;
            // A row lower than the 13pt bold line is drawn without its text under Mono.
            this.reasonDataGrid.RowTemplate.Height = 30;
            this.reasonDataGrid.RowTemplate.ReadOnly = true;
            this.reasonDataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.reasonDataGrid.DataError += new DataGridViewDataErrorEventHandler(this.reasonDataGrid_DataError);
            // 
            // columnText
            // 
            this.columnText.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.columnText.DataPropertyName = "TxtBinText";
            resources.ApplyResources(this.columnText, "columnText");
            this.columnText.Name = "columnText";
            // 
            // RefundReasonView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.reasonDataGrid);
            this.Name = "RefundReasonView";
            this.FastKeyPressed += new EventHandler<FastKeyPressedEventArgs>(this.RefundReasonView_FastKeyPressed);
            this.ChildShowed += new EventHandler<EventArgs>(this.RefundReasonView_ChildShowed);
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.captionPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.reasonDataGrid, 0);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
            this.infoPanel.ResumeLayout(false);
            this.captionPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.reasonDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>
    /// Binds ChildBaseForm to the refund body controller and presenter types and adds no members of
    /// its own.
    /// </summary>
    public class RefundBodyView1 : ChildBaseForm<RefundBodyController, IRefundBodyPresenter>
    {
        public RefundBodyView1()
        {
        }
    }
}
