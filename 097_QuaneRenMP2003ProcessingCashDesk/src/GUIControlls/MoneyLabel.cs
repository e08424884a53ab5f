using System;
using System.Windows.Forms;
using System.ComponentModel;
using QuaneRen.Globals.Units;
using System.Threading;

namespace QuaneRen.MP2003.ProcessingCashDesk.CashDeskGUI.GUIControlls
{
	// <summary>
	// Класс  для отображения денег
	// </summary>
	public class MoneyLabel : Label
	{
		// <summary>
		// Нужно ли отображать название валюты
		// </summary>
		protected bool showCurrencyName;
		// <summary>
		// Признак необходимости очистки по Esc
		// </summary>
		protected bool useClearEscape = true;
		// <summary>
		// Текст денег
		// </summary>
		protected string moneyText = "";
		// <summary>
		// Значение денег
		// </summary>
		protected Money moneyValue = new Money(0);
		// <summary>
		// Максимальное значение денег
		// </summary>
		protected Money maxMoneyValue = new Money(0);

		public MoneyLabel()
		{
			BackColor = System.Drawing.Color.White;
			BorderStyle = BorderStyle.FixedSingle;
			TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			MoneyValue = new Money(0);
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
		// Текст значения денег
		// </summary>
		protected string MoneyText
		{
			get
			{
				return moneyText;
			}
			set
			{
				decimal res = 0;
				string decSeparator = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
				if (value != "")
				{
					// A lone separator becomes "0," so it converts to zero.
					if (value == decSeparator) value = value.Insert(0, "0");
					// Проверка корректности значения
					int indexDecSeparator = value.IndexOf(decSeparator);
					// A second separator is rejected and the text stays unchanged.
					if ((indexDecSeparator != -1) && (value.IndexOf(decSeparator, indexDecSeparator + 1) != -1))
						return;
					// Для дробной части всего 2 разряда
					if ((indexDecSeparator != -1) && (value.Length - indexDecSeparator > 3))
						return;
					int cnt = (indexDecSeparator == -1) ? value.Length : indexDecSeparator;
					// Integer digits are limited to those of Money.MaxValue minus its two fraction
					// digits and separator, so the multiply below cannot overflow.
					if (Money.MaxValue.ToString().Length - 3 < cnt)
						return;
					res = Convert.ToDecimal(value);
				}
				// Money holds hundredths: "12,5" becomes 1250.
				Money val = new Money(res * 100);
				// A zero maximum means no limit.
				if ((val > maxMoneyValue) && (maxMoneyValue != new Money(0)))
					return;
				// MoneyValue clears moneyText, so the text is restored after it.
				MoneyValue = val;
				moneyText = value;
			}
		}
		// <summary>
		// Нужно ли отображать название валюты
		// </summary>
		[DefaultValue(false), Description("Indicates whether to show currency name")]
		public bool ShowCurrencyName
		{
			get
			{
				return showCurrencyName;
			}
			set
			{
				showCurrencyName = value;
			}
		}
		// <summary>
		// Значение денег
		// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Money MoneyValue
		{
			get
			{
				return moneyValue;
			}
			set
			{
				if ((value > maxMoneyValue) && (maxMoneyValue != new Money(0)))
					return;

				moneyValue = value;
				if (ShowCurrencyName)
					Text = moneyValue.ToString("C");
				else
					Text = moneyValue.ToString("G");
				moneyText = "";
			}
		}
		// <summary>
		// Максимальное значение денег
		// </summary>
		public Money MaxMoneyValue
		{
			get
			{
				return maxMoneyValue;
			}
			set
			{
				maxMoneyValue = value;
			}
		}
		// <summary>
		// Добавить текст в денежное поле
		// </summary>
		// <param name="message"></param>
		public virtual void AddString(string message)
		{
			foreach (char l in message)
			{
				AddSymbol(l);
			}
		}
		// <summary>
		// Добавить символ в денежное поле
		// </summary>
		// <param name="symbol"></param>
		public virtual void AddSymbol(char symbol)
		{
			if (Char.IsNumber(symbol))
			{
				MoneyText += symbol.ToString();
				return;
			}
			// Both comma and point are taken as the current culture's decimal separator.
			if ((symbol == ',') || (symbol == '.'))
			{
				MoneyText += System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
				return;
			}
			switch (symbol)
			{
				case (char)Keys.Escape:
					if (UseClearEscape)
						MoneyValue = new Money(0);
					break;
				case (char)Keys.Back:
					// BackSpace
					if (MoneyText.Length > 0)
						MoneyText = MoneyText.Substring(0, MoneyText.Length - 1);
					break;
			}
		}
	}
}
