/*
 * Toolbox item for the goods name: a ChequeBaseServiceTemplateItem bound to
 * ServiceItem.ReceiptGood with the ServiceItemTextGood caption.
 */
namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
    /// <summary>
    /// Выводит имя товара.
    /// </summary>
    [TemplateEditorComponent]
    public sealed class ChequeReceiptGoodLabel : ChequeBaseServiceTemplateItem
    {
        /// <summary>
        /// Элемент панели интструментов для текущего типа.
        /// </summary>
        public override IToolboxItem ToolboxItem
        {
            get
            {
                return new ToolboxItem(
                    CultureStrings.ChequeReceiptGoodItem,
                    "ChequeReceiptGoodLabel",
                    new TemplateGroup(ComponentType.Default),
                    delegate
                    {
                        // Returns a new label on each call, so each placement gets its own
                        // instance.
                        return new ChequeReceiptGoodLabel();
                    });
            }
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса ChequeReceiptGoodLabel.
        /// </summary>
        public ChequeReceiptGoodLabel()
            : base(ServiceItem.ReceiptGood, CultureStrings.ServiceItemTextGood, true)
        {
        }
    }
}
