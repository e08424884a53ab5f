using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using QuaneRen.Globals.Units;

namespace QuaneRen.MP2003.CashDesk.Globals.Forms {
	/// <summary>
	/// Представляет класс метки процента. 
	/// </summary>
	public class PercentLabel: System.Windows.Forms.Label {
		/// <summary>
		/// Использование кнопки ESC для очистки
		/// </summary>
		protected bool useClearEscape = true;
		/// <summary>
		/// Текст отцентами
		/// </summary>
		protected string percentText = "";
		/// <summary>
		/// Текущее отоброжаемое значение в виде процентов
		/// </summary>
		protected Percent percentValue = new Percent(0);
		/// <summary>
		/// Максимальное значение процентной ставки
		/// </summary>
		protected Percent maxPercentValue = new Percent(0);
		/// <summary>
		/// Создает объект типа <see cref="PercentLabel"/>.
		/// </summary>
		public PercentLabel() {
			BackColor = Color.White;
			BorderStyle = BorderStyle.FixedSingle;
			TextAlign = ContentAlignment.MiddleLeft;
			// Going through the setter also fills Text with the "0 %" display form.
			PercentValue = new Percent(0);
		}
		/// <summary>
		/// Использование кнопки ESC для очистки.
		/// </summary>
		[DefaultValue(true)]
		public bool UseClearEscape {
			get {
				return useClearEscape;
			}
			set {
				useClearEscape = value;
			}
		}
		/// <summary>
		/// Возвращает или задает текущий текст.
		/// </summary>
		protected new string Text {
			get {
				return base.Text;
			}
			set {
				base.Text = value;
			}
		}
		/// <summary>
		/// Текст процентной ставки.
		/// </summary>
		protected string PercentText {
			get {
				return percentText;
			}
			set {
				uint percentVal = 0;
				// The separator follows the current thread culture, so a comma or a dot is
				// accepted depending on locale.
				string dsep = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
				if(value != "") {
					//проверка на начальной десятичный разделитель - автocомплитация
					if(value == dsep)
						value = value.Insert(0, "0");

					// Input that would hold a second separator, or more than two fractional
					// digits, is dropped by returning without any change.
					int dsep_index = value.IndexOf(dsep);

					//в строке уже содержится разделитель
					if(dsep_index != -1 && value.IndexOf(dsep, dsep_index + 1) != -1)
						return;

					//разность между идексом разделителя в строке и её длиной больше 2 - двум цифрам после запятой
					if(dsep_index != -1 && value.Length - dsep_index > 3)
						return;

					// Two decimals are kept as hundredths: "12.5" gives 1250 and "7" gives 700.
					try {
						percentVal = Convert.ToUInt32(Convert.ToDecimal(value) * 100);
					} catch(OverflowException) {
						return;
					}
					if(Percent.MaxValue < percentVal)
						return;
				}

				// A maximum of 0 means no limit; otherwise a value above it leaves the previous
				// text unchanged.
				if((new Percent(percentVal)) > maxPercentValue && maxPercentValue != new Percent(0))
					return;

				// The PercentValue setter clears percentText, so percentText is assigned only
				// after it.
				PercentValue = new Percent(percentVal);
				percentText = value;
			}
		}
		/// <summary>
		/// Возвращает или задает текущее значение в виде процентов.
		/// </summary>
		public Percent PercentValue {
			get {
				return percentValue;
			}
			set {
				if(value > maxPercentValue && maxPercentValue != new Percent(0))
					return;

				percentValue = value;

				// Text always shows the formatted value, not the raw typed digits.
				Text = percentValue.ToString("D") + " %";
				percentText = "";
			}
		}
		/// <summary>
		/// Возвращает или задает максимальное значение в виде процентов.
		/// </summary>
		public Percent MaxPercentValue {
			get {
				return maxPercentValue;
			}
			set {
				maxPercentValue = value;
			}
		}
		/// <summary>
		/// Применяет все символы строки по нажатию.
		/// </summary>
		/// <param name="message">Строка.</param>
		public virtual void AddString(string message) {
			foreach(char symbol in message)
				AddSymbol(symbol);
		}
		/// <summary>
		/// Применяет символ по нажатию.
		/// </summary>
		/// <param name="symbol">Новый символ.</param>
		public virtual void AddSymbol(char symbol) {
			if(Char.IsNumber(symbol)) {
				// Char.IsNumber also accepts non-ASCII digits, which then go through
				// Convert.ToDecimal.
				PercentText += symbol.ToString();
			} else if(symbol.ToString() == System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator) {
				PercentText += symbol.ToString();
			} else {
				switch((int)symbol) {
					// Backspace and Escape arrive as their character codes, which match the Keys
					// values for those keys.
					case (int)Keys.Back:
						if(PercentText.Length > 0) {
							PercentText = PercentText.Substring(0, PercentText.Length - 1);
						}
						break;
					case (int)Keys.Escape:
						if(UseClearEscape)
							PercentValue = new Percent(0);
						break;
				}
			}
		}
	}
}
