/*
 * Template editor component bound to ServiceItem.ReceiptNumber. It passes the base a
 * CultureStrings text and false as the third argument, and its Common-group toolbox entry creates
 * new instances through a delegate.
 */
using QuaneRen.Globals.TemplatePrintInfo;

namespace QuaneRen.Globals.PrintService.Templates.Cheque.Components
{
    [TemplateEditorComponent]
    public sealed class ChequeReceiptNumberLabel : ChequeBaseServiceTemplateItem
    {
        public ChequeReceiptNumberLabel() : 
            base(ServiceItem.ReceiptNumber, CultureStrings.ServiceItemTextReceiptNumber, false)
        { }

        public override IToolboxItem ToolboxItem
        {
            get { return new ToolboxItem(CultureStrings.ChequeReceiptNumberItem,
                "ChequeReceiptNumberLabel", new TemplateGroup(ComponentType.Common), 
                delegate { return new ChequeReceiptNumberLabel(); }); }
        }
    }
}
