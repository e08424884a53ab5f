/*
 * Template editor component bound to ServiceItem.ReceiptBonusRestDate. The base class gets that
 * item, a CultureStrings text and true. Its toolbox entry sits in the Common group, and its
 * factory delegate returns a new instance on each call.
 */
namespace QuaneRen.Globals.PrintService.Templates.Cheque.Components
{
    [TemplateEditorComponent]
    public sealed class ChequeReceiptBonusRestDateLabel : ChequeBaseServiceTemplateItem
    {
        public ChequeReceiptBonusRestDateLabel() : 
            base(ServiceItem.ReceiptBonusRestDate, CultureStrings.ServiceItemTextBonusRestDate, true)
        { }

        public override IToolboxItem ToolboxItem
        {
            get
            {
                return new ToolboxItem(CultureStrings.ChequeReceiptBonusRestDateItem,
                    "ChequeReceiptBonusRestDateLabel", new TemplateGroup(ComponentType.Common),
                    delegate { return new ChequeReceiptBonusRestDateLabel(); });
            }
        }
    }
}
