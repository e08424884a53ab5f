/*
 * Toolbox item for a position's sum: a ChequeBaseServiceTemplateItem bound to
 * ServiceItem.ReceiptItemSum with the ServiceItemTextItemSum caption.
 */
namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
    /// <summary>
    /// Выводит сумму позиции.
    /// </summary>
    [TemplateEditorComponent]
    public sealed class ChequeReceiptItemSumLabel : ChequeBaseServiceTemplateItem
    {
        /// <summary>
        /// Элемент панели интструментов для текущего типа.
        /// </summary>
        public override IToolboxItem ToolboxItem
        {
            get
            {
                return new ToolboxItem(
                    CultureStrings.ChequeReceiptItemSumItem,
                    "ChequeReceiptItemSumLabel",
                    new TemplateGroup(ComponentType.Default),
                    delegate
                    {
                        // Returns a new label on each call, so each placement in a template gets
                        // its own instance.
                        return new ChequeReceiptItemSumLabel();
                    });
            }
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса ChequeReceiptItemSumLabel.
        /// </summary>
        public ChequeReceiptItemSumLabel()
            : base(ServiceItem.ReceiptItemSum, CultureStrings.ServiceItemTextItemSum, true)
        {
        }
    }
}
