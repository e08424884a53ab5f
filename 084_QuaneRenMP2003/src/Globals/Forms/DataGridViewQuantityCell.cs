using System;
using System.Windows.Forms;
using System.ComponentModel;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.Globals.Forms
{
    /// <summary>
    /// Grid cell that holds a Quantity and edits it with DataGridViewQuantityEditingControl.
    /// </summary>
    public class DataGridViewQuantityCell : DataGridViewTextBoxCell
    {
        public DataGridViewQuantityCell()
            : base()
        {
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // A null Value is seeded from DefaultNewRowValue, a zero Amount quantity, so the
            // editor never receives null.
            DataGridViewQuantityEditingControl ctl = DataGridView.EditingControl as DataGridViewQuantityEditingControl;

            Quantity q;
            if (Value == null)
                q = (Quantity)DefaultNewRowValue;
            else
                q = (Quantity)Value;

            ctl.EditingControlFormattedValue = q;
        }

        public override void DetachEditingControl()
        {
            base.DetachEditingControl();
        }

        public override Type EditType
        {
            get
            {
                return typeof(DataGridViewQuantityEditingControl);
            }
        }

        public override Type ValueType
        {
            get
            {
                return typeof(Quantity);
            }
        }

        public override Type FormattedValueType
        {
            get
            {
                return typeof(Quantity);
            }
        }

        public override object DefaultNewRowValue
        {
            get
            {
                return new Quantity(0, Quantity.QuantityTypes.Amount);
            }
        }

        /// <summary>
        /// The base result is discarded. The display is Quantity.ToString(), and "0" for null.
        /// </summary>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            if (value == null) 
                return "0";

            return value.ToString();
        }

        /// <summary>
        /// Returning true unshares the row on keypress and on enter, so edits apply to this row
        /// alone.
        /// </summary>
        protected override bool KeyPressUnsharesRow(KeyPressEventArgs e, int rowIndex)
        {
            return true;
        }

        protected override bool EnterUnsharesRow(int rowIndex, bool throughMouseClick)
        {
            return true;
        }
    }

}
