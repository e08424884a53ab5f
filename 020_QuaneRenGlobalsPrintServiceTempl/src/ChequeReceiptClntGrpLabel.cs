/*
 * Toolbox item bound to ServiceItem.ReceiptClntGrp with the ServiceItemClntGrp caption; apart from
 * that binding it works like the other ChequeBaseServiceTemplateItem labels.
 */
namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
    /// <summary>
    /// Выводит имя сервиса.
    /// </summary>
    [TemplateEditorComponent]
    public sealed class ChequeReceiptClntGrpLabel : ChequeBaseServiceTemplateItem
    {
        /// <summary>
        /// Элемент панели интструментов для текущего типа.
        /// </summary>
        public override IToolboxItem ToolboxItem
        {
            get
            {
                return new ToolboxItem(
                    CultureStrings.ChequeReceiptClntGrpItem,
                    "ChequeReceiptClntGrpLabel",
                    new TemplateGroup(ComponentType.Default),
                    delegate
                    {
                        // Returns a new label on each call, so each template placement holds a
                        // separate object.
                        return new ChequeReceiptClntGrpLabel();
                    });
            }
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса ChequeReceiptClntGrpLabel.
        /// </summary>
        public ChequeReceiptClntGrpLabel()
            : base(ServiceItem.ReceiptClntGrp, CultureStrings.ServiceItemClntGrp, true)
        {
        }
    }
}
