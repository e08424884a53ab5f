/*
 * Page header band with the fixed type PageHeader. Like the footer, it accepts only
 * common-property and composite bands as children, and its toolbox factory creates a new header on
 * each call.
 */
namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
    using System;

    using QuaneRen.Globals.PrintService.Templates.Cheque.Components;

    /// <summary>
    /// Заголовок страницы.
    /// </summary>
    [TemplateEditorComponent]
    public sealed class ChequePageHeader : ChequeBaseTemplateBand
    {
        /// <summary>
        /// Возвращает тип бэнда.
        /// </summary>
        internal override ChequePart BandType
        {
            get { return ChequePart.PageHeader; }
        }

        /// <summary>
        /// Элемент панели интструментов для текущего типа.
        /// </summary>
        public override IToolboxItem ToolboxItem
        {
            get
            {
                return new ToolboxItem(
                    CultureStrings.ChequePageHeaderTemplateBand,
                    "ChequePageHeader",
                    new TemplateGroup(ComponentType.Special),
                    delegate
                    {
                        return new ChequePageHeader();
                    });
            }
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса ChequePageHeader.
        /// </summary>
        public ChequePageHeader()
            : base(true)
        {
            // Lets other bands be added inside the header, limited by AllowChildBandType below.
            this.AllowAddBands = true;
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

            // Any other band type is rejected.
            return band is CommonPropertyTemplateBand || band is CompositeTemplateItemBand;
        }
    }
}
