using System;
using QuaneRen.Globals.Units;
using System.Windows.Forms;

namespace QuaneRen.MP2003.Globals.Forms
{
    /// <summary>
    /// Hosts MoneyTextBox inside a DataGridView. Every text change marks the current cell dirty so
    /// the grid commits the value.
    /// </summary>
    public class DataGridViewMoneyEditingControl : MoneyTextBox, IDataGridViewEditingControl
    {
        protected int rowIndex;
        protected DataGridView dataGridView;
        protected bool valueChanged;

        public DataGridViewMoneyEditingControl()
            : base()
        {
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            NotifyDataGridViewOfValueChange();
        }

        protected virtual void NotifyDataGridViewOfValueChange()
        {
            valueChanged = true;
            if (this.dataGridView != null)
                this.dataGridView.NotifyCurrentCellDirty(true);
        }

        #region IEditingControl implementation
        #region Properties
        public System.Windows.Forms.Cursor EditingPanelCursor
        {
            get
            {
                return Cursors.IBeam;
            }
        }

        public System.Windows.Forms.DataGridView EditingControlDataGridView
        {
            get
            {
                return this.dataGridView;
            }
            set
            {
                this.dataGridView = value;
            }
        }

        public object EditingControlFormattedValue
        {
            get
            {
                // The value is handed over as a Money object, not text, and
                // DataGridViewMoneyCell.ParseFormattedValue takes it as it is.
                return this.Money;
            }
            set
            {
                this.Money = (Money)value;
            }
        }
        #endregion

        #region IEditControl Methods
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        /// <summary>
        /// Only these keys are kept from the grid. Other keys, including arrows up and down, go to
        /// grid navigation.
        /// </summary>
        public bool EditingControlWantsInputKey(System.Windows.Forms.Keys keyData, bool dataGridViewWantsInputKey)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.End:
                case Keys.Home:
                case Keys.Decimal:
                    return true;

                default:
                    return false;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll)
                SelectAll();
            else 
                SelectionStart =  ToString().Length;
        }

        /// <summary>
        /// False because the editor's size does not depend on its value.
        /// </summary>
        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                return false;
            }
        }

        public int EditingControlRowIndex
        {
            get
            {
                return rowIndex;
            }
            set
            {
                rowIndex = value;
            }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            this.Font = dataGridViewCellStyle.Font;
            this.ForeColor = dataGridViewCellStyle.ForeColor;
            this.BackColor = dataGridViewCellStyle.BackColor;
            this.TextAlign = ControlsHelper.TranslateAlignment(dataGridViewCellStyle.Alignment);
        }

        public bool EditingControlValueChanged
        {
            get
            {
                return valueChanged;
            }
            set
            {
                valueChanged = value;
            }
        }
        #endregion
        #endregion
    }
}
