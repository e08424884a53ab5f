/*
 * A label that builds a Quantity from single typed characters and shows what was typed. AddSymbol
 * and AddString turn digits, ',' or '.', backspace and Escape into a new candidate string and
 * assign it to QuantityText. That setter checks the candidate and, if it passes, updates the shown
 * Text, quantityValue and isCommitQuantity together. A candidate that fails a check is dropped and
 * the previous text stays. Setting QuantityValue directly shows the value's ToString and empties
 * quantityText, so the next key typed starts a new number instead of extending the shown one.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using QuaneRen.Globals.Units;
using QuaneRen.MP2003.ProcessingCashDesk.Entities;
using System.Threading;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls
{
    public class QuantityLabel : Label
    {
        protected bool useClearEscape = true;
        protected uint maxLength = 100;
        /// <summary>
        /// Raw typed input; it can be empty while Text still shows a value set through
        /// QuantityValue or left by AddString with clearText.
        /// </summary>
        protected string quantityText = "";
        /// <summary>
        /// False when the last accepted text could not become a Quantity, or when a typed amount
        /// was refused for being above maxQuantity.
        /// </summary>
        protected bool isCommitQuantity = true;
        /// <summary>
        /// An Amount of zero disables the upper-limit check in QuantityText.
        /// </summary>
        protected Quantity maxQuantity = new Quantity(0,Quantity.QuantityTypes.PartialNumber);
        protected Quantity quantityValue = new Quantity(0, Quantity.QuantityTypes.PartialNumber);

        public QuantityLabel():base()
        {
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // Assigned through the property so Text shows the zero's ToString and quantityText
            // starts empty.
            this.QuantityValue = new Quantity(0, Quantity.QuantityTypes.PartialNumber); 
        }

        [DefaultValue(true)]
        public bool UseClearEscape
        {
            get { return useClearEscape; }
            set { useClearEscape = value; }
        }

        [DefaultValue(100)]
        public uint MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; }
        }
        
        /// <summary>
        /// Hidden from callers of this type so the display is changed only through QuantityText or
        /// QuantityValue.
        /// </summary>
        protected new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        public Quantity MaxQuantity
        {
            get { return maxQuantity; }
            set 
            {
                maxQuantity = value; 
            }
        }
        public bool IsCommitQuantity 
        {
            get { return isCommitQuantity; }
        }
        protected string QuantityText
        {
            get
            {
                return quantityText;
            }

            set
            {
                // Too-long input is dropped silently and the previous text stays.
                if (value.Length > MaxLength)
                    return;
                decimal number = 0;
                string decimalSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                if (value != "")
                {
                    // A lone separator typed into an empty field becomes "0" plus the separator,
                    // for example "0." where the separator is ".".
                    if (value == decimalSeparator)
                        value = value.Insert(0, "0");
                    int cnt = value.IndexOf(decimalSeparator);
                    // A second separator, as in "1.2.", is refused.
                    if ((cnt != -1) &&
                        (value.IndexOf(decimalSeparator, cnt + 1) != -1))
                        return;
                    // This allows at most three fractional digits: in "1.234" the separator is at
                    // index 1 and 5 - 1 = 4 passes, while "1.2345" gives 5 and is refused.
                    if ((cnt != -1) && (value.Length - cnt > 4))
                        return;

                    int pos = cnt == -1 ? value.Length : cnt;
                    // uint.MaxValue has 10 digits, so an integer part with 7 or more digits is
                    // refused and at most 6 digits are kept.
                    if (uint.MaxValue.ToString().Length - 3 <= pos)
                        return;

                    if (!Quantity.IsCorrectDecimalString(value, QuantityValue.Type, QuantityValue.PartialType))
                        return;


         
                    // Convert.ToDecimal parses with the current culture, which matches the
                    // separator inserted by AddSymbol.
                    number = Convert.ToDecimal(value);
                    Quantity newQuantity;

                    if (Quantity.IsCorrect(number, this.QuantityValue.Type, this.QuantityValue.PartialType))
                    {
                        newQuantity = new Quantity(number, QuantityValue.Type,QuantityValue.PartialType);
                        // A value above a non-zero maximum leaves text and value unchanged but
                        // marks the entry as not committable.
                        if (maxQuantity.Amount != 0 && newQuantity > maxQuantity)
                        {
                            isCommitQuantity = false;
                            return;
                        }
                        else
                        { 
                            quantityText = value;
                            Text = value;
                            quantityValue = newQuantity;
                            isCommitQuantity = true;
                        }
                    }
                    else
                    {
                        // The text is still shown so typing can go on, but quantityValue keeps its
                        // previous amount.
                        quantityText = value;
                        Text = value;
                        isCommitQuantity = false;
                    }
                }
                else
                {
                    // Clearing resets the value to zero while keeping the current Type and
                    // PartialType.
                    quantityValue = new Quantity(0, QuantityValue.Type, QuantityValue.PartialType);
                    isCommitQuantity = true;
                    quantityText = value;
                    Text = value;
                }
            }

        }
        public Quantity QuantityValue
        {
            get
            {
                return quantityValue;
            }
            set
            {
                quantityValue = value;
                Text = quantityValue.ToString();
                quantityText = "";
            }
        }
        public virtual void AddString(string message, bool clearText)
        {
            // Emptying quantityText first makes the message replace the current input instead of
            // being added to it.
            if (clearText)
                quantityText = "";

            foreach (char c in message)            
                AddSymbol(c);

            // Emptying again after the loop makes the next typed key start a new number while Text
            // keeps showing this one.
            if (clearText)
                quantityText = "";
        }

        public virtual void AddString(string message)
        {
            AddString(message, false);
        }

        public virtual void AddSymbol(char symbol)
        {
            if (Char.IsNumber(symbol))
                QuantityText += symbol;
            else
                if ((symbol == ',') || (symbol == '.'))
                    QuantityText += Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                else
                    switch ((Keys)symbol)
                    {
                        case Keys.Back:
                            if (QuantityText.Length > 0)
                                QuantityText = QuantityText.Substring(0, QuantityText.Length - 1);
                            break;

                        case Keys.Escape:
                            if (UseClearEscape)
                            QuantityText = "";
                            break;
                    }



        }
    }
}
