/*
 * Body band for ticket templates, created by the root for TemplateType.Ticket. It cannot be
 * removed, starts six text rows high and accepts only common-property and composite bands. It
 * carries a BellsCount setting, saved as an Int32 under "BellsCount" and loaded with the current
 * value as the fallback.
 */
namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
    using System;

    using QuaneRen.Globals;
    using QuaneRen.Globals.PrintService.Templates.Cheque.Components;

    /// <summary>
    /// Бэнд тела талона.
    /// </summary>
    [TemplateEditorComponent]
    public sealed class TicketBody : ChequeBaseTemplateBand
    {
        /// <summary>
        /// Количество звонков.
        /// </summary>
        private int bellsCount;

        /// <summary>
        /// Инициализирует новый экземпляр класса TicketBody.
        /// </summary>
        public TicketBody()
            : base(true)
        {
            this.AllowAddBands = true;
            // The width is kept and the height set to 6 text rows.
            this.TextSize = new System.Drawing.Size(this.TextSize.Width, 6);
            this.bellsCount = 0;
        }

        /// <summary>
        /// Возвращает тип бэнда.
        /// </summary>
        internal override ChequePart BandType
        {
            get { return ChequePart.Body; }
        }

        /// <summary>
        /// Свойство, обозначающее количество звонков.
        /// </summary>
        [TemplatePropertyName("Количество звонков")]
        public int BellsCount
        {
            get
            {
                return this.bellsCount; 
            }

            set
            {
                // Assigning the current value returns early; any other int, including zero or a
                // negative number, is stored as given.
                if (this.bellsCount == value)
                {
                    return;
                }

                this.bellsCount = value;
            }
        }

        /// <summary>
        /// Элемент панели интструментов для текущего типа.
        /// </summary>
        public override IToolboxItem ToolboxItem
        {
            get
            {
                return new ToolboxItem(
                    CultureStrings.TicketBodyTemplateBandName,
                    "TicketBody",
                    new TemplateGroup(ComponentType.Special),
                    delegate
                    {
                        return new TicketBody();
                    });
            }
        }

        /// <summary>
        /// Возвращает значение, указывающее, можно ли удалять объект.
        /// </summary>
        /// <returns>Значение, указывающее, можно ли удалять объект.</returns>
        public override bool EnabelRemove()
        {
            // Always false for this band.
            return false;
        }

        /// <summary>
        /// Сохраняет дополнительные данные в шаблон.
        /// </summary>
        /// <param name="file">Контейнер для хранения данных.</param>
        protected override void SaveState(XmlIniFile file)
        {
            base.SaveState(file);

            file.WriteInt32("BellsCount", this.BellsCount);
        }

        /// <summary>
        /// Загружает из шаблона дополнительные данные.
        /// </summary>
        /// <param name="factory">Фабрика компонентов.</param>
        /// <param name="file">Контейнер с шаблоном.</param>
        protected override void LoadState(XmlIniFile file, TemplateItemFactory factory)
        {
            base.LoadState(file, factory);

            // Goes through the property setter, and a missing key keeps the current count, which
            // is 0 for a new band.
            this.BellsCount = file.ReadInt32("BellsCount", this.BellsCount);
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

            return band is CommonPropertyTemplateBand || band is CompositeTemplateItemBand;
        }
    }
}
