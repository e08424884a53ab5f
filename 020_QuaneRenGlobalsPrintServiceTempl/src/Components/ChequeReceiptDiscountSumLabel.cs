/*
 * Template editor component bound to ServiceItem.ReceiptDiscountSum. It passes the base a
 * CultureStrings text and true, and offers a Common-group toolbox entry whose delegate creates a
 * new instance each time.
 */
using QuaneRen.Globals.TemplatePrintInfo;

namespace QuaneRen.Globals.PrintService.Templates.Cheque.Components
{
    [TemplateEditorComponent]
    public sealed class ChequeReceiptDiscountSumLabel:ChequeBaseServiceTemplateItem
    {
        public ChequeReceiptDiscountSumLabel() : 
            base(ServiceItem.ReceiptDiscountSum, CultureStrings.ServiceItemReceiptDiscount, true)
        { }

        public override IToolboxItem ToolboxItem
        {
            get { return new ToolboxItem(CultureStrings.ChequeReceiptDiscountItem, "ChequeReceiptDiscountSumLabel",
                new TemplateGroup(ComponentType.Common), delegate { return new ChequeReceiptDiscountSumLabel(); }); }
        }
    }
}
