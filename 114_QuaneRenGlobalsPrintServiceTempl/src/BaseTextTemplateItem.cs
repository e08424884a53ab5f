/*
 * Base for single-line text items. It keeps text, alignment and font, and draws the text with
 * TextRenderer inside PixelSize. The font is saved as separate fields and rebuilt on load. For
 * character-cell printing, PrepareItemForPrint pads or cuts Text to TextSize.Width through
 * AlignText. GetItemDataInTextPosition then returns that string for the item's single row. Setting
 * CharSize rebuilds the font from the cell height. The setters raise OnRefreshNeeded only when the
 * value actually changes.
 */
using System;
using System.Drawing;
using QuaneRen.Globals.TemplatePrintInfo;
using System.Windows.Forms;
using System.ComponentModel;

namespace QuaneRen.Globals.PrintService.Templates
{
    [Serializable]
    public abstract class BaseTextTemplateItem : TemplateItem
    {
        #region Attributes

        private ItemTextAlign textAlign;
        private string text;
        /// <summary>
        /// The constructor sets this directly to Courier New 16, and the CharSize setter replaces
        /// it.
        /// </summary>
        private Font font;

        #endregion

        #region Properties

        /// <summary>
        /// Получить или задать размер шрифта элемента
        /// </summary>
        /// <exception cref="System.ArgumentException">исключение генерируется когда задается недопустимое значение</exception>
        public abstract FontSizeType FontSizeType
        {
            // AlignText passes this to TemplateHelper.GetFontRatio. There Small gives width ratio
            // 1, and Middle and Large take their ratios from the FontRatio argument.
            get;
            set;

        }


        [DefaultValue(ItemTextAlign.Right)]
        [TemplatePropertyName("Выравнивание")]
        public ItemTextAlign TextAlign
        {
            get
            {
                return textAlign;
            }
            set
            {
                if (textAlign == value)
                {
                    return;
                }

                textAlign = value;
                OnRefreshNeeded(EventArgs.Empty);
            }
        }

