/*
 * Toolbox entry for ChequeBaseServiceRotatedTemplateItem; all of its behaviour comes from that
 * base class.
 */
namespace QuaneRen.Globals.PrintService.Templates.Cheque
{
    /// <summary>
    /// Печатает текстовый элемент, повернутый на 90 градусов.
    /// </summary>
    [TemplateEditorComponent]
    public sealed class ChequeReceiptRotatedLabel : ChequeBaseServiceRotatedTemplateItem
    {
        /// <summary>
        /// Возвращает элемент панели интструментов для текущего типа.
        /// </summary>
        public override IToolboxItem ToolboxItem
        {
            get
            {
                return new ToolboxItem(
                    CultureStrings.ChequeReceiptRotatedLabel,
                    "ChequeReceiptRotatedLabel",
                    new TemplateGroup(ComponentType.Default),
                    delegate
                    {
                        // Returns a new rotated label on each call.
                        return new ChequeReceiptRotatedLabel();
                    });
            }
        }
    }
}
