/*
 * A cash-desk form that deposits or withdraws a sum of money, tagged with one text entry that the
 * cashier picks from a grid. When the base form raises ChildShowed, the controller's CashIOMode
 * flags decide which of the in, out and cancel buttons are shown and whether the sum starts at the
 * cash-box total. Fast keys are then registered and the entries are loaded into the binding source
 * that feeds the grid. Buttons and fast keys both lead to CashIO, which hands the sum, the
 * direction and the selected entry to the controller. Keyboard messages build the sum in the money
 * label.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.Globals.Localization;
using QuaneRen.MP2003.Entities;
using QuaneRen.MP2003.ProcessingCashDesk.Controllers.WorkDayManagement;
using QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement;
using QuaneRen.MP2003.ProcessingCashDesk.Driver.StandartService;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIResources.WorkDayResources;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.WorkDay
{
    public class CashIOView : CashIOView1
    {
        private IContainer components;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonIn;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonCancel;
        private GroupBox groupBoxSum;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.MoneyLabel moneyLabelSum;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonKeyboard;
        private Label labelSumTitle;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton flatButtonOut;
        private Panel panelMain;
        private Panel panelCaption;
        private Label label1;
        private QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.CashDeskDataGrid cashDeskDataGrid;
        private BindingSource bindingSource;
        private DataGridViewTextBoxColumn colID;
        private DataGridViewTextBoxColumn colName;

        public CashIOView()
        {
            InitializeComponent();
        }

        private void InitForm()
        {
            try
            {
                // A null result skips the sort and is bound as it is.
                TxtBin[] txtBins = Controller.LoadTxtBins();
                // Sorted by the TxtBinText the name column shows, here: the loaded array is no list
                // that BindingSource.Sort can sort (it refuses it).
                if (txtBins != null)
                    Array.Sort(txtBins, delegate(TxtBin x, TxtBin y) { return string.Compare(x.TxtBinText, y.TxtBinText); });
                bindingSource.DataSource = txtBins;
            }
            catch (Exception ex)
            {
                // Any failure while loading is reported and the form is hidden, rather than left
                // open with an unfilled grid.
                Controller.MessageService.ShowAndLogException(ex);
                Controller.Hide();
            }            
        }

        private void NextElement()
        {
            // BindingSource keeps Position in range, so Down on the last row of three (position 2)
            // stays at 2, and Up on the first row stays at 0.
            bindingSource.MoveNext();
        }

        private void PreviousElement()
        {
            bindingSource.MovePrevious();
        }

        private void CashIn()
        {
            CashIO(true);
        }

        private void CashOut()
        {
            CashIO(false);
        }

        private void CashIO(bool cashIn)
        {
            try
            {
                // bindingSource.Current is null when the list is empty or null, and that null is
                // passed on to the controller. Hide runs only if the controller call returns
                // normally. A failed operation therefore leaves the form open with the entered sum
                // for another try.
                Controller.CashIO(moneyLabelSum.MoneyValue, cashIn, (TxtBin)bindingSource.Current);
                Controller.Hide();
            }
            catch (Exception ex)
            {
                Controller.MessageService.ShowAndLogException(ex);
            }
        }

        private void flatButtonCancel_Click(object sender, EventArgs e)
        {
            Controller.Hide();
        }

        private void View_ChildShowed(object sender, EventArgs e)
        {
            // CashIOMode is tested bit by bit. For example, CashIn | Cancel makes the In and
            // Cancel buttons visible and leaves Out as the designer set it.
            if ((Controller.CashIOMode & CashIOMode.CashIn) != 0)
            {
                InitFastButton(flatButtonIn, FastKeys.CashIn, false, false, true, true);
                flatButtonIn.Visible = true;
            }
            if ((Controller.CashIOMode & CashIOMode.CashOut) != 0)
            {
                InitFastButton(flatButtonOut, FastKeys.CashOut, false, false, true, true);
                flatButtonOut.Visible = true;
            }
            if ((Controller.CashIOMode & CashIOMode.Cancel) != 0)
            {
                InitFastButton(flatButtonCancel, FastKeys.Cancel, false, false, true, true);
                flatButtonCancel.Visible = true;
            }
            // Without this flag the sum keeps the value it already holds.
            if ((Controller.CashIOMode & CashIOMode.SumInCashBox) != 0)
            {
                moneyLabelSum.MoneyValue = Controller.SumInCashBox;
            }

            InitFastButton(FastKeys.Up, false);
            InitFastButton(FastKeys.Down, false);

            RegisterFastKeys();

            // The entries are reloaded and re-sorted each time the form is shown.
            InitForm();
        }

        private void View_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            // Every key branch sets IsCommit, even when the matching button is hidden; only the
            // action is skipped. Down and Up are not tied to any button and always move the
            // selection.
            if (e.Key == Profile.FastKeys[FastKeys.Cancel].Key)
            {
                if (flatButtonCancel.Visible)
                {
                    Controller.Hide();
                }
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.CashIn].Key)
            {
                if (flatButtonIn.Visible)
                {
                    CashIn();
                }
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.CashOut].Key)
            {
                if (flatButtonOut.Visible)
                {
                    CashOut();
                }
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.Down].Key)
            {
                NextElement();
                e.IsCommit = true;
            }
            else if (e.Key == Profile.FastKeys[FastKeys.Up].Key)
            {
                PreviousElement();
                e.IsCommit = true;
            }         
        }

        private void View_KeyBoardMessage(object sender, StringMessageEventArgs e)
        {
            // A message that is not a piece starts a new sum: the label is reset to a fresh Money
            // before the text is added. Pieces are added to the current value.
            if (!e.PieceOfMessage)
            {
                moneyLabelSum.MoneyValue = new Money();
            }
            moneyLabelSum.AddString(e.Message);
        }

        private void flatButtonKeyboard_Click(object sender, EventArgs e)
        {
            // The on-screen keyboard opens with the sum currently shown.
            Controller.KeyboardService.ShowMoneyKeyboard(moneyLabelSum.MoneyValue);
        }

        private void flatButtonIn_Click(object sender, EventArgs e)
        {
            CashIn();
        }

        private void flatButtonOut_Click(object sender, EventArgs e)
        {
            CashOut();
        }

        private void cashDeskDataGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Grid data errors are shown and logged; the event arguments are otherwise left
            // unchanged.
            Controller.MessageService.ShowAndLogException(e.Exception);
        }

        protected override void Dispose(bool disposing)
        {
            // components owns bindingSource, so disposing it releases the binding as well.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid does not generate its own columns. colID and colName bind by name to TxtBinID
        /// and TxtBinText, so these strings must match the TxtBin properties. The in, out and
        /// cancel buttons are placed in the inherited infoPanel.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CashIOView));
            this.flatButtonIn = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.flatButtonCancel = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.groupBoxSum = new System.Windows.Forms.GroupBox();
            this.moneyLabelSum = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.MoneyLabel();
            this.flatButtonKeyboard = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.labelSumTitle = new System.Windows.Forms.Label();
            this.flatButtonOut = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this.panelMain = new System.Windows.Forms.Panel();
            this.cashDeskDataGrid = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.CashDeskDataGrid();
            this.colID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panelCaption = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).BeginInit();
            this.infoPanel.SuspendLayout();
            this.captionPanel.SuspendLayout();
            this.groupBoxSum.SuspendLayout();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cashDeskDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.panelCaption.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // infoPanel
            // 
            this.infoPanel.Controls.Add(this.flatButtonOut);
            this.infoPanel.Controls.Add(this.flatButtonIn);
            this.infoPanel.Controls.Add(this.flatButtonCancel);
            resources.ApplyResources(this.infoPanel, "infoPanel");
            // 
            // flatButtonIn
            // 
            this.flatButtonIn.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButtonIn, "flatButtonIn");
            this.flatButtonIn.Image = global::QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.PictureResources.CashInPiture;
            this.flatButtonIn.Name = "flatButtonIn";
            this.flatButtonIn.TabStop = false;
            this.flatButtonIn.UseVisualStyleBackColor = true;
            this.flatButtonIn.Click += new System.EventHandler(this.flatButtonIn_Click);
            // 
            // flatButtonCancel
            // 
            resources.ApplyResources(this.flatButtonCancel, "flatButtonCancel");
            this.flatButtonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonCancel.Image = global::QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.PictureResources.RedButton;
            this.flatButtonCancel.Name = "flatButtonCancel";
            this.flatButtonCancel.TabStop = false;
            this.flatButtonCancel.UseVisualStyleBackColor = true;
            this.flatButtonCancel.Click += new System.EventHandler(this.flatButtonCancel_Click);
            // 
            // groupBoxSum
            // 
            this.groupBoxSum.Controls.Add(this.moneyLabelSum);
            this.groupBoxSum.Controls.Add(this.flatButtonKeyboard);
            this.groupBoxSum.Controls.Add(this.labelSumTitle);
            resources.ApplyResources(this.groupBoxSum, "groupBoxSum");
            this.groupBoxSum.Name = "groupBoxSum";
            this.groupBoxSum.TabStop = false;
            // 
            // moneyLabelSum
            // 
            resources.ApplyResources(this.moneyLabelSum, "moneyLabelSum");
            this.moneyLabelSum.BackColor = System.Drawing.Color.White;
            this.moneyLabelSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.moneyLabelSum.MaxMoneyValue = ((QuaneRen.Globals.Units.Money)(resources.GetObject("moneyLabelSum.MaxMoneyValue")));
            this.moneyLabelSum.MoneyValue = ((QuaneRen.Globals.Units.Money)(resources.GetObject("moneyLabelSum.MoneyValue")));
            this.moneyLabelSum.Name = "moneyLabelSum";
            this.moneyLabelSum.ShowCurrencyName = false;
            // 
            // flatButtonKeyboard
            // 
            resources.ApplyResources(this.flatButtonKeyboard, "flatButtonKeyboard");
            this.flatButtonKeyboard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.flatButtonKeyboard.Image = global::QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.PictureResources.keybrd;
            this.flatButtonKeyboard.Name = "flatButtonKeyboard";
            this.flatButtonKeyboard.TabStop = false;
            this.flatButtonKeyboard.UseVisualStyleBackColor = false;
            this.flatButtonKeyboard.Click += new System.EventHandler(this.flatButtonKeyboard_Click);
            // 
            // labelSumTitle
            // 
            resources.ApplyResources(this.labelSumTitle, "labelSumTitle");
            this.labelSumTitle.Name = "labelSumTitle";
            // 
            // flatButtonOut
            // 
            this.flatButtonOut.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.flatButtonOut, "flatButtonOut");
            this.flatButtonOut.Image = global::QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.PictureResources.CashOutPicture;
            this.flatButtonOut.Name = "flatButtonOut";
            this.flatButtonOut.TabStop = false;
            this.flatButtonOut.UseVisualStyleBackColor = true;
            this.flatButtonOut.Click += new System.EventHandler(this.flatButtonOut_Click);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.cashDeskDataGrid);
            this.panelMain.Controls.Add(this.panelCaption);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // cashDeskDataGrid
            // 
            this.cashDeskDataGrid.AllowUserToAddRows = false;
            this.cashDeskDataGrid.AllowUserToDeleteRows = false;
            this.cashDeskDataGrid.AllowUserToResizeColumns = false;
            this.cashDeskDataGrid.AllowUserToResizeRows = false;
            this.cashDeskDataGrid.AutoGenerateColumns = false;
            this.cashDeskDataGrid.BackgroundColor = System.Drawing.Color.White;
            this.cashDeskDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.cashDeskDataGrid.ColumnHeadersVisible = false;
            this.cashDeskDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colID,
            this.colName});
            this.cashDeskDataGrid.DataSource = this.bindingSource;
            resources.ApplyResources(this.cashDeskDataGrid, "cashDeskDataGrid");
            this.cashDeskDataGrid.Name = "cashDeskDataGrid";
            this.cashDeskDataGrid.ReadOnly = true;
            this.cashDeskDataGrid.RowHeadersVisible = false;
            this.cashDeskDataGrid.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.cashDeskDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.cashDeskDataGrid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.cashDeskDataGrid_DataError);
            // 
            // colID
            // 
            this.colID.DataPropertyName = "TxtBinID";
            resources.ApplyResources(this.colID, "colID");
            this.colID.Name = "colID";
            this.colID.ReadOnly = true;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.DataPropertyName = "TxtBinText";
            resources.ApplyResources(this.colName, "colName");
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // panelCaption
            // 
            this.panelCaption.Controls.Add(this.label1);
            resources.ApplyResources(this.panelCaption, "panelCaption");
            this.panelCaption.Name = "panelCaption";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.groupBoxSum);
            this.Name = "CashIOView";
            this.FastKeyPressed += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIForms.FastKeyPressedEventArgs>(this.View_FastKeyPressed);
            this.ChildShowed += new System.EventHandler<System.EventArgs>(this.View_ChildShowed);
            this.KeyBoardMessage += new System.EventHandler<QuaneRen.MP2003.ProcessingCashDesk.DeviceManagement.StringMessageEventArgs>(this.View_KeyBoardMessage);
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.captionPanel, 0);
            this.Controls.SetChildIndex(this.topPanel, 0);
            this.Controls.SetChildIndex(this.groupBoxSum, 0);
            this.Controls.SetChildIndex(this.panelMain, 0);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
            this.infoPanel.ResumeLayout(false);
            this.captionPanel.ResumeLayout(false);
            this.groupBoxSum.ResumeLayout(false);
            this.groupBoxSum.PerformLayout();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cashDeskDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.panelCaption.ResumeLayout(false);
            this.panelCaption.PerformLayout();
            this.ResumeLayout(false);

        }
    }

}
