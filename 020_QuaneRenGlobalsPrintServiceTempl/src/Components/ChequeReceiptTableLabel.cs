/*
 * Template editor component bound to ServiceItem.ReceiptTable, handing the base a CultureStrings
 * text and false. Each read of ToolboxItem returns a new Common-group entry that builds labels
 * through a delegate.
 */
using QuaneRen.Globals.TemplatePrintInfo;

namespace QuaneRen.Globals.PrintService.Templates.Cheque.Components
{
    [TemplateEditorComponent]
    public sealed class ChequeReceiptTableLabel : ChequeBaseServiceTemplateItem
    {
        public override IToolboxItem ToolboxItem
        {
            get
            {
                return new ToolboxItem(CultureStrings.ChequServiceTableItem, "ChequeReceiptTableLabel",
                    new TemplateGroup(ComponentType.Common), delegate { return new ChequeReceiptTableLabel(); });
            }
        }

        public ChequeReceiptTableLabel() :
            base(ServiceItem.ReceiptTable, CultureStrings.ServiceItemTextTable, false)
        { }
    }
}
