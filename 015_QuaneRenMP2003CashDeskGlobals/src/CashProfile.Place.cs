using System;
using System.Drawing;
using System.Drawing.Design;
using System.IO;

using QuaneRen.MP2003.CashDesk.Globals.Exceptions;

namespace QuaneRen.MP2003.CashDesk.Globals {
	/// <summary>
	/// CashProfile описывает а класс для работы с настройками кассового модуля
	/// </summary>
	public sealed partial class CashProfile {
		/// <summary>
		/// Описывает класс для работы с структурой столов
		/// </summary>
		public partial class Place: object {
			#region Внутренние переменные класса

			/// <summary>
			/// Название
			/// </summary>
			private string name = "";
			/// <summary>
			/// Цвет шрифта
			/// </summary>
			private Color fontColor = Color.Black;
			/// <summary>
			/// Цвет стола
			/// </summary>
			private Color color = Color.Transparent;
			/// <summary>
			/// Цвет фона под шрифтом
			/// </summary>
			private Color fontBackColor = Color.Transparent;

			#endregion

			#region Enum-ы

			/// <summary>
			/// Стиль отображения столиков
			/// </summary>
			public enum PlaceViewType {
				/// <summary>
				/// Используется квадратные столики
				/// </summary>
				Square = 1,
				/// <summary>
				/// Используем круглые столики
				/// </summary>
				Circle = 2
			}

			#endregion

			#region Конструкторы

			/// <summary>
			/// Создание экземпляр класса на основе строки из базы профилей
			/// </summary>
			/// <param name="placeRow">Строка в PLACES профиля</param>
			internal Place(CashProfileDataSet.PLACERow placeRow) {
				//Размер столика
				this.size = new Size(placeRow.PLACESIZEX, placeRow.PLACESIZEY);
				//Расположение столика
				this.location = new Point(placeRow.PLACEX, placeRow.PLACEY);
				//Имя столика
				this.name = placeRow.PLACENAME;
				//Номер столика
				this.placeNumber = placeRow.PLACEID;
				//Размер шрифта
				this.fontSize = placeRow.PLACEFONTSIZE;
				//Цвет шрифта
				if(!placeRow.IsPLACEFONTCOLORNull())
					this.fontColor = Color.FromArgb(placeRow.PLACEFONTCOLOR);
				else
					this.fontColor = Color.Black;
				//Цвет фона под шрифтом
				if(!placeRow.IsPLACEFONTBACKCOLORNull())
					this.fontBackColor = Color.FromArgb(placeRow.PLACEFONTBACKCOLOR);
				else
					this.fontBackColor = Color.Transparent;
				//Цвет столика
				if(!placeRow.IsPLACECOLORNull())
					this.color = Color.FromArgb(placeRow.PLACECOLOR);
				else
					this.color = Color.Transparent;
				//Тариффицируемость столика (?)
				if(!placeRow.IsPLACETARIFFNull()) {
					// A non-null tariff column is what marks the table as tariffed; the code
					// itself is taken as is, with no range check.
					this.tarifficationCode = placeRow.PLACETARIFF;
					this.isTariffication = true;
				} else {
					// A null tariff column clears both fields, so a code of 0 always pairs with
					// isTariffication false.
					this.tarifficationCode = 0;
					this.isTariffication = false;
				}
				//Формат отображения столика - при ошибочном значении - просто квадрат
				if(!Enum.IsDefined(typeof(CashProfile.Place.PlaceViewType), placeRow.PLACEVIEWTYPE)) {
					// Any stored value other than 1 or 2, including 0, falls back to a square
					// table instead of throwing.
					this.viewType = PlaceViewType.Square;
				} else {
					// The cast is reached only after Enum.IsDefined has confirmed the value, so
					// ViewType always holds a declared member.
					this.viewType = (CashProfile.Place.PlaceViewType)placeRow.PLACEVIEWTYPE;
				}
				//Изображение столика
				if(!placeRow.IsPLACEPICTURENull()) {
					// Image.FromStream keeps reading from its stream for the life of the image, so
					// the loaded image is copied into a separate Bitmap before the stream is
					// closed.
					MemoryStream streamMem = new MemoryStream(placeRow.PLACEPICTURE);
					// With a null picture column this field is never assigned and Picture returns
					// null.
					using(Image loadedImage = Image.FromStream(streamMem)) {
						this.picture = new Bitmap(loadedImage);
					}
					streamMem.Close();
				}
			}

			#endregion

			#region Свойства класса

			/// <summary>
			/// Получение формата отображения столика
			/// </summary>
			public PlaceViewType ViewType {
				get {
					return viewType;
				}
			}
			/// <summary>
			/// Получение размера столика
			/// </summary>
			public Size Size {
				get {
					return size;
				}
			}
			/// <summary>
			/// Получение изображения столика
			/// </summary>
			public Image Picture {
				get {
					return picture;
				}
			}
			/// <summary>
			/// Получение координат столика
			/// </summary>
			public Point Location {
				get {
					return location;
				}
			}
			/// <summary>
			/// Получение имени столика
			/// </summary>
			public string Name {
				get {
					return name;
				}
			}
			/// <summary>
			/// Получение номера столика
			/// </summary>
			public int PlaceNumber {
				get {
					return placeNumber;
				}
			}
			/// <summary>
			/// Получение цвета шрифта
			/// </summary>
			public Color FontColor {
				get {
					return fontColor;
				}
			}
			/// <summary>
			/// Получение цвета столика
			/// </summary>
			public Color Color {
				get {
					return color;
				}
			}
			/// <summary>
			/// Получение размера шрифта
			/// </summary>
			public int FontSize {
				get {
					return fontSize;
				}
			}
			/// <summary>
			/// Получение цвета фона шрифта
			/// </summary>
			public Color FontBackColor {
				get {
					return fontBackColor;
				}
			}

			#endregion

			/// <summary>
			/// Перегружаем для столиков - людям интереснее - номер столика или его имя
			/// </summary>
			/// <returns>Имя столика</returns>
			public override string ToString() {
				// Tables show by name in lists; an empty name shows as a blank entry.
				return Name;
			}
		}
	}
}
