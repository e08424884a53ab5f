/*
 * Template editor component bound to ServiceItem.ReceiptTotalSum. The base receives a
 * CultureStrings text and true, and the ToolboxItem getter returns a new Common-group entry with a
 * delegate that constructs new labels.
 */
using QuaneRen.Globals.TemplatePrintInfo;

namespace QuaneRen.Globals.PrintService.Templates.Cheque.Components
{
    [TemplateEditorComponent]
    public sealed class ChequeReceiptTotalSumLabel : ChequeBaseServiceTemplateItem
    {
        public ChequeReceiptTotalSumLabel() : 
            base(ServiceItem.ReceiptTotalSum, CultureStrings.ServiceItemReceiptTotalSum, true)
        { }

        public override IToolboxItem ToolboxItem
        {
            get
            {
                return new ToolboxItem(CultureStrings.ChequeReceiptTotalSumItem, "ChequeReceiptTotalSumLabel",
                    new TemplateGroup(ComponentType.Common), delegate { return new ChequeReceiptTotalSumLabel(); });
            }
        }
    }
}
