/*
 * Static-expression text item that can be bound to a cheque position. When a position is attached,
 * print preparation gives it the label's width in characters and replaces the text with the
 * position's print data; without one, the label prints its own text. The position is saved under
 * "Position" only when it is set, and it is read back from the same key.
 */
namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
    using QuaneRen.Globals.PrintService.Templates.Cheque.Positions;
    using QuaneRen.Globals.TemplatePrintInfo;

    using PINFO = QuaneRen.Globals.TemplatePrintInfo;

    /// <summary>
    /// Выводит текст.
    /// </summary>
    [TemplateEditorComponent]
    public sealed class ChequeTextLabel : ChequeBaseExpressionTemplateItem
    {
        /// <summary>
        /// Позиция чека.
        /// </summary>
        private ChequeBasePosition position;
        #region Конструкторы

        /// <summary>
        /// Инициализирует новый экземпляр класса ChequeTextLabel.
        /// </summary>
        public ChequeTextLabel()
            : this(string.Empty)
        {
            // The empty text passed on is immediately replaced with the localized default caption,
            // so toolbox-created labels show that caption. The text constructor, which the footer
            // uses for its page-number label, keeps the text it is given.
            this.Text = CultureStrings.ChequeTextTemplateItem;
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса ChequeTextLabel заданным текстом.
        /// </summary>
        /// <param name="text">Текст.</param>
        public ChequeTextLabel(string text)
            : base(ExpressionType.Static, text)
        {
        }
        #endregion

        #region Toolbox

        /// <summary>
        /// Возвращает элемент панели интструментов для текущего типа.
        /// </summary>
        public override IToolboxItem ToolboxItem
        {
            get
            {
                return new ToolboxItem(
                    CultureStrings.ChequeTextTemplateItem,
                    "ChequeTextLabel",
                    new TemplateGroup(ComponentType.Default),
                    delegate
                    {
                        return new ChequeTextLabel();
                    });
            }
        }
        #endregion

        #region Printing

        /// <summary>
        /// Возвращает или задает позицию в чеке.
        /// </summary>
        internal ChequeBasePosition Position
        {
            get
            {
                return this.position;
            }

            set
            {
                // Uses a reference comparison, so assigning the same object again changes nothing.
                if (this.position == value)
                {
                    return;
                }

                this.position = value;
            }
        }

        /// <summary>
        /// Подготавливает данные перед печатью.
        /// </summary>
        /// <param name="fontRatio">Коэффициент шрифта.</param>
        public override void PrepareItemForPrint(FontRatio fontRatio)
        {
            // The width is handed to the position before GetDataForPrint is called, so the data is
            // produced once the length is known. The result then replaces Text.
            if (this.Position != null)
            {
                (this.Position as ChequeBaseStringPosition).PositionLength = this.TextSize.Width;
                this.Text = this.Position.GetDataForPrint(fontRatio).ToString();
            }

            // The base runs after the text has been replaced, so it prepares the final text.
            base.PrepareItemForPrint(fontRatio);
        }
        #endregion

        #region Settings

        /// <summary>
        /// Сохраняет дополнительные данные в шаблон.
        /// </summary>
        /// <param name="file">Контейнер для хранения данных.</param>
        protected override void SaveState(XmlIniFile file)
        {
            base.SaveState(file);

            if (this.position != null)
            {
                // Nothing is written when there is no position.
                this.position.SavePosition(file, "Position");
            }
        }

        /// <summary>
        /// Загружает из шаблона дополнительные данные.
        /// </summary>
        /// <param name="factory">Фабрика компонентов.</param>
        /// <param name="file">Контейнер с шаблоном.</param>
        protected override void LoadState(XmlIniFile file, TemplateItemFactory factory)
        {
            base.LoadState(file, factory);
            // Reads the same "Position" key that SaveState writes and assigns the field directly,
            // bypassing the property setter.
            this.position = ChequeBasePosition.LoadPosition(file, "Position");
        }
        #endregion
    }
}
