/*
 * Text box for a percentage with a decimal part, held as Percent whose Amount is the typed number
 * times 100. Keystrokes other than digits, Backspace and one decimal separator are rejected. Any
 * text change outside MinValue..MaxValue is reverted to the text from before the key went down,
 * and leaving the box clamps the value into range.
 */
using System;
using System.Windows.Forms;

namespace QuaneRen.MP2003.Globals.Forms
{
    public class PercentTextBox : TextBox
    {
        /// <summary>
        /// Snapshot of Text and caret taken in OnKeyDown and restored by OnTextChanged when the new
        /// text fails validation.
        /// </summary>
        private string lastValidValue = "";
        private bool nonNumberEntered;
        private int lastCaretPos;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Limits are in Amount units: 10000 is 100 as typed, 0 is 0.
        /// </summary>
        private QuaneRen.Globals.Units.Percent maxValue = new QuaneRen.Globals.Units.Percent(10000);
        private QuaneRen.Globals.Units.Percent minValue = new QuaneRen.Globals.Units.Percent(0);

        public PercentTextBox()
        {
            InitializeComponent();
        }

        #region Пулблик Методы и Свойства

        public QuaneRen.Globals.Units.Percent Percent
        {
            get
            {
                // Reading Percent trims the text in place; blank text counts as zero.
                Text = Text.Trim();
                if (Text.Length == 0)
                    return new QuaneRen.Globals.Units.Percent(0);
                // Parsed with the current culture and scaled by 100, e.g. 12.5 becomes 1250.
                return new QuaneRen.Globals.Units.Percent(Convert.ToUInt32(Convert.ToDecimal(Text)*100));
            }
            set
            {
                // Setting a value outside the limits throws instead of clamping.
                if (value < MinValue || value > MaxValue)
                    throw new ArgumentOutOfRangeException("Percent");
                Text = value.ToString();
            }
        }

        public QuaneRen.Globals.Units.Percent MaxValue
        {
            get {return maxValue;}
            set {maxValue = value;}
        }

        public QuaneRen.Globals.Units.Percent MinValue
        {
            get { return minValue; }
            set { minValue = value; }
        }

        public bool ValidateValue()
        {
            return ValidateValue(Text);
        }
        #endregion

        #region Приватные методы

        protected override void OnKeyDown(KeyEventArgs e)
        {
            lastValidValue = Text;
            lastCaretPos = SelectionStart;
            nonNumberEntered = true;

            // Codes 48–57 are D0–D9 and 96–105 are NumPad0–NumPad9; with Backspace these are the
            // only keys counted as numeric.
            if ((e.KeyCode == Keys.Back) || (((int)e.KeyCode >= 48) && ((int)e.KeyCode <= 57)) || 
                (((int) e.KeyCode >= 96) && ((int) e.KeyCode <= 105)))
            {
                nonNumberEntered = false;
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Both '.' and ',' are turned into the culture's single-character decimal separator,
            // so either key works.
            string decSep = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            // заменяем точку и запятую на десятичный разделитель текущей культуры
            if (decSep.Length == 1 && e.KeyChar == '.')
            {
                e.KeyChar = decSep[0];
            }
            if (decSep.Length == 1 && e.KeyChar == ',')
            {
                e.KeyChar = decSep[0];
            }
            
            // A key is rejected when it is neither numeric nor the separator, or when it is a
            // separator and the text already has one.
            int decSepPos = Text.IndexOf(decSep);

            // Check for an illegal character.
            if ((nonNumberEntered == true && e.KeyChar.ToString() != decSep) ||
                (e.KeyChar.ToString() == decSep && decSepPos >= 0))
            {
                e.Handled = true;
                return;
            }
            base.OnKeyPress(e);
        }


        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Empty text is allowed while typing; non-empty text that does not parse or lies
            // outside the limits is reverted.
            if (Text.Length != 0 && !ValidateValue(Text))
            {
                Text = lastValidValue;
                if (lastCaretPos >= 0 || lastCaretPos < Text.Length)
                    SelectionStart = lastCaretPos;
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            // On leaving, an out-of-range value is replaced by the nearest limit.
            if (Percent < MinValue)
            {
                Percent = MinValue;
            }
            if (Percent > MaxValue)
            {
                Percent = MaxValue;
            }

            base.OnLeave(e);
        }

        private bool ValidateValue(string valueToCheck)
        {
            decimal result;
            // Scaled by 100 to compare with Amount; e.g. "150" gives 15000, above the default
            // maximum 10000, so it fails.
            if (!decimal.TryParse(valueToCheck, out result))
            {
                return false;
            }

            // Необходимо домножить на снятую ранее 100, что бы корректно сравнить значения
            result *= 100;

            if (result > MaxValue.Amount)
            {
                return false;
            }
            if (result < MinValue.Amount)
            {
                return false;
            }
            return true;
        }
        #endregion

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
        }
    }
}
