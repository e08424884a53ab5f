/*
 * Page footer band that may hold common-property and composite bands. When PrintPageNumber is on,
 * it adds a right-aligned label at print time whose text is PageNumberText followed by the page
 * number. PrepareItemForPrint has to run before SetPageNumber, because it creates that label and
 * resets the stored previous number. SetPageNumber then fills in or updates the label for each
 * page. Both settings are saved and loaded under their own keys.
 */
namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
    using System;

    using QuaneRen.Globals;
    using QuaneRen.Globals.PrintService.Templates.Cheque.Components;

    /// <summary>
    /// Подвал страницы.
    /// </summary>
    [TemplateEditorComponent]
    public sealed class ChequePageFooter : ChequeBaseTemplateBand
    {
        #region Private properties

        /// <summary>
        /// Печатать ли номер страницы.
        /// </summary>
        private bool printPageNumber;

        /// <summary>
        /// Текст для печати на странице.
        /// </summary>
        private string pageNumberText;

        /// <summary>
        /// Текст для печати внизу чека.
        /// </summary>
        private ChequeTextLabel txt;

        /// <summary>
        /// Предыдущий номер страницы.
        /// </summary>
        private int prevNum;
        #endregion

        #region Public members

        /// <summary>
        /// Возвращает тип бэнда.
        /// </summary>
        internal override ChequePart BandType
        {
            get { return ChequePart.PageFooter; }
        }

        /// <summary>
        /// Устанавливает номер страницы для печати.
        /// </summary>
        /// <param name="pageNumber">Номер страницы.</param>
        internal void SetPageNumber(int pageNumber)
        {
            // Does nothing unless PrintPageNumber is on.
            if (this.printPageNumber)
            {
                // On the first call after preparation the label still holds "{0}", so Format puts
                // the number in: PageNumberText "Страница №" and page 1 give "Страница № 1". On
                // later calls there is no placeholder left and Format returns the text unchanged.
                this.txt.Text = string.Format(this.txt.Text, pageNumber);

                if (this.prevNum != 0)
                {
                    // From the second page on, every occurrence of the previous number's digits is
                    // replaced with the new number, so "Страница № 1" becomes "Страница № 2".
                    this.txt.Text = this.txt.Text.Replace(this.prevNum.ToString(), pageNumber.ToString());
                }

                this.prevNum = pageNumber;

                // Text longer than the label's width in characters is cut to that width; with a
                // width of 10, only the first 10 characters are kept.
                if (this.txt.Text.Length > this.txt.TextSize.Width)
                {
                    this.txt.Text = this.txt.Text.Substring(0, this.txt.TextSize.Width);
                }
            }
        }
        #endregion

        #region Конструкторы

        /// <summary>
        /// Инициализирует новый экземпляр класса ChequePageFooter.
        /// </summary>
        public ChequePageFooter()
            : base(true)
        {
            this.AllowAddBands = true;
            this.printPageNumber = false;
            // The initial text matches the DefaultValue attribute on PageNumberText.
            this.pageNumberText = "Страница №";
        }

        #endregion

        #region Параметры шаблона

        /// <summary>
        /// Печатать ли на странице номер страницы.
        /// </summary>
        [TemplatePropertyName("Печать номера страницы")]
        public bool PrintPageNumber
        {
            get
            {
                return this.printPageNumber;
            }

            set
            {
                this.printPageNumber = value;
            }
        }

        /// <summary>
        /// Устанавливает текст, который печатается напротив номера страницы.
        /// </summary>
        [System.ComponentModel.DefaultValue("Страница №")]
        [TemplatePropertyName("Текст в номере страницы")]
        public string PageNumberText
        {
            get
            {
                return this.pageNumberText;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                // Braces are rejected because the text is later used as a string.Format format
                // string, where a lone brace would make Format throw FormatException.
                if (value.Contains("{") || value.Contains("}"))
                {
                    throw new ArgumentOutOfRangeException("value");
                }

                this.pageNumberText = value;
            }
        }

        #endregion

        #region Toolbox

        /// <summary>
        /// Элемент панели интструментов для текущего типа.
        /// </summary>
        public override IToolboxItem ToolboxItem
        {
            get
            {
                return new ToolboxItem(
                    CultureStrings.ChequePageFooterTemplateBand,
                    "ChequePageFooter",
                    new TemplateGroup(ComponentType.Special),
                    delegate
                    {
                        // The factory delegate creates a new footer each time it runs.
                        return new ChequePageFooter();
                    });
            }
        }

        #endregion

        /// <summary>
        /// Обрабатывает данные перед печатью.
        /// </summary>
        /// <param name="fontRatio">Коэффициент шрифта.</param>
        public override void PrepareItemForPrint(TemplatePrintInfo.FontRatio fontRatio)
        {
            if (this.printPageNumber)
            {
                // Resetting prevNum makes the next SetPageNumber call use only the Format step.
                this.prevNum = 0;
                // The footer grows by one text row, and the label is placed on that last row
                // (Height - 1). The label is added before base.PrepareItemForPrint, so it is
                // prepared together with the other children.
                this.TextSize = new System.Drawing.Size(this.TextSize.Width, this.TextSize.Height + 1);
                this.txt = new ChequeTextLabel(this.pageNumberText + " {0}");
                this.txt.HorizontallFill = true;
                this.txt.TextAlign = ItemTextAlign.Right;
                this.Childs.Add(this.txt);
                this.txt.TextLocation = new System.Drawing.Point(0, this.TextSize.Height - 1);
            }

            base.PrepareItemForPrint(fontRatio);
        }

        /// <summary>
        /// Проверяет, разрешено ли данному бэнду иметь бэнд указанного типа в дочерних элементах.
        /// </summary>
        /// <param name="band">Добавляемый бэнд.</param>
        /// <returns>Возвращает значение, указывающее, разрешено ли данному бэнду иметь бэнд указанного типа в дочерних элементах.</returns>
        protected override bool AllowChildBandType(TemplateBand band)
        {
            if (band == null)
            {
                throw new ArgumentNullException("band");
            }

            // Only CommonPropertyTemplateBand and CompositeTemplateItemBand are accepted as child
            // bands.
            return band is CommonPropertyTemplateBand || band is CompositeTemplateItemBand;
        }

        /// <summary>
        /// Загружает из шаблона дополнительные данные.
        /// </summary>
        /// <param name="factory">Фабрика компонентов.</param>
        /// <param name="file">Контейнер с шаблоном.</param>
        protected override void LoadState(XmlIniFile file, TemplateItemFactory factory)
        {
            base.LoadState(file, factory);

            // When a key is missing, the current value stays: false and the initial text for a new
            // footer.
            this.printPageNumber = file.ReadBool("printPageNumber", this.printPageNumber);
            this.pageNumberText = file.ReadString("pageNumberText", this.pageNumberText);
        }

        /// <summary>
        /// Сохраняет дополнительные данные в шаблон.
        /// </summary>
        /// <param name="file">Контейнер для хранения данных.</param>
        protected override void SaveState(XmlIniFile file)
        {
            base.SaveState(file);

            file.WriteBool("printPageNumber", this.printPageNumber);
            file.WriteString("pageNumberText", this.pageNumberText);
        }
    }
}
