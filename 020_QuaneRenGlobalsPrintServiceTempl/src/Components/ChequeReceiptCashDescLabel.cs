/*
 * Template editor component bound to ServiceItem.ReceiptCashDesc. It passes the base a
 * CultureStrings text and false, unlike most sibling labels. Its toolbox entry, in the Common
 * group, builds a new instance through a delegate.
 */
using QuaneRen.Globals.TemplatePrintInfo;

namespace QuaneRen.Globals.PrintService.Templates.Cheque.Components
{
    [TemplateEditorComponent]
    public sealed class ChequeReceiptCashDescLabel : ChequeBaseServiceTemplateItem
    {
        public ChequeReceiptCashDescLabel() :
            base(ServiceItem.ReceiptCashDesc, CultureStrings.ServiceItemTextCashDesk, false)
        { }

        public override IToolboxItem ToolboxItem
        {
            get
            {
                return new ToolboxItem(CultureStrings.ChequeReceiptCashDescItem, "ChequeReceiptCashDescLabel",
                    new TemplateGroup(ComponentType.Common), delegate { return new ChequeReceiptCashDescLabel(); });
            }
        }
    }
}
