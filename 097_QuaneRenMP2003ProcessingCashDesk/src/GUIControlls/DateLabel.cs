using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls
{
	// <summary>
	// Надпись для ввода даты
	// </summary>
	public class DateLabel : Label
	{
		// <summary>
		// признак необходимости очистки по Esc
		// </summary>
		protected bool useClearEscape = true;
		// <summary>
		// признак возможности coxранения даты 
		// </summary>
		protected bool isCommitDate = true;
		// <summary>
		// вводимый текст даты
		// </summary>
		protected string dateText = "";
		// <summary>
		// дата
		// </summary>
		protected DateTime dateValue = DateTime.Now;

		public DateLabel()
		{
			BackColor = System.Drawing.Color.White;
			BorderStyle = BorderStyle.FixedSingle;
			TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			DateValue = DateTime.Now;
		}
		// <summary>
		// признак необходимости очищения по Esc
		// </summary>
		[DefaultValue(true)]
		public bool UseClearEscape
		{
			get
			{
				return useClearEscape;
			}
			set
			{
				useClearEscape = value;
			}
		}
		// <summary>
		// Текст
		// </summary>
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

		// <summary>
		// Можно зафиксировать дату
		// </summary>
		public bool IsCommitDate
		{
			get
			{
				return isCommitDate;
			}
		}
		// <summary>
		// Текст даты, вводимый для фиксации
		// </summary>
		protected string DateText
		{
			get
			{
				return dateText;
			}
			set
			{
				// Input longer than eight digits (ddMMyyyy) is ignored, so the last accepted text
				// stays.
				if (value.Length > 8)
					return;
				// Any accepted edit marks the date as uncommitted; only a full valid eight-digit
				// date, through DateValue, sets it back.
				isCommitDate = false;
				switch (value.Length)
				{
					case 1:
						// Each prefix length is checked as it grows: first day digit 0-3, day at
						// most 31, first month digit 0-1, month at most 12. A rejected key leaves
						// the text unchanged.
						if (int.Parse(value) > 3)
							return;
						break;
					case 2:
						if (int.Parse(value) > 31)
							return;
						break;
					case 3:
						if (int.Parse(value.Substring(2, 1)) > 1)
							return;
						break;
					case 4:
						if (int.Parse(value.Substring(2, 2)) > 12)
							return;
						break;
					case 5:
						// A year starting with 0 is taken as a short year: "01010" becomes
						// "0101200", so typing "010109" yields 01.01.2009.
						if (int.Parse(value.Substring(4, 1)) == 0)
							value = value.Insert(4, "20");
						break;
				}
				if (value.Length == 8)
				{
					try
					{
						// Dates that pass the prefix checks but do not exist, such as 31.02, fail
						// here and the eighth digit is dropped.
						DateValue = DateTime.ParseExact(value, "ddMMyyyy", null);
					}
					catch (FormatException)
					{
						return;
					}
				}
				// DateValue clears dateText, so on eight digits this puts the raw digits back and
				// the display shows them with dots.
				dateText = value;
				Text = value;
				// Dots are added for display only; dateText keeps digits alone, e.g. "0101" shows
				// as "01.01".
				if (Text.Length >= 2)
					Text = Text.Insert(2, ".");
				if (Text.Length >= 5)
					Text = Text.Insert(5, ".");
			}
		}
		// <summary>
		// Дата
		// </summary>
		public DateTime DateValue
		{
			get
			{
				return dateValue;
			}
			set
			{
				isCommitDate = true;
				dateValue = value;
				Text = dateValue.ToString("dd.MM.yyyy");
				dateText = "";
			}
		}
		// <summary>
		// Устанoвить дату 
		// </summary>
		// <param name="data">дата</param>
		public virtual void SetDate(string data)
		{
			// Resets partial input so the string is typed in from the start.
			dateText = "";
			AddString(data);
		}
		// <summary>
		// Добавить текст
		// </summary>
		// <param name="message">текст</param>
		public virtual void AddString(string message)
		{
			foreach (char l in message)
			{
				AddSymbol(l);
			}
		}
		// <summary>
		// Добавить символ
		// </summary>
		// <param name="symbol">цифра</param>
		public virtual void AddSymbol(char symbol)
		{
			if (Char.IsNumber(symbol))
			{
				// Goes through the DateText setter so every digit is checked; a rejected digit is
				// silently lost.
				DateText += symbol.ToString();
				return;
			}
			switch (symbol)
			{
				case (char)Keys.Escape:
					if (UseClearEscape)
						DateText = "";
					break;
				// Removing a digit re-runs the prefix checks on the shorter text.
				case (char)Keys.Back:
					// BackSpace
					if (DateText.Length > 0)
						DateText = DateText.Substring(0, DateText.Length - 1);
					break;
			}
		}
	}
}
