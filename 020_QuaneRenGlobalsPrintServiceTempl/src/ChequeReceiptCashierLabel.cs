/*
 * Toolbox item for the cashier: a ChequeBaseServiceTemplateItem bound to
 * ServiceItem.ReceiptCashier with the ServiceItemCashier caption, created from the toolbox through
 * the factory delegate.
 */
namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
    /// <summary>
    /// Выводит имя кассира.
    /// </summary>
    [TemplateEditorComponent]
    public sealed class ChequeReceiptCashierLabel : ChequeBaseServiceTemplateItem
    {
        /// <summary>
        /// Элемент панели интструментов для текущего типа.
        /// </summary>
        public override IToolboxItem ToolboxItem
        {
            get
            {
                return new ToolboxItem(
                    CultureStrings.ChequeReceiptCashierItem,
                    "ChequeReceiptCashierLabel",
                    new TemplateGroup(ComponentType.Default),
                    delegate
                    {
                        // Returns a new label on each call, so every placement in a template gets
                        // its own instance.
                        return new ChequeReceiptCashierLabel();
                    });
            }
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса ChequeReceiptCashierLabel.
        /// </summary>
        public ChequeReceiptCashierLabel()
            : base(ServiceItem.ReceiptCashier, CultureStrings.ServiceItemCashier, true)
        {
        }
    }
}
