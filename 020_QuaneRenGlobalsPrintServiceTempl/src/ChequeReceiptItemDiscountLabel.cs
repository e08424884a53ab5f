/*
 * Toolbox item for a position's discount: a ChequeBaseServiceTemplateItem bound to
 * ServiceItem.ReceiptItemDiscount with the ServiceItemTextItemDiscount caption.
 */
namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
    /// <summary>
    /// Выводит скидку на позицию в чеке.
    /// </summary>
    [TemplateEditorComponent]
    public sealed class ChequeReceiptItemDiscountLabel : ChequeBaseServiceTemplateItem
    {
        /// <summary>
        /// Элемент панели интструментов для текущего типа.
        /// </summary>
        public override IToolboxItem ToolboxItem
        {
            get
            {
                return new ToolboxItem(
                    CultureStrings.ChequeReceiptItemDiscountItem,
                    "ChequeReceiptItemDiscountLabel",
                    new TemplateGroup(ComponentType.Default),
                    delegate
                    {
                        // Returns a new label on each call, so each placement in a template gets
                        // its own instance.
                        return new ChequeReceiptItemDiscountLabel();
                    });
            }
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса ChequeReceiptItemDiscountLabel.
        /// </summary>
        public ChequeReceiptItemDiscountLabel()
            : base(ServiceItem.ReceiptItemDiscount, CultureStrings.ServiceItemTextItemDiscount, true)
        {
        }
    }
}
