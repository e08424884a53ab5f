/*
 * Lets a DataGridView edit a cell through an IntTextBox by implementing
 * IDataGridViewEditingControl. The grid assigns the owning grid and row index, and pushes the cell
 * value in through EditingControlFormattedValue. When committing, it reads the value back through
 * that same property. Every text change marks the control as changed and flags the grid's current
 * cell dirty, which is what makes the grid treat the cell as edited.
 */
using System.Windows.Forms;
using System.Drawing;
using System;

namespace QuaneRen.MP2003.Globals.Forms
{
    public class DataGridViewIntEditingControl : IntTextBox, IDataGridViewEditingControl
    {
        /// <summary>
        /// Last accepted integer, which the formatted-value getter falls back to when the current
        /// text fails ValidateValue.
        /// </summary>
        private int val;
        private int rowIndex;    
        private DataGridView dataGridView;
        private bool valueChanged;

        public DataGridViewIntEditingControl()
        {
        }

        public Cursor EditingPanelCursor
        {
            get
            {
                return Cursors.IBeam;
            }
        }

        public DataGridView EditingControlDataGridView
        {
            get
            {
                return dataGridView;
            }
            set
            {
                dataGridView = value;
            }
        }

        public object EditingControlFormattedValue
        {
            get
            {                
                // Only text that passes ValidateValue is converted. Otherwise the previously
                // stored value is returned, so a value of 12 loaded earlier is still reported
                // while the text is invalid.
                if (ValidateValue())
                {
                    val = Convert.ToInt32(this.Text);
                }
                return val;
            }
            set
            {
                // Convert.ToInt32 throws on values it cannot convert and turns null into 0.
                // Assigning Text then raises OnTextChanged, so loading a value also sets
                // valueChanged and flags the cell dirty.
                val = Convert.ToInt32(value);
                this.Text = val.ToString();
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            // Masking with KeyCode drops the modifier bits, so Shift+Left also stays in the text
            // box for caret movement. Every other key is left to the grid.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                    return true;
                default:
                    return false;
            }
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            if (selectAll)
            {
                SelectAll();
            }
            else
            {
                SelectionStart = ToString().Length;
            }
        }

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
            Font = dataGridViewCellStyle.Font;
            ForeColor = dataGridViewCellStyle.ForeColor;
            BackColor = dataGridViewCellStyle.BackColor;
            // ControlsHelper.TranslateAlignment converts the cell style's content alignment into
            // the form TextAlign accepts.
            TextAlign = ControlsHelper.TranslateAlignment(dataGridViewCellStyle.Alignment) ;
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


        protected override void OnTextChanged(EventArgs e)
        {
            // Let the DataGridView know about the value change
            base.OnTextChanged(e);
            NotifyDataGridViewOfValueChange();            
        }        

        protected virtual void NotifyDataGridViewOfValueChange()
        {
            valueChanged = true;
            // The guard covers text changes that happen before the grid has assigned itself to the
            // control.
            if(dataGridView != null)
            {
                dataGridView.NotifyCurrentCellDirty(true);
            }
        }
    }
}
