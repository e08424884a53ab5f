using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Threading;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.Globals.Forms
{
	/// <summary>
	/// Text box for money amounts. The text is in major units, while Money holds the amount times
	/// 100.
	/// </summary>
	public class MoneyTextBox : TextBox
	{
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Default range is from 0 up to Money.MaxValue.
        /// </summary>
        private Money maxValue = new Money(Money.MaxValue);
        private Money minValue = new Money(0);
        private bool nonNumberEntered = false;
        private int lastCaretPos = 0;

        /// <summary>
        /// Restored by OnTextChanged when an edit makes the text invalid or above MaxValue.
        /// </summary>
        private string lastValidValue = "";
		
		#region  Constructor/dispose 

        public MoneyTextBox()
		{
            InitializeComponent();
		}

        protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        private void InitializeComponent()
        {
        }
		#endregion

		#region Properties
		public Money Money 
		{
			get
			{
				// Reading this property trims Text as a side effect, which raises TextChanged.
				Text = Text.Trim();
				if (Text.Length == 0 || Text == "." || Text == ",")
				{
					return new Money(0);
				}
				
                // Entering 12.50 gives Money(1250). Convert uses the current culture, so the
                // separator must match it.
                return new Money(System.Convert.ToDecimal(Text)*100);
            }
			set
			{
				// Out-of-range values throw rather than clamp. OnLeave clamps before it sets the
				// value.
				if ((value < MinValue)||(value > MaxValue))
				{
					throw new ArgumentOutOfRangeException("Money");
				}
				Text = value.ToString();
                lastValidValue = value.ToString();
                lastCaretPos = SelectionStart;
            }
		}

		public Money MaxValue 
		{
			get
			{
				return maxValue;
			}
            set
            {
                maxValue = value;
            }
		}

		public Money MinValue
		{
			get
			{
				return minValue;
			}
            set
            {
                minValue = value;
            }
		}
		#endregion

        #region Common methods
        public bool ValidateValue()
        {
            return ValidateValue(Text);
        }

        #endregion

        #region Eventhandlers
        /// <summary>
        /// Takes a snapshot of the text and caret before each key, so a rejected change can be
        /// rolled back. Keys other than digits and Backspace are marked so OnKeyPress can drop
        /// them.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
		{
            lastValidValue = this.Text;
            lastCaretPos = SelectionStart;

            nonNumberEntered = true;

			if ((e.KeyCode == Keys.Back) ||
                (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) ||
                (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9))
            {
                nonNumberEntered = false;
            }

            base.OnKeyDown (e);
        }

        protected override void OnKeyPress  (KeyPressEventArgs e)
        {
            string val = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            
            // Either '.' or ',' typed into an empty or fully selected box becomes "0" plus the
            // culture separator. Otherwise the key is turned into the culture separator.
            if(val.Length==1 && e.KeyChar=='.')
            {
                if (Text.Length == 0 ||
                    (SelectionStart == 0 && this.SelectionLength == this.Text.Length))
                {
                    this.Text = "0" + val;
                    this.SelectionStart = 2;
                    e.Handled = true;
                    return;
                }
                else
                {
                    e.KeyChar = val[0];
                }
            }
            if(val.Length==1 && e.KeyChar==',')
            {
                if (Text.Length == 0 ||
                    (SelectionStart == 0 && this.SelectionLength == this.Text.Length))
                {
                    this.Text = "0" + val;
                    this.SelectionStart = 2;
                    e.Handled = true;

                    return;
                }
                else
                {
                    e.KeyChar = val[0];
                }
            }
            
            int indexOfDecimalSep = this.Text.IndexOf(val);
            // Drops non-digit keys other than the separator, and a second separator when one is
            // already present.
            if ((nonNumberEntered &&
                string.Compare(e.KeyChar.ToString(), val)!=0) ||
                (string.Compare(e.KeyChar.ToString(), val)==0 &&
                indexOfDecimalSep>=0))
            {
                e.Handled = true;
                return;
            }

            base.OnKeyPress (e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            
            // An empty text is allowed and reads as zero Money.
            if (Text.Length == 0)
                return;
            
            // Values below MinValue are kept while typing; OnLeave clamps them.
            decimal typedValue;
            if (!decimal.TryParse(Text, out typedValue) ||
                typedValue * 100 > this.MaxValue.DecimalAmount)
            {
                Text = lastValidValue;

                if (lastCaretPos >= 0 || lastCaretPos < Text.Length)
                {
                    SelectionStart = lastCaretPos;
                }
            }
       }

        /// <summary>
        /// Clamps into range on leave, so a value typed past a limit becomes that limit.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            if (Money < MinValue)
            {
                Money = MinValue;
            }
            if (Money > MaxValue)
            {
                Money = MaxValue;
            }
            
            base.OnLeave(e);
        }
		#endregion
		

        private bool ValidateValue(string valueToCheck)
		{
            decimal tempValue;

            if (!decimal.TryParse(valueToCheck, out tempValue))
                return false;

            // Scaled by 100 to compare with DecimalAmount, which is in minor units.
            tempValue *= 100;

            if (tempValue > this.MaxValue.DecimalAmount)
                return false;
            if (tempValue < this.MinValue.DecimalAmount)
                return false;
            
            return true;

		}
		
	}
}
