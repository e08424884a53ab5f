/*
 * Template editor component bound to ServiceItem.ReceiptSum with a CultureStrings text and true.
 * Reading ToolboxItem yields a new Common-group entry whose delegate creates another
 * ChequeReceiptSumLabel each time.
 */
using QuaneRen.Globals.TemplatePrintInfo;

namespace QuaneRen.Globals.PrintService.Templates.Cheque.Components
{
    [TemplateEditorComponent]
    public sealed class ChequeReceiptSumLabel : ChequeBaseServiceTemplateItem
    {
        public ChequeReceiptSumLabel() : 
            base(ServiceItem.ReceiptSum, CultureStrings.ServiceItemReceiptSum, true)
        { }

        public override IToolboxItem ToolboxItem
        {
            get
            {
                return new ToolboxItem(CultureStrings.ChequeReceiptSumItem, "ChequeReceiptSumLabel",
                    new TemplateGroup(ComponentType.Common), delegate { return new ChequeReceiptSumLabel(); });
            }
        }
    }
}
