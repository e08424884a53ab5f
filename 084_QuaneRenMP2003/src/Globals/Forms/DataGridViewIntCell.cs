using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace QuaneRen.MP2003.Globals.Forms
{
    /// <summary>
    /// Grid cell whose value type is Int32 and whose formatted value type is String. A null value is shown
    /// and edited as 0, the DefaultNewRowValue.
    /// </summary>
    public class DataGridViewIntCell : DataGridViewTextBoxCell
    {
        public DataGridViewIntCell() : base() { }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue,
                       DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue,
                                          dataGridViewCellStyle);
            // EditType makes the grid create a DataGridViewIntEditingControl, and this as-cast
            // relies on that.
            DataGridViewIntEditingControl txt =
                DataGridView.EditingControl as DataGridViewIntEditingControl;

            int val;
            if (this.Value == null)
            {
                val = Convert.ToInt32(this.DefaultNewRowValue);
            }
            else
                val = Convert.ToInt32(this.Value);

            txt.EditingControlFormattedValue = val;
        }

        public override void DetachEditingControl()
        {
            base.DetachEditingControl();
        }

        public override Type EditType
        {
            get
            {
                return typeof(DataGridViewIntEditingControl);
            }
        }

        public override Type ValueType
        {
            get
            {
                return typeof(Int32);
            }
        }

        public override Type FormattedValueType
        {
            // The formatted value is the display text returned by GetFormattedValue.
            get { return typeof(String); }
        }


        public override Object DefaultNewRowValue
        {

            get
            {
                return (int)0;
            }
        }

        protected override Object GetFormattedValue(Object value, int rowIndex, ref DataGridViewCellStyle cellStyle, 
                                                  TypeConverter valueTypeConverter, 
                                                  TypeConverter formattedValueTypeConverter, 
                                                  DataGridViewDataErrorContexts context)
        {
            // The base result is not used. The display text is always value.ToString(), or "0"
            // when value is null, so the cell style's Format does not affect it.
            base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter,
                                     formattedValueTypeConverter, context);

            // Provide a formatted value if no value has been specified.
            if (value == null)
            {
                return DefaultNewRowValue.ToString();
            }
                        
            return value.ToString();
        }
        
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
                                                   TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            // The editing control hands over an Int32, not the display text, so it is the value.
            return formattedValue;
        }

        protected override bool KeyPressUnsharesRow(KeyPressEventArgs e, int rowIndex)
        {
            // The row is always unshared on a key press.
            return true;
        }

        /// <summary>
        /// Returning true makes the grid unshare the row before the cell is entered. The cell then
        /// has its own row instance and a real row index during editing.
        /// </summary>
        protected override bool EnterUnsharesRow(int rowIndex, bool throughMouseClick)
        {
            return true;
        }
    }
}
