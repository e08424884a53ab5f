/*
 * Barcode item that takes its value from the cheque data source. The source arrives through the
 * explicit IChequePrintable.SetExpressionDataSource. At print time the barcode is read from the
 * ReceiptBarcode entry, which is an empty string when no value was set.
 */
namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
    using QuaneRen.Globals.TemplatePrintInfo;

    /// <summary>
    /// ШК чека.
    /// </summary>
    [TemplateEditorComponent]
    public sealed class ChequeReceiptBarcodeLabel : BaseBarcodeTemplateItem, IChequePrintable
    {
        /// <summary>
        /// Источник данных чека.
        /// </summary>
        private ExpressionDataSource expressionDS;

        /// <summary>
        /// Элемент панели интструментов для текущего типа.
        /// </summary>
        public override IToolboxItem ToolboxItem
        {
            get
            {
                return new ToolboxItem(
                    CultureStrings.ChequeReceiptBarcodeItem,
                    "ChequeReceiptBarcodeLabel",
                    new TemplateGroup(ComponentType.Default),
                    delegate
                    {
                        // The factory delegate creates a new barcode item each time it runs.
                        return new ChequeReceiptBarcodeLabel();
                    });
            }
        }

        /// <summary>
        /// Устанавливает источник данных шаблона.
        /// </summary>
        /// <param name="ds">Источник данных шаблона.</param>
        void IChequePrintable.SetExpressionDataSource(ExpressionDataSource ds)
        {
            this.expressionDS = ds;
        }

        /// <summary>
        /// Подготавливает данные перед печатью.
        /// </summary>
        /// <param name="fontRatio">Коэффициент шрифта.</param>
        public override void PrepareItemForPrint(FontRatio fontRatio)
        {
            // The data source must already be set when this runs. base.PrepareItemForPrint is not
            // called here.
            this.Barcode = this.expressionDS.GetStaticData(ServiceItem.ReceiptBarcode);
        }
    }
}
