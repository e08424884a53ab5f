/*
 * Rotated text item that implements IChequePrintable and stores the data source it is given. Its
 * print preparation returns at once, so the text set on the item is printed as it stands.
 */
namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
    using QuaneRen.Globals.TemplatePrintInfo;

    /// <summary>
    /// Печатает текстовый элемент, повернутый на 90 градусов.
    /// </summary>
    [TemplateEditorComponent]
    public sealed class ChequeRotatedTextLabel : BaseRotatedTextTemplateItem, IChequePrintable
    {
        /// <summary>
        /// Источник данных чека.
        /// </summary>
        private ExpressionDataSource expressionDS;

        /// <summary>
        /// Возвращает элемент панели интструментов для текущего типа.
        /// </summary>
        public override IToolboxItem ToolboxItem
        {
            get
            {
                return new ToolboxItem(
                    CultureStrings.ChequeRotatedTextItem,
                    "ChequeRotatedTextLabel",
                    new TemplateGroup(ComponentType.Default),
                    delegate
                    {
                        return new ChequeRotatedTextLabel();
                    });
            }
        }

        /// <summary>
        /// Устанавливает источник данных шаблона.
        /// </summary>
        /// <param name="ds">Источник данных шаблона.</param>
        void IChequePrintable.SetExpressionDataSource(ExpressionDataSource ds)
        {
            // Keeps the shared data source instance that was passed in.
            this.expressionDS = ds;
        }

        /// <summary>
        /// Подготавливает данные перед печатью.
        /// </summary>
        /// <param name="fontRatio">Коэффициент шрифта.</param>
        public override void PrepareItemForPrint(FontRatio fontRatio)
        {
            // Returns without calling base.PrepareItemForPrint, so no base preparation runs for
            // this item.
            return;
        }
    }
}
