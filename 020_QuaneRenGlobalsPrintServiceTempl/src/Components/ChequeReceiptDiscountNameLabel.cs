/*
 * Template editor component bound to ServiceItem.ReceiptDiscountName with a CultureStrings text
 * and true. The ToolboxItem getter builds a new Common-group entry on each read, with a delegate
 * returning a new label.
 */
using QuaneRen.Globals.TemplatePrintInfo;

namespace QuaneRen.Globals.PrintService.Templates.Cheque.Components
{
    [TemplateEditorComponent]
    public sealed class ChequeReceiptDiscountNameLabel : ChequeBaseServiceTemplateItem
    {
        public ChequeReceiptDiscountNameLabel() :
            base(ServiceItem.ReceiptDiscountName, CultureStrings.ServiceItemTextDiscountName, true)
        { }

        public override IToolboxItem ToolboxItem
        {
            get { return new ToolboxItem(CultureStrings.ChequeReceiptDiscountNameItem, "ChequeReceiptDiscountNameLabel",
                new TemplateGroup(ComponentType.Common), delegate { return new ChequeReceiptDiscountNameLabel(); }); }
        }
    }
}
