/*
 * Modal dialog for choosing a payment type, either cash or card. Init runs each time ChildShowed
 * fires. It clears IsOk, binds the fast keys and fills a one-column grid from a two-item Payment
 * array. The selected row is read through the CurrencyManager for that array. TerminalOK stores
 * the chosen PaymentType and sets IsOk before hiding the form. Cancel hides it with IsOk still
 * false, so callers check IsOk before using PaymentType.
 */
#region Using...

using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using QuaneRen.Globals.DataGridStyles;
using QuaneRen.MP2003.CashDesk.Globals.Forms;
using QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls;
using QuaneRen.MP2003.Globals.CashDesk;

using FastKeys = QuaneRen.MP2003.Globals.CashDesk.FastKeys;
using FastKey = QuaneRen.MP2003.CashDesk.Globals.CashProfile.FastKey;
using PaymentType = QuaneRen.Devices.Printers.PaymentType;
using CashProfile = QuaneRen.MP2003.CashDesk.Globals.CashProfile;

#endregion

namespace QuaneRen.MP2003.CashDesk.CashDeskGUI
{
    public class ChoicePaymentTypeModalForm : DialogBoxBaseForm
    {
        private FlatButton _okButton;
        private CashDataGrid _terminalDataGrid;
        private DataGridTableStyle _terminalStyle;
        private FlatButton _escButton;

        /// <summary>
        /// True only after TerminalOK has accepted a row. Init clears it each time the dialog is
        /// shown.
        /// </summary>
        public bool IsOk { get; set; }