        [TemplatePropertyName("Текст элемента")]
        [Browsable(true)]
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                // String equality compares contents, so assigning an equal string raises no
                // refresh.
                if (value == Text)
                {
                    return;
                }
                text = value;
                OnRefreshNeeded(EventArgs.Empty);
            }
        }

        [Browsable (false)]
        public Font Font
        {
            get
            {
                return font;
            }
            set
            {
                // Fonts are compared by reference here, so a new Font with the same settings still
                // refreshes.
                if (font == value)
                {
                    return;
                }

                font = value;

                OnRefreshNeeded(EventArgs.Empty);
            }
        }

        #endregion

        #region protected methods

        protected override void DrawItem(Graphics g)
        {

            //Вывод надписи и рамки вокруг элемента
            base.DrawItem(g);

            //Отрисовываем текст
            if (String.IsNullOrEmpty(Text))
            {
                //у нас пустой текст
                return;
            }


            // Text is always centered vertically. Left adds no horizontal flag because
            // TextRenderer aligns left when none is given.
            TextFormatFlags alignFlags = TextFormatFlags.VerticalCenter;

            switch (TextAlign)
            {
                case ItemTextAlign.Left:
                    alignFlags = alignFlags;
                    break;

                case ItemTextAlign.Middle:
                    alignFlags = alignFlags | TextFormatFlags.HorizontalCenter;
                    break;

                case ItemTextAlign.Right:
                    alignFlags = alignFlags | TextFormatFlags.Right;
                    break;

                default:
                    // Any ItemTextAlign value outside the three handled ones stops drawing with
                    // this exception.
                    throw new NotImplementedException ();

            }

            //выводим сам текст
            Rectangle textRect = new Rectangle(new Point(0, 0), PixelSize);
            // base.DrawItem ran first, so the text is painted over the frame.
            TextRenderer.DrawText (g, Text, font, textRect, Color.Black, alignFlags);

        }

        protected override void SaveState(XmlIniFile file)
        {
            base.SaveState(file);

            if (file == null)
            {
                throw new ArgumentNullException("file");
            }

            //Сохранение состояния текущего элемента
            file.WriteString("Text", this.Text);
            file.WriteString("TextAlign", this.TextAlign.ToString());

            // The font is split into plain values: family name, size in points under "EmiSize",
            // style, unit, GDI charset and vertical flag. LoadState reads these back in the same
            // order.
            file.WriteString("FontFamily", this.Font.FontFamily.Name);
            file.WriteSingle("EmiSize", this.Font.SizeInPoints);

            //конвертируем в строку 
            file.WriteString("FontStyle", Enum.Format(typeof(FontStyle), this.Font.Style, "G"));

            file.WriteString("GraphicsUnit", this.Font.Unit.ToString());

            file.WriteByte("GdiCharSet", this.Font.GdiCharSet);
            file.WriteBool("GdiVerticalFont", this.Font.GdiVerticalFont);

        }

        protected override void LoadState(XmlIniFile file, TemplateItemFactory factory)
        {
            base.LoadState(file, factory);

            if (file == null)
            {
                throw new ArgumentNullException("file");
            }

            // Each read uses the current value as its default, so a missing key leaves that
            // setting as it is. An unknown TextAlign name makes Enum.Parse throw outside the try
            // block, so it is not wrapped.
            Text = file.ReadString("Text", Text);
            TextAlign = (ItemTextAlign)Enum.Parse(typeof(ItemTextAlign), file.ReadString("TextAlign", TextAlign.ToString()));

            try
            {
                string fontFamily = file.ReadString("FontFamily", this.Font.FontFamily.Name);
                float emiSize = file.ReadSingle("EmiSize", this.Font.SizeInPoints);

                FontStyle fontStyle = (FontStyle)Enum.Parse(typeof(FontStyle), file.ReadString("FontStyle", Enum.Format(typeof(FontStyle), this.Font.Style, "G")));
                GraphicsUnit graphUnit = (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), file.ReadString("GraphicsUnit", this.Font.Unit.ToString()));
                byte gdiCharSet = file.ReadByte("GdiCharSet", this.Font.GdiCharSet);
                bool gdiVerticalFont =file.ReadBool("GdiVerticalFont", this.Font.GdiVerticalFont);

                // The Font setter raises OnRefreshNeeded after the font is rebuilt.
                Font = new Font(fontFamily, emiSize, fontStyle, graphUnit, gdiCharSet, gdiVerticalFont);
            }
            catch (Exception exc)
            {
                //пишем в лог ошибку
                Log.Write(exc, this);

                //Бросаем новое исключение
                throw new TemplateException(exc.Message, exc);
            }

            
        }

        /// <summary>
        /// Выравнивает текст, добавляя в начало или конец текста пробелы, согласно TextAlign
        /// чтобы в резльтирующей строке было lineWidth символов
        /// </summary>
        /// <param name="lineWidth">ожидаемое кол-во символов</param>
        /// <param name="fontRatio">информация о масштабировании символов</param>
        /// <returns>выравненный текст</returns>
        protected string AlignText(int lineWidth, FontRatio fontRatio)
        {


            // A zero width gives an empty string before any ratio is looked up.
            if (lineWidth == 0)
            {
                return String.Empty;
            }


            //определяемся является ли длинна строки больше необходимой ширины
            FontRatioSize ratioSize = TemplateHelper.GetFontRatio(FontSizeType, fontRatio);

            // The capacity in characters is floor(lineWidth / RatioW). With lineWidth 20 and
            // RatioW 2 it is 10, and a 14-character text is cut to its first 10 characters.
            if (Text.Length > Math.Floor((decimal)lineWidth / ratioSize.RatioW)) //обрезаем изначальный текст
            {
                return Text.Substring(0, (int)Math.Floor((decimal)lineWidth / ratioSize.RatioW));
            }

            string srcStr = Text;


            

            //длинна строки недостаточна - дополняем пробелами
            int deltaSize = (int)Math.Floor((decimal)lineWidth / ratioSize.RatioW) - srcStr.Length;

            //расширяем согласно выравниванию

            switch (TextAlign)
            {
                case ItemTextAlign.Left:

                    return srcStr + new String(' ', deltaSize);

                case ItemTextAlign.Right:

                    return new String(' ', deltaSize) + srcStr;

                case ItemTextAlign.Middle:

                    // For an odd gap the extra space goes to the right. With a gap of 5, "Total"
                    // becomes two spaces, "Total", then three spaces.
                    string leftPartLine = new String(' ', deltaSize / 2);
                    string rightPartLine = new String(' ', deltaSize - (deltaSize / 2));

                    return leftPartLine + srcStr + rightPartLine;

                default:
                    throw new NotImplementedException ();

            }


        }
        /// <summary>
        /// Puts spaces between the two texts so the total length is resultLength. For example, "A",
        /// "BC" and 6 give "A   BC".
        /// </summary>
        protected static string ConcatStrings(string text1, string text2, int resultLength)
        {

            if (text1 == null)
            {
                throw new ArgumentNullException("text1");
            }

            if (text2 == null)
            {
                throw new ArgumentNullException("text2");
            }

            //Соединяем строки с сохранением максимальной длины

            int deltaLength = resultLength - (text1.Length + text2.Length);

            // When the texts together already reach resultLength, no spaces are added and nothing
            // is cut, so the result can be longer than resultLength.
            deltaLength = (deltaLength < 0) ? 0 : deltaLength;

            return text1 + new String(' ', deltaLength) + text2;

        }

        #endregion

        #region Constructors

        protected BaseTextTemplateItem(string text)
        {
            // TextAlign and Text go through their setters and raise OnRefreshNeeded. The font is
            // assigned to its field directly, without a refresh.
            TextAlign = ItemTextAlign.Left;
            Text = text;
            // Point has a constructor taking a Size, so PixelSize starts equal to one character
            // cell.
            PixelSize = new Size (new Point (CharSize));
            font = new Font("Courier New", 16);
           
        }

        #endregion

        #region public methods

        public override void PrepareItemForPrint (QuaneRen.Globals.TemplatePrintInfo.FontRatio fontRatio)
        {


            //размещаем текст в соответствии с выранивание
            if (Text.Length < TextSize.Width)
            {
                // AlignText can still shorten the text when the width ratio is above 1. For
                // example, width 10 with RatioW 2 keeps at most 5 characters.
                Text = AlignText(TextSize.Width, fontRatio);

                return;
            }

            // Text of TextSize.Width characters or more is cut to exactly that length.
            Text = Text.Substring(0, TextSize.Width);
        }

        public override object GetItemDataInTextPosition(int textHeightPosition)
        {
            // The absolute row is turned into a row inside the item. Only the item's own row,
            // offset 0, is handled.
            textHeightPosition -= TextLocation.Y;

            if (textHeightPosition != 0)
            {
                //это не реализовано так как элемент занимает всего одну строку
                throw new NotImplementedException();
            }
            if (textHeightPosition > TextSize.Height)
            {
                throw new ArgumentOutOfRangeException("textHeightPosition");
            }

            return Text;
        }
        #region Overrides

        public override Size CharSize
        {
            get
            {
                return base.CharSize;
            }
            set
            {
                base.CharSize = value;

                // The font size follows the cell height: a height of 20 gives a 16-point font.
                // Only the name is kept, so the style falls back to regular. A height of 4 or less
                // gives a size the Font constructor rejects.
                Font = new Font(Font.Name, value.Height - 4);
            }
        }

        #endregion
        #endregion
    }
}
