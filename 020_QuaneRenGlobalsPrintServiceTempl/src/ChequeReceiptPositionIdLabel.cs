/*
 * Toolbox item for the position identifier: a ChequeBaseServiceTemplateItem bound to
 * ServiceItem.ReceiptPositionId with the ServiceItemPositionId caption.
 */
namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
    /// <summary>
    /// Выводит идентификатор позиции.
    /// </summary>
    [TemplateEditorComponent]
    public sealed class ChequeReceiptPositionIdLabel : ChequeBaseServiceTemplateItem
    {
        /// <summary>
        /// Элемент панели интструментов для текущего типа.
        /// </summary>
        public override IToolboxItem ToolboxItem
        {
            get
            {
                return new ToolboxItem(
                    CultureStrings.ChequeReceiptPositionIdItem,
                    "ChequeReceiptPositionIdLabel",
                    new TemplateGroup(ComponentType.Default),
                    delegate
                    {
                        // Returns a new label on each call, so each placement in a template gets
                        // its own instance.
                        return new ChequeReceiptPositionIdLabel();
                    });
            }
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса ChequeReceiptPositionIdLabel.
        /// </summary>
        public ChequeReceiptPositionIdLabel()
            : base(ServiceItem.ReceiptPositionId, CultureStrings.ServiceItemPositionId, true)
        {
        }
    }
}
