using System;
using System.Windows.Forms;
using System.ComponentModel;
using QuaneRen.Globals.Units;
using System.Threading;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls
{
	// <summary>
	// Класс  для отображения скидок
	// </summary>
	public class PercentLabel : Label
	{
		// <summary>
		// Признак необходимости очистки по Esc
		// </summary>
		protected bool useClearEscape = true;
		// <summary>
		// Текст скидки
		// </summary>
		protected string percentText = "";
		// <summary>
		// Cкидка
		// </summary>
		protected Percent percentValue = new Percent(0);
		// <summary>
		// Максимальная скидка
		// </summary>
		protected Percent maxPercentValue = new Percent(0);

		public PercentLabel()
		{
			BackColor = System.Drawing.Color.White;
			BorderStyle = BorderStyle.FixedSingle;
			TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			PercentValue = new Percent(0);
		}
		// <summary>
		// Нужно ли очищать значение по нажатию на Esc
		// </summary>
		[System.ComponentModel.DefaultValue(true)]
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
		// Текст скидки
		// </summary>
		protected string PercentText
		{
			get
			{
				return percentText;
			}
			set
			{
				uint res = 0;
				string decSeparator = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
				if (value != "")
				{
					// A lone separator becomes "0," so it converts to zero.
					if (value == decSeparator) value = value.Insert(0, "0");
					// Проверка корректности значения
					int indexDecSeparator = value.IndexOf(decSeparator);
					if ((indexDecSeparator != -1) && (value.IndexOf(decSeparator, indexDecSeparator + 1) != -1))
						return;
					// Для дробной части всего 2 разряда
					if ((indexDecSeparator != -1) && (value.Length - indexDecSeparator > 3))							return;
					// Percent is stored in hundredths: "12,5" gives 1250.
					try
					{
						res = (uint)(Convert.ToDecimal(value) * 100);
					}
					catch (OverflowException)
					{
						return;
					}
					// Values above Percent.MaxValue are rejected before building the Percent.
					if (Percent.MaxValue < res)	return;
				}
				// A zero maximum means no limit.
				if ((new Percent(res) > maxPercentValue) && (maxPercentValue != new Percent(0)))
					return;
				// PercentValue clears percentText, so it is restored after.
				PercentValue = new Percent(res);
				percentText = value;
			}
		}
		// <summary>
		// Скидка
		// </summary>
		public Percent PercentValue
		{
			get
			{
				return percentValue;
			}
			set
			{
				if ((value > maxPercentValue) && (maxPercentValue != new Percent(0)))
					return;
				percentValue = value;
				Text = percentValue.ToString("D") + " %";
				percentText = "";
			}
		}
		// <summary>
		// Максимальная скидка
		// </summary>
		public Percent MaxPercentValue
		{
			get
			{
				return maxPercentValue;
			}
			set
			{
				maxPercentValue = value;
			}
		}
		// <summary>
		// Добавить текст 
		// </summary>
		public virtual void AddString(string message)
		{
			foreach (char l in message)
			{
				AddSymbol(l);
			}
		}
		// <summary>
		// Добавить символ в поле скидки
		// </summary>
		public virtual void AddSymbol(char symbol)
		{
			if (Char.IsNumber(symbol) || symbol.ToString() == Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator)
			{
				PercentText += symbol.ToString();
				return;
			}
			switch (symbol)
			{
				case (char)Keys.Escape:
					if (UseClearEscape)
						PercentValue = new Percent(0);
					break;
				case (char)Keys.Back:
					// BackSpace
					if (PercentText.Length > 0)
						PercentText = PercentText.Substring(0, PercentText.Length - 1);
					break;
			}
		}
	}
}
