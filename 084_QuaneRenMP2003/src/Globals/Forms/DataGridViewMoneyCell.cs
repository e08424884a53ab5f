using System;
using System.ComponentModel;
using System.Windows.Forms;

using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.Globals.Forms
{
    /// <summary>
    /// Grid cell holding Money values and edited through DataGridViewMoneyEditingControl.
    /// </summary>
    public class DataGridViewMoneyCell : DataGridViewTextBoxCell
    {
        public DataGridViewMoneyCell()
            : base()
        {
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            DataGridViewMoneyEditingControl ctrl = this.DataGridView.EditingControl as DataGridViewMoneyEditingControl;
            Money formattedValue;

            // A null cell starts editing at DefaultNewRowValue, which is Money(0).
            if (this.Value == null)
                formattedValue = (Money)DefaultNewRowValue;
            else
                formattedValue = (Money)this.Value;

            ctrl.EditingControlFormattedValue = formattedValue;
        }

        public override void DetachEditingControl()
        {
            base.DetachEditingControl();
        }

        /// <summary>
        /// Tells the grid which editing control to create; InitializeEditingControl expects this
        /// type.
        /// </summary>
        public override System.Type EditType
        {
            get
            {
                return typeof(DataGridViewMoneyEditingControl);
            }
        }

        public override System.Type ValueType
        {
            get
            {
                return typeof(Money);
            }
        }

        public override System.Type FormattedValueType
        {
            get
            {
                return typeof(string);
            }
        }

        public override object DefaultNewRowValue
        {
            get
            {
                return new Money(0);
            }
        }

        /// <summary>
        /// The base result is discarded. Null shows as "0" and other values use their own ToString,
        /// ignoring cellStyle formatting.
        /// </summary>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            if (value == null)
                return "0";

            return value.ToString();
        }

        /// <summary>
        /// The editing control hands over a Money, not the display text, so it is the value.
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            return formattedValue;
        }

        /// <summary>
        /// Returning true makes the grid unshare the row on a key press, so the row gets its own
        /// cell instance before editing.
        /// </summary>
        protected override bool KeyPressUnsharesRow(KeyPressEventArgs e, int rowIndex)
        {
            return true;
        }

        /// <summary>
        /// Unshares the row on entry as well, whether by keyboard or mouse.
        /// </summary>
        protected override bool EnterUnsharesRow(int rowIndex, bool throughMouseClick)
        {
            return true;
        }
    }
}
