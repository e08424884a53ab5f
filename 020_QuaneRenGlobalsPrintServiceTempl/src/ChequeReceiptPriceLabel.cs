/*
 * Toolbox item for a price: a ChequeBaseServiceTemplateItem bound to ServiceItem.ReceiptPrice with
 * the ServiceItemTextPrice caption.
 */
namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
    /// <summary>
    /// Выводит цену сущности.
    /// </summary>
    [TemplateEditorComponent]
    public sealed class ChequeReceiptPriceLabel : ChequeBaseServiceTemplateItem
    {
        /// <summary>
        /// Элемент панели интструментов для текущего типа.
        /// </summary>
        public override IToolboxItem ToolboxItem
        {
            get
            {
                return new ToolboxItem(
                    CultureStrings.ChequeReceiptPriceItem,
                    "ChequeReceiptPriceLabel",
                    new TemplateGroup(ComponentType.Default),
                    delegate
                    {
                        // Returns a new label on each call, so each placement in a template gets
                        // its own instance.
                        return new ChequeReceiptPriceLabel();
                    });
            }
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса ChequeReceiptPriceLabel.
        /// </summary>
        public ChequeReceiptPriceLabel()
            : base(ServiceItem.ReceiptPrice, CultureStrings.ServiceItemTextPrice, true)
        {
        }
    }
}
