/*
 * A label that builds a date from digits typed one at a time in day, month, year order. AddSymbol
 * turns digits, Escape and Backspace into a new DateText. The DateText setter checks each partial
 * string by its length, inserts the dots for display, and parses the date once it has eight
 * digits. DateValue holds the last committed date. IsCommitDate is false while digits are still
 * being entered.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuaneRen.MP2003.CashDesk.Globals.Forms
{
	/// <summary>
	/// Текстовый блок заполняемый по аналогии с полем ввода даты.
	/// </summary>
	public class DateLabel : System.Windows.Forms.Label
	{
		protected bool useClearEscape       = true;

		/// <summary>
		/// True right after DateValue is set. Any DateText assignment that passes the length check
		/// sets it to false.
		/// </summary>
		protected bool isCommitDate         = true;
		protected string dateText           = "";
		protected DateTime dateValue        = DateTime.Now;
		
		/// <summary>
		/// Конструктор.
		/// </summary>
		public DateLabel()
		{
			BackColor            = Color.White;
			BorderStyle          = BorderStyle.FixedSingle;
			TextAlign            = ContentAlignment.MiddleLeft;
			
			DateValue            = DateTime.Now;
		}
		
		/// <summary>
		/// Использовать ли кнопку (Escape) для удаления всех введенных символом.
		/// </summary>
		[System.ComponentModel.DefaultValue(true)]
		public bool UseClearEscape
		{
			set
			{
				useClearEscape = value;
			}
			get
			{
				return useClearEscape;
			}
		}
		
		/// <summary>
		/// Перекрыт для недопущения прямой записи при десериализации.
		/// </summary>
		protected new string Text
		{
			set
			{
				base.Text = value;
			}
			get
			{
				return base.Text;
			}
		}
		
		public bool IsCommitDate
		{
			get
			{
				return isCommitDate;
			}
		}
		protected string DateText
		{
			get
			{
				return dateText;
			}
			set
			{
				// A ninth digit is dropped before the commit flag is touched, so a full
				// eight-digit entry stays committed.
				if (value.Length > 8)
					return;
				
				isCommitDate = false;
				
				// Each prefix is checked by its length. For example, "4" is rejected because a day
				// cannot start above 3, "35" is rejected, the third digit (month tens) must be 0
				// or 1, and "0113" is rejected because 13 is above 12.
				switch (value.Length)
				{
					case 1:
						if (int.Parse(value) > 3)
							return;
						break;
					case 2:
						if (int.Parse(value)>31)
							return;
						break;
					case 3:
						if (int.Parse(value.Substring(2,1)) > 1)
							return;
						break;
					case 4:
						if (int.Parse(value.Substring(2,2)) > 12)
							return;
						break;
					case 5:
						// A year that starts with 0 is expanded with "20". For example, "01030"
						// becomes "0103200", so one more digit gives year 2005.
						if (int.Parse(value.Substring(4,1)) == 0)
							value= value.Insert(4, "20");
						break;
				}

				if (value.Length == 8)
				{
					try
					{
						// Setting DateValue clears dateText, but the lines after this put the
						// eight digits back. Backspace can then still edit the committed date.
						DateValue = DateTime.ParseExact(value, "ddMMyyyy", null);
                    }
					catch (FormatException)
					{
						// A date that is well formed but does not exist, such as "31022020", is
						// dropped and the previous seven digits stay.
						return;
					}
				}

				dateText = value;
            	base.Text = value;
            	// Dots are inserted after the day and after the month. For example, "0103" is
            	// shown as "01.03.".
            	if (Text.Length >= 2)
            		Text = Text.Insert(2, ".");
            	if (Text.Length >= 5)
            		Text = Text.Insert(5, ".");
			}
		}
		
		public DateTime DateValue
		{
			set
			{
				isCommitDate = true;
				
				dateValue = value;
            	// Clearing dateText makes the next digit start a new date rather than extend the
            	// shown one.
            	Text = dateValue.ToString("dd.MM.yyyy");
            	dateText = "";
			}
			get
			{
				return dateValue;
			}
		}
		
		/// <summary>
		/// Добавляет строку в поле.
		/// </summary>
		/// <param name="message"></param>
		public virtual void AddString(string message)
		{
			foreach (char symbol in message)
				AddSymbol(symbol);
		}
		
		/// <summary>
		/// Добавляет символ в поле.
		/// </summary>
		/// <param name="symbol">Добавляемый символ.</param>
		public virtual void AddSymbol(char symbol)
		{
			if (Char.IsNumber(symbol))
			{
				DateText += symbol.ToString();
			}
			else
			{
				// Escape and Backspace arrive as their character codes (27 and 8). Every other
				// non-digit is ignored.
				switch( (Keys) symbol )
				{
					case Keys.Escape:
                        if (UseClearEscape)
                            DateText = "";
						break;
					case Keys.Back:
						if (DateText.Length > 0)
                            DateText = DateText.Substring(0, DateText.Length-1);
						break;
				}
			}
		}
	}
}
