using System;
using QuaneRen.Globals.PrintService;
using QuaneRen.Globals.TemplatePrintInfo;

namespace QuaneRen.Globals.PrintService.Templates.Cheque.Positions
{
    /// <summary>
    /// Базовый класс позиций чека заказа или скидки.
    /// </summary>
    [Serializable]
    public abstract class ChequeBaseReceiptPosition : ChequeBaseStringPosition
    {
        #region Private Members

        private bool printPrice;

        private bool printWorth;

        private int quantityLength;

        private int priceLength;

        private int worthLength;

        private bool simplePosition;

        #endregion

        #region Protected Members

        /// <summary>
        /// При переопределении в базовом классе получает строку, содержащую наименование.
        /// </summary>
        protected abstract string NameString { get; }

        /// <summary>
        /// При переопределении в базовом классе получает строку, содержащую цену.
        /// </summary>
        protected abstract string PriceName { get; }

        /// <summary>
        /// При переопределении в базовом классе получает строку, содержащую количество.
        /// </summary>
        protected abstract string QuantityName { get; }

        /// <summary>
        /// При переопределении в базовом классе получает строку, содержащую стоимость.
        /// </summary>
        protected abstract string WorthName { get; }

        #endregion

        #region Контруктор

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="ChequeBaseReceiptPosition"/>.
        /// </summary>
        public ChequeBaseReceiptPosition()
        {
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="ChequeBaseReceiptPosition"/>.
        /// </summary>
        public ChequeBaseReceiptPosition(String groupName)
            : base(groupName)
        {
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Выравнивает колонку строки
        /// </summary>
        /// <param name="str">Исходная строка</param>
        /// <param name="maxLength">Длина колонки</param>
        /// <param name="alignLeft">Выравнивание влево</param>
        protected String NormalizeString(String str, Int32 maxLength, Boolean alignLeft)
        {
            // A fixed-width column: longer text is cut to maxLength, shorter text is padded with
            // spaces on the right (left-aligned) or the left (right-aligned). The result is always
            // exactly maxLength characters. This throws on null input.
            if (str.Length > maxLength)
            {
                str = str.Substring(0, maxLength);
            }

            if (alignLeft)
            {
                str += new String(' ', maxLength - str.Length);
            }
            else
            {
                str = str.Insert(0, new String(' ', maxLength - str.Length));
            }
            return str;
        }

		protected String NormalizeString(String str, Int32 maxLength, Boolean alignLeft, FontRatio fontRatio)
		{
			// Width is counted in wide characters. With RatioW = 2 and maxLength = 10, the text is
			// cut to 5 characters, and 3 characters of text get floor((10-3*2)/2) = 2 spaces of
			// padding.
			FontRatioSize size = TemplateHelper.GetFontRatio(FontSizeType, fontRatio);
			if (str.Length > Math.Floor(maxLength / size.RatioW))
			{
				str = str.Substring(0, (Int32) Math.Floor(maxLength / size.RatioW));
			}

			Int32 align = (Int32) Math.Floor((maxLength - str.Length * size.RatioW) / size.RatioW);

			if (alignLeft)
			{
				str += new String(' ', align);
			}
			else
			{
				str = str.Insert(0, new String(' ', align));
			}
			return str;
		}

        /// <summary>
        /// Возвращает или задает критерий простой позиции.
        /// </summary>
        /// <remarks>Если <strong>true</strong>, то используем укороченный формат вывода.</remarks>
        protected Boolean SimpleReceiptPosition
        {
            get
            {
                return simplePosition;
            }
            set
            {
                if (simplePosition == value)
                {
                    return;
                }

                simplePosition = value;
            }
        }
        #endregion

        #region Internal Members

        /// <summary>
        /// Признак печати цены.
        /// </summary>
        /// <value>Если <strong>true</strong>, то печатать.</value>
        internal virtual Boolean PrintPrice
        {
            get
            {
                return printPrice;
            }
            set
            {
                if (printPrice == value)
                {
                    return;
                }

                printPrice = value;
            }
        }

        /// <summary>
        /// Признак печати стоимости.
        /// </summary>
        /// <value>Если <strong>true</strong>, то печатать.</value>
        internal virtual Boolean PrintWorth
        {
            get
            {
                return printWorth;
            }
            set
            {
                if (printWorth == value)
                {
                    return;
                }

                printWorth = value;
            }
        }

        internal virtual Int32 QuantityLength
        {
            get
            {
                return quantityLength;
            }
            set
            {
                if (quantityLength == value)
                {
                    return;
                }

                quantityLength = value;
            }
        }

        internal virtual Int32 PriceLength
        {
            get
            {
                return priceLength;
            }
            set
            {
                if (priceLength == value)
                {
                    return;
                }

                priceLength = value;
            }
        }

        internal virtual Int32 WorthLength
        {
            get
            {
                return worthLength;
            }
            set
            {
                if (worthLength == value)
                {
                    return;
                }

                worthLength = value;
            }
        }

        /// <summary>
        /// Формирует текст позиции.
        /// </summary>
        internal override Object GetDataForPrint(FontRatio fontRatio)
        {
            // Simple positions keep their Text unchanged. Otherwise the line is rebuilt in column
            // order: name, price, quantity, worth.
            if (!SimpleReceiptPosition)
            {
                String prc = String.Empty;
                String qnt = NormalizeString(QuantityName, QuantityLength, false, fontRatio);
                String wrt = String.Empty;
                // The name gets whatever width is left after the indent, the quantity column and
                // the enabled price and worth columns. If that width would be negative, it is
                // clamped to 0 and the name is dropped entirely. For example, 40 - 2 - 5 - 8 - 10
                // leaves 15 characters for the name.
                Int32 length = PositionLength - Indent - QuantityLength;
                if (PrintPrice)
                {
                    length -= PriceLength;
                    prc = NormalizeString(PriceName, PriceLength, false, fontRatio);
                }
                if (PrintWorth)
                {
                    length -= WorthLength;
                    wrt = NormalizeString(WorthName, WorthLength, false, fontRatio);
                }
                if (length < 0)
                {
                    length = 0;
                }
                String name = NormalizeString(NameString, length, true, fontRatio);
                Text = name + prc + qnt + wrt;
            }
            return base.GetDataForPrint(fontRatio);
        }
        #endregion
    }
}
