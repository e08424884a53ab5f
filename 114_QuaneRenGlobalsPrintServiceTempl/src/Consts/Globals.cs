namespace QuaneRen.Globals.PrintService.Templates.Consts
{
    /// <summary>
    /// Содержит общие текстовые значения
    /// </summary>
    static class Globals
    {
        /// <summary>
        /// Длина маркеров
        /// </summary>
        internal const int MarkSize = 5;

        /// <summary>
        /// Предельный захват маркеров мышью
        /// </summary>
        internal const int ResizeBuffer = 5;

        /// <summary>
        /// Ключ
        /// </summary>
        internal const string Name = "Name";

        /// <summary>
        /// Ключ
        /// </summary>
        internal const string BKColor = "BKColor";

        /// <summary>
        /// Ключ
        /// </summary>
        internal const string HorizontalFill = "HorizontalFill";

        /// <summary>
        /// Ключ
        /// </summary>
        internal const string SizeX = "SizeX";

        /// <summary>
        /// Ключ
        /// </summary>
        internal const string SizeY = "SizeY";

        /// <summary>
        /// Ключ
        /// </summary>
        internal const string LocationX = "LoactionX";

        /// <summary>
        /// Ключ
        /// </summary>
        internal const string LocationY = "LocationY";

        /// <summary>
        /// Ключ
        /// </summary>
        internal const string CharSizeX = "CharSizeX";

        /// <summary>
        /// Ключ
        /// </summary>
        internal const string CharSizeY = "CharSizeY";

        /// <summary>
        /// Дочерний элемент
        /// </summary>
        internal const string Child = "Child";

        /// <summary>
        /// Родительский элемент
        /// </summary>
        internal const string Parent = "Parent";

        /// <summary>
        /// Индекс дочернего элемента
        /// </summary>
        internal const string ChildIndexIndent = "ChildIndex";

        /// <summary>
        /// Индекс кастомных данных
        /// </summary>
        internal const string CustomDataIndent = "CustomData_";

        /// <summary>
        /// Картинка
        /// </summary>
        internal const string ImageIndent = "Image";

        /// <summary>
        /// Текст
        /// </summary>
        internal const string TextIndent = "Text";

        /// <summary>
        /// Шрифт
        /// </summary>
        internal const string FontIndent = "Font";

        /// <summary>
        /// Тип выравнивания текста в элементе шаблона
        /// </summary>
        internal const string TaxtAlignIndent = "TextAlign";

        /// <summary>
        /// The value is used as the key for the font family in the template file. SaveState and
        /// LoadState write the same text inline.
        /// </summary>
        internal const string FontFamilyIndent = "FontFamily";

        /// <summary>
        /// Key for the font size in points. Changing the text makes the size in existing template
        /// files unreadable, and the default is used instead.
        /// </summary>
        internal const string EmiSizeIndent = "EmiSize";

        /// <summary>
        /// Key for the font style flags, stored as their enum names.
        /// </summary>
        internal const string FontStyleIndent = "FontStyle";

        /// <summary>
        /// Key for the font GraphicsUnit, stored as its enum name.
        /// </summary>
        internal const string GraphicsUnitIndent = "GraphicsUnit";

        /// <summary>
        /// Key for the GDI charset byte.
        /// </summary>
        internal const string GdiCharSetIndent = "GdiCharSet";

        /// <summary>
        /// Key for the GDI vertical font flag.
        /// </summary>
        internal const string GdiVerticalFontIndent = "GdiVerticalFont";

        /// <summary>
        /// Key for the rotation. It is stored as the int value of RotateAngle, so reordering that
        /// enum changes how saved files load.
        /// </summary>
        internal const string RotateAngle = "RotateAngle";
    }
}
