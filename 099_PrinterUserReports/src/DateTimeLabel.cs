/*
 * Label that builds a date and time from typed digits and shows them as dd.MM.yyyy HH:mm while
 * they are typed. Digits arrive through AddSymbol or AddString and are appended to a raw digit
 * string. The DateText setter checks each new digit position and formats the partial input into
 * the label text. On the twelfth valid digit it parses the string and stores it through DateValue.
 * DateValue marks the date as committed, shows the full value and clears the raw digits, so the
 * next digit starts a new entry.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

#endregion

namespace PrinterUserReports
{
    /// <summary>
    /// Label Контрол для ввода/отображения даты.
    /// 
    /// </summary>
    internal sealed class DateTimeLabel: Label
    {
        private bool _useClearEscape = true;
        /// <summary>
        /// Reported through IsCommitDate; DateValue sets it and the DateText setter clears it.
        /// </summary>
        private bool _isCommitDate = true;
        /// <summary>
        /// Raw digits in ddMMyyyyHHmm order, without separators; empty after a commit.
        /// </summary>
        private string _dateText = "";
        private DateTime _dateValue = DateTime.Now;

        /// <summary>
        /// Использовать удаление введенной строки по клавише Escape.
        /// </summary>
        [DefaultValue(true)]
        public bool UseClearEscape
        {
            get { return _useClearEscape; }
            set { _useClearEscape = value; }
        }

        /// <summary>
        /// Используем приватное скрытие базового свойства Text, для контроля типа и значения.
        /// </summary>
        private new string Text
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

        /// <summary>
        /// Была ввелась дата.
        /// </summary>
        public bool IsCommitDate
        {
            get { return _isCommitDate; }
        }

        /// <summary>
        /// Строка введенных цифр даты.
        /// </summary>
        private string DateText
        {
            get
            {
                return _dateText;
            }
            set
            {
                // Input beyond the twelve digits of ddMMyyyyHHmm is ignored. Any shorter value
                // clears the commit flag before the checks run, even when a check then rejects it.
                if (value.Length > 12) return;

                _isCommitDate = false;
                // Each case checks only the newest digit position: day up to 31, month up to 12,
                // hour up to 23, minute up to 59. A rejected value leaves the previous digits and
                // text in place. Year digits (lengths 6 to 8) are not checked.
                switch (value.Length)
                {
                    case 1:
                        if (Int32.Parse(value) > 3) return;
                        break;
                    case 2:
                        if (Int32.Parse(value) > 31) return;
                        break;
                    case 3:
                        if (Int32.Parse(value.Substring(2, 1)) > 1) return;
                        break;
                    case 4:
                        if (Int32.Parse(value.Substring(2, 2)) > 12) return;
                        break;
                    case 5:
                        // A first year digit of 0 or 1 is taken as a year in the 2000s. For
                        // example 15031 becomes 1503201, so only the last two year digits are
                        // typed.
                        if ((Int32.Parse(value.Substring(4, 1)) == 0) || (Int32.Parse(value.Substring(4, 1)) == 1))
                            value = value.Insert(4, "20");
                        break;
                    case 9:
                        if (Int32.Parse(value.Substring(8, 1)) > 2) return;
                        break;
                    case 10:
                        if (Int32.Parse(value.Substring(8, 2)) > 23) return;
                        break;
                    case 11:
                        if (Int32.Parse(value.Substring(10, 1)) > 5) return;
                        break;
                    case 12:
                        if (Int32.Parse(value.Substring(10, 2)) > 59) return;
                        break;
                }
                
                // Twelve digits are parsed with the current culture. A valid date is committed
                // through DateValue. An impossible one such as 310220241200 throws
                // FormatException, and the last digit is dropped.
                if (value.Length == 12)
                {
                    try
                    {
                        DateValue = DateTime.ParseExact(value, "ddMMyyyyHHmm", null);
                        return;
                    }
                    catch (FormatException)
                    {
                        return;
                    }
                }

                _dateText = value;

                // Separators are inserted as the length grows. For example 150320241 becomes
                // 15.03.2024 1, and 15032024143 becomes 15.03.2024 14:3.
                Text = value;

                if (Text.Length >= 2)
                {
                    Text = Text.Insert(2, ".");
                }

                if (Text.Length < 5) return;
                Text = Text.Insert(5, ".");

                if (Text.Length < 10) return;
                Text = Text.Insert(10, " ");

                if (Text.Length < 13) return;
                Text = Text.Insert(13, ":");
            }
        }

        /// <summary>
        /// Значение даты.
        /// </summary>
        public DateTime DateValue
        {
            get
            {
                return _dateValue;
            }
            set
            {
                // Clearing the raw digits means a following digit starts a fresh entry rather than
                // extending the shown date, and Backspace then has nothing to remove.
                _isCommitDate = true;
                _dateValue = value;
                Text = _dateValue.ToString("dd.MM.yyyy HH:mm");
                _dateText = "";
            }
        }

        public DateTimeLabel()
        {
            BackColor = Color.White;
            BorderStyle = BorderStyle.FixedSingle;
            TextAlign = ContentAlignment.MiddleLeft;
            // Starts with the current time, already committed.
            DateValue = DateTime.Now;
        }

        /// <summary>
        /// Метод обработки строки как последовательность добавления символов.
        /// </summary>
        /// <param name="message"></param>
        public void AddString(string message)
        {
            foreach (char symbol in message)
            {
                AddSymbol(symbol);
            }
        }

        /// <summary>
        /// Метод обработки ввода словла.
        /// </summary>
        /// <param name="symbol">Символ клавиатуры.</param>
        public void AddSymbol(char symbol)
        {
            // Digits go through DateText, which may reject them. Other characters are read as key
            // codes, and only Backspace and Escape have an effect.
            if (Char.IsNumber(symbol))
            {
                DateText += symbol.ToString(CultureInfo.CurrentCulture);
                return;
            }
            switch ((Keys)symbol)
            {
                case Keys.Back:
                    if (DateText.Length > 0)
                        DateText = DateText.Substring(0, DateText.Length - 1);
                    break;
                // Escape leaves an empty, uncommitted label, unless UseClearEscape is off.
                case Keys.Escape:
                    if (UseClearEscape)
                        DateText = "";
                    break;
            }
        }
    }
}
