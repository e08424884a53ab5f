/*
 * Turns keystrokes into a money amount shown on a label. AddString feeds each character to
 * AddSymbol. Digits and decimal separators are appended to a typed buffer through the MoneyText
 * setter, which checks the buffer, scales it by 100 into a Money and updates the display. A value
 * above a non-zero MaxMoneyValue is refused. Setting MoneyValue directly shows the formatted
 * amount and empties the buffer, so the next typing starts fresh.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using QuaneRen.MP2003.Globals.CashDesk;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.CashDesk.Globals.Forms
{
	#region MoneyLabel
	
	public class MoneyLabel : Label
	{

		protected bool useClearEscape = true; 
		[DefaultValue(true)] 
		public bool UseClearEscape { 
			get { return useClearEscape; } 
			set { useClearEscape = value; } 
		} 

		protected bool showCurrencyName = true; 
		[DefaultValue(true)] 
		public bool ShowCurrencyName { 
			get { return showCurrencyName; } 
			set { showCurrencyName = value; } 
		} 		

		/// <summary>
		/// Hidden from outside callers, so the shown text changes only through MoneyValue or typed
		/// symbols.
		/// </summary>
		protected new string Text 
		{ 
			get { return base.Text; } 
			set { base.Text = value; } 
		} 

		protected string moneyText = ""; 

		protected string MoneyText 
		{ 
			get { return moneyText; } 
			set 
			{ 
				decimal sumInDecimal = 0; 
				string decimalSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator; 
				// Any rejected check returns early, so moneyText keeps its last valid string and
				// the new character is simply dropped.
				if (value != "") 
				{ 
					// A lone separator becomes a leading zero plus the separator before parsing.
					if (value == decimalSeparator) 
					{ 
						value = value.Insert(0, "0"); 
					} 
					int separator = value.IndexOf(decimalSeparator); 
					if (value.IndexOf(decimalSeparator, separator + 1) != -1) 
					{ 
						return; 
					} 
					// Allows at most two digits after the separator: in "12.345" the separator is
					// at 2 and 6 - 2 = 4 > 3, so it is rejected.
					if (separator != -1 && value.Length - separator > 3) 
					{ 
						return; 
					} 
					int length; 
					if (separator == -1) 
					{ 
						length = value.Length; 
					} 
					else 
					{ 
						length = separator; 
					} 
					if (Money.MaxValue.ToString().Length - 2 < length) 
					{ 
						return; 
					} 
					sumInDecimal = Convert.ToDecimal(value); 
				} 

				// For example, "12.5" becomes new Money(1250).
				Money tempMoneyValue = new Money((sumInDecimal * 100)); 

				// A MaxMoneyValue of zero means no limit.
				if (tempMoneyValue > maxMoneyValue && maxMoneyValue != new Money(0)) 
				{ 
					return; 
				} 

				if (Money.RoundSumma != 0) 
				{ 
					SetMoneyValue(tempMoneyValue); 
					// In this branch the fractional part is cut from the display when the
					// floating-point parameter is set.
					Text = sumInDecimal.ToString("N"); 
					if (CashProfile.GetUniqueInstance().Parameters[CashPvg.SetFloatingPointForSum]) 
					{ 
						int pos = Text.LastIndexOf(Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator); 
						if (pos != -1) 
						{ 
							Text = Text.Remove(pos, Text.Length - pos); 
						} 
					} 
					if (ShowCurrencyName) 
					{ 
						Text = Text + " " + Money.CurrencyName; 
					} 
				} 
				else 
				{ 
					// The MoneyValue setter empties moneyText, so the assignment below must come
					// after it to keep the typed buffer.
					MoneyValue = tempMoneyValue;
				} 
				moneyText = value; 
			} 
		} 

		protected Money moneyValue = new Money(0); 

		public Money MoneyValue 
		{ 
			get { return moneyValue; } 
			set 
			{ 
				SetMoneyValue(value); 
				if (ShowCurrencyName) 
				{ 
					Text = moneyValue.ToString("C"); 
				} 
				else 
				{ 
					Text = moneyValue.ToString(); 
				} 
				moneyText = ""; 
			} 
		} 

		protected Money maxMoneyValue = new Money(0); 

		public Money MaxMoneyValue 
		{ 
			get { return maxMoneyValue; } 
			set { maxMoneyValue = value; } 
		} 

		private void SetMoneyValue(Money sum) 
		{ 
			// An over-limit sum is ignored silently and the old value stays.
			if (sum > maxMoneyValue && maxMoneyValue != new Money(0)) 
			{ 
				return; 
			} 
			moneyValue = sum; 
		} 

		public MoneyLabel() 
		{ 
			this.BackColor = Color.White; 
			BorderStyle = BorderStyle.FixedSingle; 
			TextAlign = ContentAlignment.MiddleLeft; 
			// Starts with zero shown and an empty buffer.
			MoneyValue = new Money(0); 
		}

		public virtual void AddString(string message)
		{
			foreach(char symbol in message)
			{
				AddSymbol(symbol);
			}
		} 

		public virtual void AddSymbol(char symbol) 
		{ 
			if (Char.IsNumber(symbol)) 
			{ 
				MoneyText = MoneyText + symbol.ToString(); 
			} 
			else 
			{ 
				if (symbol == ',' || symbol == '.') 
				{ 
					// Either ',' or '.' is appended as the current culture's separator, but only
					// when the floating-point parameter is off.
					if (!CashProfile.GetUniqueInstance().Parameters[CashPvg.SetFloatingPointForSum]) 
					{ 
						MoneyText = MoneyText + Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator; 
					} 
				} 
				else 
				{ 
					// The char codes of Escape (27) and Backspace (8) match these Keys values.
					switch((Keys)symbol) 
					{ 
						case Keys.Escape: 
							if (UseClearEscape) 
							{ 
								MoneyValue = new Money(0); 
							} 
							break; 
						case Keys.Back: 
							if (MoneyText.Length > 0) 
							{ 
								// The shortened buffer is checked again by the setter, and an
								// empty buffer gives zero.
								MoneyText = MoneyText.Substring(0, MoneyText.Length - 1); 
							} 
							break; 
						default: 
							break; 
					} 
				} 
			} 
		} 
	}

	#endregion
}
