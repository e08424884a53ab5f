/*
 * Template editor component bound to ServiceItem.ReceiptStatus with a CultureStrings text and
 * true. The toolbox entry is declared before the constructor but works the same way, returning a
 * new Common-group entry on each read.
 */
using QuaneRen.Globals.TemplatePrintInfo;

namespace QuaneRen.Globals.PrintService.Templates.Cheque.Components
{
    [TemplateEditorComponent]
    public sealed class ChequeReceiptStatusLabel : ChequeBaseServiceTemplateItem
    {
        public override IToolboxItem ToolboxItem
        {
            get
            {
                return new ToolboxItem(CultureStrings.ChequServiceStatusItem, "ChequeReceiptStatusLabel",
                    new TemplateGroup(ComponentType.Common), delegate { return new ChequeReceiptStatusLabel(); });
            }
        }

        public ChequeReceiptStatusLabel() :
            base(ServiceItem.ReceiptStatus, CultureStrings.ServiceItemTextStatus, true)
        { }
    }
}
