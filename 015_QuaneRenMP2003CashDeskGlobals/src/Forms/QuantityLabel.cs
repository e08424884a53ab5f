using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.CashDesk.Globals.Forms
{
	/// <summary>
	/// Статус-бар отображающий количество товара. Кроме того добавлен ряд дополнительных свойств и полей, предназначенных
	/// для удобного метода ввода с клавиатуры стринговых символов в объект.
	/// </summary>
	public class QuantityLabel : System.Windows.Forms.Label
	{
		public QuantityLabel()
		{
			BackColor = Color.White;
			BorderStyle = BorderStyle.FixedSingle;
			TextAlign = ContentAlignment.MiddleLeft;
			// The unit type and partial type chosen here carry over to every later edit, since the
			// QuantityText setter reuses them.
			QuantityValue = new Quantity(0, Quantity.QuantityTypes.Unit);
		}

		/// <summary>
		/// Использовать ли возможность очистки поля ввода путём нажатия на ECS.
		/// </summary>
		protected bool useClearEscape = true;

		[DefaultValue(true)]
		public bool UseClearEscape
		{
			get { return useClearEscape; }
			set { useClearEscape = value; }
		}

		/// <summary>
		/// Максимальная длина вводимого значения количества.
		/// </summary>
		protected uint maxLength = 100;

		[DefaultValue(100)]
		public uint MaxLength
		{
			get { return maxLength; }
			set { maxLength = value; }
		}

		protected string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}


		/// <summary>
		/// Стринг, последовательно содержащий символы введённые с клавиатуры. Представляет количество товара на случай
		/// если ввод содержит сложные для нормальной интерпретации символы. Т.е. данное свойство хранит вводимое количество
		/// на случай если мы его не можем перевести в дробное по типу, чтобы не потерять его до его окончательного ввода.
		/// Позже окончательно введённое количество необходимо присвоить свойству quantityValue.
		/// </summary>
		protected string quantityText = "";

		/// <summary>
		/// Представляет максимально возможное значение вводимого количества.
		/// </summary>
		protected Quantity maxQuantity = new Quantity(0, Quantity.QuantityTypes.Unit);

		public Quantity MaxQuantity
		{
			get { return maxQuantity; }
			set { maxQuantity = value; }
		}


		/// <summary>
		/// Если true, то в данный момент введённая строка является корректным значением. Введённое число*
		/// готово переопределить текущее.
		/// </summary>
		protected bool isCommitQuantity = true;

		/// <summary>
		/// False while the shown text is over MaxQuantity or not yet a valid quantity, so the input
		/// must not be confirmed.
		/// </summary>
		public bool IsCommitQuantity
		{
			get { return isCommitQuantity; }
		}


		/// <summary>
		/// Для ограничения длины вводимого значения. (AddSymbol)
		/// </summary>
		protected string QuantityText
		{
			get{return quantityText;}
			set
			{
				// A rejected value is dropped silently and the last accepted text stays, so an
				// invalid keystroke has no effect.
				if(value.Length > MaxLength)//ограничение по длине вводимого значения
					return;

				decimal testCorrect = 0;
				string sep = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
				if(value!="")
				{
					// A lone separator gets a leading zero so it can be parsed, e.g. "," becomes
					// "0,".
					if(value==sep)
						value = value.Insert(0, "0");
					int sepPos = value.IndexOf(sep);//позиция разделителя
					if(sepPos!=-1 && value.IndexOf(sep, sepPos+1)!=-1)//более одного разделителя
						return;
					// Allows at most three fractional digits: "1,234" gives 5 - 1 = 4 and passes,
					// "1,2345" gives 5 and is rejected.
					if(sepPos != -1 && value.Length-sepPos > 4)//слишком много цифр после разделителя
						return;
					int realLength;//длина целой части
					if(sepPos==-1)
						realLength = value.Length;
					else
						realLength = sepPos;
					// uint.MaxValue has 10 digits, so the integer part may have at most 6.
					if(uint.MaxValue.ToString().Length - 3 <= realLength)//слишком длинная целая часть
						return;

					if(!Quantity.IsCorrectDecimalString(value, QuantityValue.Type, QuantityValue.PartialType))
						return;

					testCorrect = Convert.ToDecimal(value);
					Quantity testQuantity;
					if(Quantity.IsCorrect(testCorrect, QuantityValue.Type, QuantityValue.PartialType))
					{
						testQuantity = new Quantity(testCorrect, QuantityValue.Type, QuantityValue.PartialType);
						// A zero MaxQuantity means no upper limit.
						if(maxQuantity.Amount!=0 && testQuantity>maxQuantity)
						{
							isCommitQuantity = false;
							return;
						}
						// Fields are set directly because the QuantityValue setter would clear
						// quantityText and break further typing.
						quantityText = value;
						Text = value;
						quantityValue = testQuantity;
						isCommitQuantity = true;
					}
					else//если вводимое значние ещё не корректно - то мы его проверяем только для того, чтобы проверить
					//обязательно корректно переводимое в курс число, т.е. чтобы оно было целым. Если же оно не переводимо
					//по курсу, но оно целое - его проверка закончена - мы его должны отобразить на экране, но функции
					//QuantityValue не дадим его значение, а оно подтвердить ввод (Enter) не сможет пока Quantity не станет корректным.
					{
						// Shown but not stored: quantityValue keeps its previous value until the
						// text becomes a valid quantity.
						quantityText = value;
						Text = value;
						isCommitQuantity = false;
						return;
					}
				}
				else
				{
					// Empty input resets to zero of the current type and counts as confirmed.
					quantityValue = new Quantity(0m, QuantityValue.Type, QuantityValue.PartialType);
					isCommitQuantity = true;
					quantityText = value;
					Text = value;
				}
			}
		}


		/// <summary>
		/// Количество.
		/// </summary>
		protected Quantity quantityValue = new Quantity(0, Quantity.QuantityTypes.Unit);

		public Quantity QuantityValue
		{
			get{return quantityValue;}
			set
			{
				quantityValue = value;
				Text = quantityValue.ToString();
				// With quantityText empty, the next typed digit starts a new number instead of
				// extending the shown value.
				quantityText = "";//даже если оно неверно - на не важно - оно сбрасывается
			}
		}


		/// <summary>
		/// Небходимо учитывать, что если валидация по указанному типу не проходит - то значение введённое в текстовое
		/// поле может быть перезаписано любым символом (т.е. оно полностью сбрасывается).
		/// </summary>
		/// <param name="clearText">Уточняет, что до этого было введено некорректное число, которое необходимо от которого необходимо
		/// избавиться.</param>
		public virtual void AddString(string message, bool clearText)
		{
			if(clearText)
				quantityText = "";
			char symbol;
			foreach(char tmpSymbol in message)
			{
				symbol = tmpSymbol;
				AddSymbol(symbol);
			}
			// Cleared again so the next keystroke starts fresh while the label still shows the
			// result.
			if(clearText)
				quantityText = "";
		}


		public virtual void AddString(string message)
		{
			AddString(message, false);
		}


		/// <summary>
		/// Изменяет количество в соответствии с введённым символом.
		/// </summary>
		public virtual void AddSymbol(char symbol)
		{
			if(Char.IsNumber(symbol))
				QuantityText += symbol.ToString();
			else if(symbol==','||symbol=='.')
				QuantityText += Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;

			// Escape and backspace arrive as control characters whose codes equal Keys.Escape and
			// Keys.Back.
			switch((Keys)symbol)
			{
				case Keys.Escape:
					if(UseClearEscape)
					{
						QuantityText = "";
						break;
					}
					break;
				case Keys.Back:
					if(QuantityText.Length>0)
					{
						QuantityText = QuantityText.Substring(0, QuantityText.Length-1);
					}
					break;
			}
		}
	}
}
