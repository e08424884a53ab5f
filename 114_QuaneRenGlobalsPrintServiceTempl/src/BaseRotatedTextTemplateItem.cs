/*
 * Renders a template item's text as a bitmap turned clockwise by a quarter-turn multiple, and cuts
 * that bitmap into strips one printer text row high. The text, bold, italic, size and angle
 * setters rebuild the cached Font through CreateFont where needed and raise OnRefreshNeeded.
 * FillPicture applies the rotation and origin shift that the Picture property and both
 * CreatePicture overloads use to fill a PixelSize image. GetItemDataInTextPosition then copies one
 * CharSize.Height-tall band of that image for a given text row. SaveState and LoadState store the
 * text, angle and font fields after the base data, and the CharSize override rescales pixel
 * geometry when the character cell changes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Drawing.Design;


namespace QuaneRen.Globals.PrintService.Templates
{
    /// <summary>
    /// Заготовка для элементов шаблона, описывающих текст с поворотами
    /// </summary>
    [Serializable]
    public abstract class BaseRotatedTextTemplateItem : TemplateItem, ISupportGraphicMode
    {
        #region Data

        /// <summary>
        /// Defaults to Angle_0, the first enum member, so a new item draws unrotated.
        /// </summary>
        private RotateAngle rotateAngle;

        /// <summary>
        /// The IsBold, IsItalic and FontSize getters read this font, so it is rebuilt from
        /// fontFamily, fontSize and style after any of those change.
        /// </summary>
        private Font font;
        /// <summary>
        /// Starts as FontStyle.Regular (zero) and collects the Bold and Italic flags set through
        /// the properties.
        /// </summary>
        private FontStyle style;

        private string text = "Text";
        private float fontSize = 10;
        private string fontFamily = "Courier New";

        #endregion

        #region Init
        /// <summary>
        /// Создает новый экземпляр объекта <see cref="BaseRotatedTextTemplateItem"/>
        /// </summary>
        public BaseRotatedTextTemplateItem()
        {
            // The font must exist before any getter runs, because IsBold, IsItalic and FontSize
            // read it directly.
            font = CreateFont();
        }

        /// <summary>
        /// Создает новый экземпляр объекта <see cref="BaseRotatedTextTemplateItem"/>
        /// </summary>
        /// <param name="defaultText">Текст элемента</param>
        public BaseRotatedTextTemplateItem(string defaultText)
            : this()
        {
            font = CreateFont();
            // The backing field is assigned directly, so no refresh event is raised during
            // construction.
            text = defaultText;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Получает или задает текст элемента шаблона
        /// </summary>
        [TemplatePropertyName("Текст элемента")]
        public string Text
        {
            get { return text; }
            set
            {
                // An equal value returns early, so listeners are not told about a change that did
                // not happen.
                if (text == value)
                    return;
                text = value;
                OnRefreshNeeded(new EventArgs());
            }
        }

        /// <summary>
        /// Получает или задает жирное написание текста
        /// </summary>
        [TemplatePropertyName("Жирный шрифт")]
        public bool IsBold
        {
            get { return font.Bold; }
            set
            {
                if (font.Bold == value)
                    return;
                // Setting ORs the flag into style. Clearing uses XOR, which removes Bold when
                // style holds it, and the font is then recreated from the updated style.
                if (value)
                    style |= FontStyle.Bold;
                else
                    style ^= FontStyle.Bold;
                font = CreateFont();
                OnRefreshNeeded(new EventArgs());
            }
        }

        /// <summary>
        /// Получает или задает курсивное написание текста
        /// </summary>
        [TemplatePropertyName("Курсивный шрифт")]
        public bool IsItalic
        {
            get { return font.Italic; }
            set
            {
                if (font.Italic == value)
                    return;
                if (value)
                    style |= FontStyle.Italic;
                else
                    style ^= FontStyle.Italic;
                font = CreateFont();
                OnRefreshNeeded(new EventArgs());
            }
        }

        /// <summary>
        /// Получает или задает размер шрифта
        /// </summary>
        [TemplatePropertyName("Размер шрифта")]
        public float FontSize
        {
            get { return font.Size; }
            set
            {
                // The new size goes into fontSize, and CreateFont builds the replacement font that
                // the getter then reports.
                if (fontSize == value)
                    return;
                fontSize = value;
                font = CreateFont();
                OnRefreshNeeded(new EventArgs());
            }
        }

        /// <summary>
        /// Получает или задает угол по часовой стрелке на который будет повернут текст
        /// </summary>
        [DisplayName("Угол поворота"), Description("Угол поворота по часовой стрелке")]
        [TypeConverter(typeof(EnumDescriptionConverter))]
        public RotateAngle RotateAngle
        {
            get { return rotateAngle; }
            set
            {
            	if (rotateAngle == value)
            		return;
            	
                rotateAngle = value;
                OnRefreshNeeded(new EventArgs());
            }
        }

        /// <summary>
        /// Получает изображение элемента
        /// </summary>
        [Browsable(false)]
        public Bitmap Picture
        {
            get
            {
                // Each get allocates a new full-size bitmap that the caller owns and disposes. The
                // Graphics is disposed in finally even if drawing throws.
                Bitmap bitmap = new Bitmap(PixelSize.Width, PixelSize.Height);
                Graphics g = Graphics.FromImage(bitmap);
                try
                {
                    FillPicture(bitmap, g);
                    return bitmap;
                }
                finally
                {
                    g.Dispose();
                }
            }
        }

        #endregion

        #region ISupportGraphicMode Members

        /// <summary>
        /// Создает изображение элемента
        /// </summary>
        /// <param name="textHeightPosition">Текущее положение в строках печатающего устройства, которое соответствует левой границе изображения(в символах)</param>
        /// <returns>Bitmap объект</returns>
        public override object GetItemDataInTextPosition(int textHeightPosition)
        {
            // The result is one printer text row high: the full item width by CharSize.Height.
            Bitmap bitmap = new Bitmap(PixelSize.Width, CharSize.Height);
            Bitmap picture = Picture;
            if(picture == null)
                return bitmap;
            Graphics g = Graphics.FromImage(bitmap);
            try
            {
                // A white fill first makes any part not covered by the copied image print blank
                // instead of transparent.
                g.FillRegion(new SolidBrush(Color.White), new Region(new Rectangle(new Point(0, 0), bitmap.Size)));
                Rectangle dest = new Rectangle(new Point(0,0), bitmap.Size);
                // The source offset picks the row in character units. For example, with
                // CharSize.Height 20, TextLocation.Y 3 and textHeightPosition 5, the source starts
                // at y = 20 * 2 = 40, which is the item's third text row.
                Rectangle source = new Rectangle(new Point(0, CharSize.Height * (textHeightPosition - TextLocation.Y)), bitmap.Size);
                g.DrawImage(picture, dest, source, GraphicsUnit.Pixel);
                return bitmap;
            }
            finally
            {
                g.Dispose();
                // Picture hands out a fresh bitmap on each get, so it is disposed here after the
                // copy.
                picture.Dispose();
            }
        }


        /// <summary>
        /// Создает изображение элемента
        /// </summary>
        /// <param name="textHeightPosition">Текущее положение в строках печатающего устройства, которое соответствует левой границе изображения(в символах)</param>
        /// <returns>Bitmap объект</returns>
        public override object GetItemDataInTextPosition(int textHeightPosition, float dpiX, float dpiY)
        {
            Bitmap bitmap = new Bitmap(PixelSize.Width, CharSize.Height);
            // The strip takes the requested DPI so it matches the device it is printed on.
            bitmap.SetResolution(dpiX, dpiY);
            Bitmap picture = Picture;
            if(picture == null)
                return bitmap;
            picture.Dispose();
            Graphics g = Graphics.FromImage(bitmap);
            try
            {
                g.FillRegion(new SolidBrush(Color.White), new Region(new Rectangle(new Point(0, 0), bitmap.Size)));
                Rectangle dest = new Rectangle(new Point(0,0), bitmap.Size);
                // Here the offset is in pixels. For example, with textHeightPosition 5,
                // CharSize.Height 20 and PixelLocation.Y 60, the source y is 100 - 60 = 40.
                Rectangle source = new Rectangle(new Point(0, textHeightPosition * CharSize.Height - PixelLocation.Y), bitmap.Size);
                // The copied image is rendered at the same DPI as the strip and is disposed once
                // it has been drawn.
                using (Bitmap linePicture = CreatePicture(dpiX, dpiY))
                    g.DrawImage(linePicture, dest, source, GraphicsUnit.Pixel);
                return bitmap;
            }
            finally
            {
                g.Dispose();
            }
            
        }

        /// <summary>
        /// Создает изображение элемента
        /// </summary>
        /// <param name="textHeightPosition">Текущее положение в строках печатающего устройства, которое соответствует левой границе изображения(в символах)</param>
        /// <returns>Bitmap объект</returns>
        public Bitmap GetImageInTextPosition(int textHeightPosition)
        {
            // The cast holds because the override above returns a Bitmap on every path.
            return (Bitmap)GetItemDataInTextPosition(textHeightPosition);
        }


        /// <summary>
        /// Создает изображение элемента
        /// </summary>
        /// <param name="textHeightPosition">Текущее положение в строках печатающего устройства, которое соответствует левой границе изображения(в символах)</param>
        /// <returns>Bitmap объект</returns>
        public Bitmap GetImageInTextPosition(int textHeightPosition, float dpiX, float dpiY)
        {
            return (Bitmap)GetItemDataInTextPosition(textHeightPosition, dpiX, dpiY);
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Rotates g clockwise by the angle, shifts the origin so the rotated text lands in the
        /// bitmap's positive area, draws, and then undoes the rotation. At 180, cos is -1, so the
        /// text is drawn at (-width, -height), which maps back to (0..width, 0..height). At 90, y
        /// is -height, and at 270, x is -width.
        /// </summary>
        private void FillPicture(Bitmap bitmap, Graphics g)
        {
            int angle = ConvertAngle(rotateAngle);
            g.RotateTransform(angle);
            SizeF size = g.MeasureString(Text, font);
            int y = 0;
            int x = 0;
            if (angle == 90)
            {
                y = (int)(-size.Height * Math.Sin(angle * Math.PI / 180));
            }
            else if (angle == 180)
            {
                x = (int)(size.Width * Math.Cos(angle * Math.PI / 180));
                y = (int)(size.Height * Math.Cos(angle * Math.PI / 180));
            }
            else if (angle == 270)
            {
                x = (int)(size.Width * Math.Sin(angle * Math.PI / 180));
            }
            g.DrawString(Text, font, Brushes.Black, x, y);
            // Reversing the rotation leaves the Graphics passed in, such as the one from DrawItem,
            // with its original transform.
            g.RotateTransform(-angle);
        }

        /// <summary>
        /// Leaves the point unchanged for this item type.
        /// </summary>
        internal override void CorrectPoint(ref Point point)
        {
        }

        /// <summary>
        /// Any value other than the three listed, including Angle_0 or an out-of-range integer cast
        /// in LoadState, maps to 0 degrees.
        /// </summary>
        private static int ConvertAngle(RotateAngle rotateAngle)
        {
            switch (rotateAngle)
            {
                case RotateAngle.Angle_90:
                    {
                        return 90;
                    }
                case RotateAngle.Angle_180:
                    {
                        return 180;
                    }
                case RotateAngle.Angle_270:
                    {
                        return 270;
                    }
                default:
                    {
                        return 0;
                    }
            }
        }

        /// <summary>
        /// The first call uses the default unit and charset. Later calls keep the previous font's
        /// Unit, GdiCharSet and GdiVerticalFont, so values restored by LoadState survive later
        /// style or size edits. The method assigns the field as well as returning it.
        /// </summary>
        private Font CreateFont()
        {
            if (font == null)
                font = new Font(fontFamily, fontSize, style);
            else
                font = new Font(fontFamily, fontSize, style, font.Unit, font.GdiCharSet, font.GdiVerticalFont);
            return font;
        }

        private Bitmap CreatePicture(Graphics g)
        {
            // The bitmap takes its resolution from the Graphics it will be drawn onto.
            Bitmap bitmap = new Bitmap(PixelSize.Width, PixelSize.Height, g);
            FillPicture(bitmap, g);
            return bitmap;
        }

        private Bitmap CreatePicture(float dpiX, float dpiY)
        {
            Bitmap bitmap = new Bitmap(PixelSize.Width, PixelSize.Height);
            bitmap.SetResolution(dpiX, dpiY);
            Graphics g = Graphics.FromImage(bitmap);
            FillPicture(bitmap, g);
            // Only the Graphics is released here; the returned bitmap belongs to the caller.
            g.Dispose();
            return bitmap;
        }
        #endregion

        #region Overriden methods
        protected override void DrawItem(Graphics g)
        {
            // The rendered text is drawn at the item origin before the base drawing, so anything
            // the base class draws appears on top of it.
            using (Bitmap picture = CreatePicture(g))
                g.DrawImage(picture, new Point(0, 0));
            base.DrawItem(g);
        }

        // Примечание: Следующий метод обязательно должен сохранить последовательность чтения/записи данных из потока, потому его переопределить и вызывать базовый метод следует перед 
        /// <summary>
        /// Сохраняет состояние объекта
        /// </summary>
        /// <param name="file">Файл</param>
        /// <exception cref="System.ArgumentNullException"><b>file</b> равен null</exception>
        /// <exception cref="QuaneRen.Globals.PrintService.Templates.TemplateException">Ошибка в файле шаблона</exception>
        protected override void SaveState(XmlIniFile file)
        {
            base.SaveState(file);
            if (file == null)
                throw new ArgumentNullException("file");
            // These keys must match the ones read in LoadState. The size is stored in points under
            // "EmiSize", and the style and unit are stored as enum names.
            file.WriteString("Text", Text);
            file.WriteInt32("RotateAngle", (int)RotateAngle);
            file.WriteString("FontFamily", font.FontFamily.Name);
            file.WriteSingle("EmiSize", font.SizeInPoints);
            file.WriteString("FontStyle", font.Style.ToString());
            file.WriteString("GraphicsUnit", font.Unit.ToString());
            file.WriteByte("GdiCharSet", font.GdiCharSet);
            file.WriteBool("GdiVerticalFont", font.GdiVerticalFont);
        }

        // Примечание: Следующий метод обязательно должен загрузить данные из потока в той же последовательности, что и прежде выгружались из него через SaveState(), потому его переопределить и вызывать базовый метод следует перед 
        /// <summary>
        /// Читает состояние объекта
        /// </summary>
        /// <param name="file">Файл</param>
        /// <param name="factory">Фабрика, которая создает элементы шаблона</param>
        /// <exception cref="System.ArgumentNullException"><b>file</b> или <b>factory</b> равен null</exception>
        /// <exception cref="QuaneRen.Globals.PrintService.Templates.TemplateException">Ошибка в файле шаблона</exception>
        protected override void LoadState(XmlIniFile file, TemplateItemFactory factory)
        {
            base.LoadState(file, factory);
            if (file == null)
                throw new ArgumentNullException("file");
            // Text and RotateAngle go through their properties and may raise refresh events, while
            // the font fields are assigned directly. Each read falls back to the current value, so
            // a missing key keeps the existing setting, except RotateAngle, which falls back to 0.
            Text = file.ReadString("Text", Text);
            RotateAngle = (RotateAngle)file.ReadInt32("RotateAngle", 0);
            fontFamily = file.ReadString("FontFamily", font.FontFamily.Name);
            fontSize = file.ReadSingle("EmiSize", font.SizeInPoints);
            // The style is stored as its enum name, for example "Bold, Italic", and Enum.Parse
            // turns it back into flags. A name it does not recognise makes it throw.
            style = (FontStyle)Enum.Parse(typeof(FontStyle), file.ReadString("FontStyle", Enum.Format(typeof(FontStyle), font.Style, "G")));
            GraphicsUnit unit = (GraphicsUnit)Enum.Parse(typeof(GraphicsUnit), file.ReadString("GraphicsUnit", font.Unit.ToString()));
            byte gdiCharSet = file.ReadByte("GdiCharSet", font.GdiCharSet);
            bool gdiVert = file.ReadBool("GdiVerticalFont", font.GdiVerticalFont);
            // The font is built directly rather than through CreateFont, so the loaded unit,
            // charset and vertical flag take effect.
            font = new Font(fontFamily, fontSize, style, unit, gdiCharSet, gdiVert);
        }

        /// <summary>
        /// Получает или задает размеры символов выходного устройства для текущей ячейки
        /// </summary>
        /// <exception cref="QuaneRen.Globals.PrintService.Templates.TemplateException">Ошибка в файле шаблона</exception>
        [Browsable(false)]
        public override Size CharSize
        {
            get
            {
                return base.CharSize;
            }
            set
            {
                // Scales pixel location and size by the ratio of the old cell size to the new one.
                // For example, if the width goes from 10 to 20, relationX is 0.5 and
                // PixelLocation.X 30 becomes 60; results are truncated to int.
                if(CharSize == value)
                    return;
                Point pOldLocation = PixelLocation;
                Size pOldSize = PixelSize;
                decimal relationX, relationY;
                // The old dimensions are captured before base.CharSize replaces them. A zero
                // dimension in the old or new size makes the decimal division throw
                // DivideByZeroException.
                relationX = (decimal)CharSize.Width;
                relationY = (decimal)CharSize.Height;

                base.CharSize = value;
                relationX = relationX / CharSize.Width;
                relationY = relationY / CharSize.Height;
                PixelLocation = new Point(
                                (int)(pOldLocation.X / relationX),
                                (int)(pOldLocation.Y / relationY));
                PixelSize = new Size(
                    (int)(pOldSize.Width / relationX),
                    (int)(pOldSize.Height / relationY));
            }
        }
        #endregion
    }
}