        #region Initialize

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChoicePaymentTypeModalForm));
            this._okButton = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this._escButton = new QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls.FlatButton();
            this._terminalDataGrid = new QuaneRen.MP2003.CashDesk.Globals.Forms.CashDataGrid();
            this._terminalStyle = new System.Windows.Forms.DataGridTableStyle();
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).BeginInit();
            this.captionPanel.SuspendLayout();
            this.infoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._terminalDataGrid)).BeginInit();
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
            // captionPanel
            // 
            resources.ApplyResources(this.captionPanel, "captionPanel");
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // topButtonPanel
            // 
            resources.ApplyResources(this.topButtonPanel, "topButtonPanel");
            // 
            // rightIndentPanel
            // 
            resources.ApplyResources(this.rightIndentPanel, "rightIndentPanel");
            // 
            // infoPanel
            // 
            this.infoPanel.Controls.Add(this._okButton);
            this.infoPanel.Controls.Add(this._escButton);
            resources.ApplyResources(this.infoPanel, "infoPanel");
            // 
            // _okButton
            // 
            this._okButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this._okButton, "_okButton");
            this._okButton.Name = "_okButton";
            this._okButton.TabStop = false;
            this._okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // _escButton
            // 
            this._escButton.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this._escButton, "_escButton");
            this._escButton.Name = "_escButton";
            this._escButton.TabStop = false;
            this._escButton.Click += new System.EventHandler(this.escButton_Click);
            // 
            // _terminalDataGrid
            // 
            this._terminalDataGrid.AllowNavigation = false;
            this._terminalDataGrid.AllowSorting = false;
            resources.ApplyResources(this._terminalDataGrid, "_terminalDataGrid");
            this._terminalDataGrid.BackgroundColor = System.Drawing.Color.White;
            this._terminalDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._terminalDataGrid.CaptionVisible = false;
            this._terminalDataGrid.ColumnHeadersVisible = false;
            this._terminalDataGrid.DataMember = "";
            this._terminalDataGrid.FlatMode = true;
            this._terminalDataGrid.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
            this._terminalDataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this._terminalDataGrid.Name = "_terminalDataGrid";
            this._terminalDataGrid.ParentRowsVisible = false;
            this._terminalDataGrid.ReadOnly = true;
            this._terminalDataGrid.RowHeadersVisible = false;
            this._terminalDataGrid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this._terminalStyle});
            this._terminalDataGrid.Resize += new System.EventHandler(this.terminalDataGrid_Resize);
            // 
            // _terminalStyle
            // 
            this._terminalStyle.AllowSorting = false;
            this._terminalStyle.ColumnHeadersVisible = false;
            this._terminalStyle.DataGrid = this._terminalDataGrid;
            this._terminalStyle.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
            this._terminalStyle.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this._terminalStyle.ReadOnly = true;
            this._terminalStyle.RowHeadersVisible = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._terminalDataGrid);
            this.Name = "ChoicePaymentTypeModalForm";
            this.ChildShowed += new QuaneRen.MP2003.CashDesk.CashDeskGUI.ChildBaseForm.ChildShowedEventHandler(this.ChoiceBankTerminalForm_ChildShowed);
            this.FastKeyPressed += new QuaneRen.MP2003.CashDesk.CashDeskGUI.CashDeskBaseForm.FastKeyPressedEventHandler(this.ChoiceBankTerminalForm_FastKeyPressed);
            this.Controls.SetChildIndex(this.bottomBoxPanel, 0);
            this.Controls.SetChildIndex(this.captionPanel, 0);
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this._terminalDataGrid, 0);
            ((System.ComponentModel.ISupportInitialize)(this.formIcon)).EndInit();
            this.captionPanel.ResumeLayout(false);
            this.infoPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._terminalDataGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Constructor and Destructor

        public ChoicePaymentTypeModalForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        private void Init()
        {
            // Clearing this first keeps a choice from an earlier showing from passing as a
            // confirmation now.
            IsOk = false;
            InitFastButton(FastKeys.ScrollUp, false);
            InitFastButton(FastKeys.ScrollDown, false);
            InitFastButton(_okButton, FastKeys.Ok, false, false);
            InitFastButton(_escButton, FastKeys.Back, false, false);
            RegisterFastKeys();

            InitGrid();

            // The row order is cash first, then card. Position 0 maps to Cash and position 1 to
            // NonCash.
            _terminalDataGrid.DataSource = new Payment[] {
                new Payment {PaymentType = PaymentType.Cash, Name = "Наличные"},
                new Payment {PaymentType = PaymentType.NonCash, Name = "Карточка"}
            };

            ResizeGrid();
        }

        private void InitGrid()
        {
            // For an array source, the style's MappingName must equal the array type name
            // "Payment[]" so that this style is applied.
            _terminalStyle.MappingName = "Payment[]";

            _terminalStyle.GridColumnStyles.Clear();

            var nameColumn = new ColoredTextBoxColumn();
            nameColumn.HeaderText = "";
            nameColumn.MappingName = "Name";
            nameColumn.ShowSelect = true;

            _terminalStyle.GridColumnStyles.AddRange(new DataGridColumnStyle[] { nameColumn });

            ResizeGrid();
        }

        private void ResizeGrid()
        {
            if (_terminalStyle.GridColumnStyles.Count > 0)
            {
                // The single column fills the grid less 4 pixels. A grid 300 wide gives a column
                // 296 wide. The count check covers Resize events that fire before InitGrid has
                // added the column.
                _terminalStyle.GridColumnStyles[0].Width = _terminalDataGrid.Width - 4;
            }
        }

        /// <summary>
        /// Keeps its last value on cancel, so it is only meaningful when IsOk is true.
        /// </summary>
        public PaymentType PaymentType { get; private set; }

        private void Exit()
        {
            ChildHide();
        }

        private void TerminalOK()
        {
            // получить текущую позицию
            CurrencyManager manager = (CurrencyManager)BindingContext[_terminalDataGrid.DataSource];
            int pos = manager.Position;

            // Position -1 means no current row. The dialog then stays open and IsOk is left
            // unchanged.
            if (pos != -1)
            {
                PaymentType = ((Payment)manager.Current).PaymentType;
                IsOk = true;
                ChildHide();
            }
        }

        #endregion

        #region EventHandlers

        private void terminalDataGrid_Resize(object sender, EventArgs e)
        {
            ResizeGrid();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            TerminalOK();
        }

        private void escButton_Click(object sender, EventArgs e)
        {
            Exit();
        }

        private void ChoiceBankTerminalForm_ChildShowed(object sender, EventArgs e)
        {
            Init();
        }

        private void ChoiceBankTerminalForm_FastKeyPressed(object sender, FastKeyPressedEventArgs e)
        {
            CashProfile cashProfile = CashProfile.GetUniqueInstance();

            if (e.Key == cashProfile.CashFastKeys[FastKeys.MoveUp].Key)
            {
                CurrencyManager manager = (CurrencyManager)BindingContext[_terminalDataGrid.DataSource];
                // Up and down move the CurrencyManager position. That moves the grid selection
                // that TerminalOK later reads.
                manager.Position--;
                e.IsCommit = true;
            }
            else if (e.Key == cashProfile.CashFastKeys[FastKeys.MoveDown].Key)
            {
                CurrencyManager manager = (CurrencyManager)BindingContext[_terminalDataGrid.DataSource];
                manager.Position++;
                e.IsCommit = true;
            }
            else if (e.Key == cashProfile.CashFastKeys[FastKeys.MoveLeft].Key)
            {
                // MoveLeft confirms like Ok, and MoveRight cancels like Esc.
                TerminalOK();
                e.IsCommit = true;
            }
            else if (e.Key == cashProfile.CashFastKeys[FastKeys.MoveRight].Key)
            {
                Exit();
                e.IsCommit = true;
            }
        }

        #endregion

        #region Nested types

        /// <summary>
        /// A row type for the grid. Name is the only column shown, and PaymentType is the value
        /// handed back.
        /// </summary>
        private class Payment
        {
            public PaymentType PaymentType { get; set; }

            public string Name { get; set; }
        }

        #endregion
    }
}
