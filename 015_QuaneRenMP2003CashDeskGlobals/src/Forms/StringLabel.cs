using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuaneRen.MP2003.CashDesk.Globals.Forms
{
	/// <summary>
	/// Текстовый блок, заполняемый в результате нажатия кнопок.
	/// </summary>
	public class StringLabel : System.Windows.Forms.Label
	{
		protected int maxLenght       = 0;
		protected bool isPasswordType = false;
		protected bool isNumeric      = false;
		protected bool useClearEscape = true;
		
		protected string text         = "";
		
		/// <summary>
		/// Конструктор.
		/// </summary>
		public StringLabel()
		{
			BackColor            = Color.White;
			BorderStyle          = BorderStyle.FixedSingle;
			TextAlign            = ContentAlignment.MiddleLeft;
		}
		
		/// <summary>
		/// Использовать учет нажатия знаков, чтобы длина введенной строки не превышала заданной.
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
        public bool IsPasswordType
		{
			set
			{
				isPasswordType = value;
			}
			get
			{
				return isPasswordType;
			}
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
		/// Использовать ли учет ввода только цифровых кодов символов.
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool IsNumeric
		{
			set
			{
				isNumeric = value;
			}
			get
			{
				return isNumeric;
			}
		}

		public new string Text
		{
			set
			{
                text = value;
                // The password mode shows one bullet for each character, and Text still returns
                // the real text. Changing IsPasswordType does not redraw existing content until
                // Text is set again.
                base.Text
                     = (isPasswordType) ? new String( '•', ( String.IsNullOrEmpty(text) ) ? 0 : text.Length) : value;
			}
            get
			{
				return text;
			}
		}

		/// <summary>
		/// Максимальная длина текста.
		/// </summary>
		[System.ComponentModel.DefaultValue(0)]
		public int MaxLenght
		{
			set
			{
				maxLenght = value;
			}
			get
			{
				return maxLenght;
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
			// Once MaxLenght is reached, printable characters are dropped while control keys still
			// work, so Backspace and Escape can still edit. A value of 0 or less means no limit.
			if (MaxLenght > 0 && Text.Length >= MaxLenght && !Char.IsControl(symbol))
				return;
			
			if ( Char.IsControl(symbol) )
			{
				switch( (Keys) symbol )
				{
					case Keys.Escape:
						if (UseClearEscape)
							Text = "";
						break;
					case Keys.Back:
						if (Text.Length > 0)
							Text = Text.Substring(0, Text.Length-1);
						break;
				}
			}
			else
			{
				// In numeric mode, non-digit characters are silently ignored. Char.IsNumber also
				// accepts other Unicode numeric characters besides 0 to 9.
				if (!isNumeric || Char.IsNumber(symbol))
					Text += symbol.ToString();
			}
		}
	}
}
