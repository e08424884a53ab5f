/*
 * A text entry label that keeps the real typed string apart from what it shows, so password input
 * can be shown as bullets. AddSymbol applies one key at a time: Escape clears the text, backspace
 * deletes the last character, and printable characters are appended. Appends are limited by
 * MaxLenght and, when IsNumeric is set, by a digit check. AddString feeds a whole string through
 * AddSymbol, so every character gets the same checks.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;


namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls
{
    public class StringLabel : Label
    {
        protected int maxLenght;
        protected bool isPasswordType = false;
        protected bool isNumeric = false;
        protected bool useClearEscape = true;
        /// <summary>
        /// The real value; base.Text may hold only bullets.
        /// </summary>
        protected string text = "";


        public StringLabel():base()
        {
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        }

        [DefaultValue(false)]
        public bool IsPasswordType
        {
            get
            {
                return isPasswordType;
            }
            set
            {
                isPasswordType = value;
            }
        }

        [DefaultValue(true)]
        public bool UseClearEscape
        {
            get { return useClearEscape; }
            set { useClearEscape = value; }
        }

        [DefaultValue(false)]
        public bool IsNumeric
        {
            get { return isNumeric; }
            set { isNumeric = value; }
        }      

        /// <summary>
        /// Hides Label.Text so reads return the real value. Changing IsPasswordType alone does not
        /// redraw; the display changes on the next assignment here.
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
                if (IsPasswordType)
                    base.Text = new string('•', string.IsNullOrEmpty(text) ? 0 : text.Length);
                else
                    base.Text = value;
            }
        }

        [DefaultValue(0)]
        public int MaxLenght 
        { 
            get
            {
                return maxLenght;
            }
            set
            {
                // Negative limits become 0, and 0 means no length limit.
                if (value < 0)
                    maxLenght = 0;
                else
                    maxLenght = value;
            }
        }


        public virtual void AddString(string message)
        {
            foreach (char c in message)
            {                
                this.AddSymbol(c);
            }
        }

        public virtual void AddSymbol(char symbol)
        {
            // Turns a null Text into an empty string so the length checks below cannot fail on
            // null.
            if (Text == null)
                Text = "";

            // At the limit only backspace and Escape are let through, so a full field can still be
            // shortened or cleared.
            if (MaxLenght > 0 && Text.Length >= MaxLenght && symbol != '\b' && symbol != (char)Keys.Escape)
                return;

            // Control characters other than Escape and backspace are ignored.
            if (Char.IsControl(symbol))
            {
                switch ((Keys)symbol)
                {
                    case Keys.Escape:
                        if (UseClearEscape)
                        Text = "";
                        break;
                    case Keys.Back:
                        if (Text.Length > 0)
                        {
                            Text = Text.Substring(0, Text.Length - 1);
                        }
                        break;
                }
            }
            else
                if (!isNumeric || Char.IsNumber(symbol))
                {
                    Text += symbol;
                }
        }

    }
}
